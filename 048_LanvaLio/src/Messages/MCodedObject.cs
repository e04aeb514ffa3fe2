/*
 * Pairs an MCode with localized label and description lists for JSON transport. Copying clones the
 * code through its runtime type and copies both lists shallowly.
 */
using System;
using LanvaLio.Enums;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace LanvaLio.Messages
{
	[Serializable]
	public class MCodedObject : IMessage
	{
		[JsonProperty(PropertyName = "code")]
		public MCode Code { get; set; }

		[JsonProperty(PropertyName = "labels")]
		public IList<MLocalizedLabel> Labels { get; set; } = new List<MLocalizedLabel>();

		[JsonProperty(PropertyName = "descriptions")]
		public IList<MLocalizedDescription> Descriptions { get; set; } = new List<MLocalizedDescription>();

		public MCodedObject()
		{
			InitializeSpecificFields();
		}

		public MCodedObject(MCodedObject toCopy)
		{
			// Activator.CreateInstance calls the copy constructor of the code's runtime type, so a
			// derived instance such as MCodeAndType keeps its subtype. A null code stays null.
			Code = toCopy.Code == null ? null : (MCode) Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code);
			Labels = new List<MLocalizedLabel>(toCopy.Labels);
			Descriptions = new List<MLocalizedDescription>(toCopy.Descriptions);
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
