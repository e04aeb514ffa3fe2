/*
 * Adds a "type" string to the inherited MCode fields; copying runs the base copy constructor
 * before taking Type, and Initialize runs the base version before its own empty step.
 */
using System;
using Newtonsoft.Json;

namespace LanvaLio.Messages
{
	[Serializable]
	public class MCodeAndType : MCode
	{
		[JsonProperty(PropertyName = "type")]
		public string Type { get; set; }

		public MCodeAndType()
		{
			InitializeSpecificFields();
		}

		public MCodeAndType(MCodeAndType toCopy) : base(toCopy)
		{
			Type = toCopy.Type;
		}

		public override void Initialize()
		{
			base.Initialize();
			InitializeSpecificFields();
		}

		private void InitializeSpecificFields()
		{
		}
	}
}
