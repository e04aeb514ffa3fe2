/*
 * Wraps a single EActionKind value as a JSON-serializable IMessage with a copy constructor.
 * Nothing sets Kind, so a new instance holds the enum's zero value.
 */
using LanvaLio.Enums;
using Newtonsoft.Json;
using System;

namespace LanvaLio.Messages
{
	[Serializable]
	public class MActionKind : IMessage
	{
		public MActionKind()
		{
			InitializeSpecificFields();
		}

		public MActionKind(MActionKind toCopy)
		{
			Kind = toCopy.Kind;
		}

		[JsonProperty(PropertyName = "kind")]
		public EActionKind Kind { get; set; }

		public virtual void Initialize()
		{
			InitializeSpecificFields();
		}

		private void InitializeSpecificFields()
		{
		}
	}
}
