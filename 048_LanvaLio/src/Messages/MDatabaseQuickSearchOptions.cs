/*
 * Configures quick search: an optional search mode, an object type code, a script string and
 * display fields. Nothing is given a default, so SearchMode stays null until it is set.
 */
using System;
using LanvaLio.Enums;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace LanvaLio.Messages
{
	[Serializable]
	public class MDatabaseQuickSearchOptions : IMessage
	{
		[JsonProperty(PropertyName = "searchMode")]
		public EQuickSearchMode? SearchMode { get; set; }

		[JsonProperty(PropertyName = "objectType")]
		public MCode ObjectType { get; set; }

		[JsonProperty(PropertyName = "searchScript")]
		public string SearchScript { get; set; }

		[JsonProperty(PropertyName = "displayFields")]
		public IList<MCode> DisplayFields { get; set; } = new List<MCode>();

		public MDatabaseQuickSearchOptions()
		{
			InitializeSpecificFields();
		}

		public MDatabaseQuickSearchOptions(MDatabaseQuickSearchOptions toCopy)
		{
			SearchMode = toCopy.SearchMode;
			// ObjectType is cloned by its runtime type, while DisplayFields gets a new list
			// holding the same MCode entries. A null ObjectType stays null.
			ObjectType = toCopy.ObjectType == null ? null : (MCode) Activator.CreateInstance(toCopy.ObjectType.GetType(), toCopy.ObjectType);
			SearchScript = toCopy.SearchScript;
			DisplayFields = new List<MCode>(toCopy.DisplayFields);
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
