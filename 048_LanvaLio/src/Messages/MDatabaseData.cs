/*
 * Holds localized label and description lists, serialized as "labels" and "descriptions".
 * MDatabaseInfo extends it with a code, a state, a dialect and languages.
 */
using System;
using LanvaLio.Enums;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace LanvaLio.Messages
{
	[Serializable]
	public class MDatabaseData : IMessage
	{
		[JsonProperty(PropertyName = "labels")]
		public IList<MLocalizedLabel> Labels { get; set; } = new List<MLocalizedLabel>();

		[JsonProperty(PropertyName = "descriptions")]
		public IList<MLocalizedDescription> Descriptions { get; set; } = new List<MLocalizedDescription>();

		public MDatabaseData()
		{
			InitializeSpecificFields();
		}

		/// <summary>
		/// Each list is copied into a new List, so adding or removing entries on the copy leaves
		/// the source intact, while the entries themselves stay shared.
		/// </summary>
		public MDatabaseData(MDatabaseData toCopy)
		{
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
