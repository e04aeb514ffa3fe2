/*
 * Wraps a list of MCode entries under the JSON key "codes". The copy constructor builds a new
 * list, but it holds the same MCode instances as the source.
 */
using System;
using LanvaLio.Enums;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace LanvaLio.Messages
{
	[Serializable]
	public class MCodeList : IMessage
	{
		[JsonProperty(PropertyName = "codes")]
		public IList<MCode> Codes { get; set; } = new List<MCode>();

		public MCodeList()
		{
			InitializeSpecificFields();
		}

		public MCodeList(MCodeList toCopy)
		{
			Codes = new List<MCode>(toCopy.Codes);
		}

		public virtual void Initialize()
		{
			InitializeSpecificFields();
		}

		private void InitializeSpecificFields()
		{
		}
	}
}
