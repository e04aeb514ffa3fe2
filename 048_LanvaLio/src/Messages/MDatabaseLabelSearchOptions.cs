/*
 * Configures label search: how the default object type is computed, an explicit default object
 * type, and the fields to display. The mode starts as Manual through both the constructor and
 * Initialize.
 */
using System;
using LanvaLio.Enums;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace LanvaLio.Messages
{
	[Serializable]
	public class MDatabaseLabelSearchOptions : IMessage
	{
		[JsonProperty(PropertyName = "computeDefaultObjectTypeMode")]
		public ELabelSearchObjectTypeMode ComputeDefaultObjectTypeMode { get; set; }

		[JsonProperty(PropertyName = "defaultObjectType")]
		public MCode DefaultObjectType { get; set; }

		[JsonProperty(PropertyName = "displayFields")]
		public IList<MCode> DisplayFields { get; set; } = new List<MCode>();

		public MDatabaseLabelSearchOptions()
		{
			InitializeSpecificFields();
		}

		public MDatabaseLabelSearchOptions(MDatabaseLabelSearchOptions toCopy)
		{
			ComputeDefaultObjectTypeMode = toCopy.ComputeDefaultObjectTypeMode;
			// DefaultObjectType is cloned by its runtime type, while DisplayFields gets a new list
			// that shares the same MCode entries. A null DefaultObjectType stays null.
			DefaultObjectType = toCopy.DefaultObjectType == null ? null : (MCode) Activator.CreateInstance(toCopy.DefaultObjectType.GetType(), toCopy.DefaultObjectType);
			DisplayFields = new List<MCode>(toCopy.DisplayFields);
		}

		public virtual void Initialize()
		{
			InitializeSpecificFields();
		}

		private void InitializeSpecificFields()
		{
			ComputeDefaultObjectTypeMode = ELabelSearchObjectTypeMode.Manual;
		}
	}
}
