#pragma warning disable 1591

namespace TorroVan.Messages
{
	using System;
	using System.Collections.Generic;

	/// <summary>
	/// Log info of a thesaurus who has been updated in the repository.
	/// </summary>
	[Serializable()]
	public class MMicroThesaurusUpdateLogInfo : TorroVan.LowLevel.IMessage
	{
		/// <summary>
		/// Code of the thesaurus.
		/// </summary>
		[Newtonsoft.Json.JsonProperty(PropertyName = "code")]
		public MCode Code;

		/// <summary>
		/// Info on the micro-thesaurus state change done.
		/// </summary>
		[Newtonsoft.Json.JsonProperty(PropertyName = "state")]
		public MValueChangeInfo State;

		/// <summary>
		/// Info of the labels changes for the thesaurus.
		/// </summary>
		[Newtonsoft.Json.JsonProperty(PropertyName = "labels")]
		public IList<MLocalizedValueChangeInfo> Labels = new List<MLocalizedValueChangeInfo>();

		/// <summary>
		/// Info of the descriptions changes of the thesaurus in all the available languages for which it has been modified.
		/// </summary>
		[Newtonsoft.Json.JsonProperty(PropertyName = "descriptions")]
		public IList<MLocalizedValueChangeInfo> Descriptions = new List<MLocalizedValueChangeInfo>();

		/// <summary>
		/// Initializes a new instance of the <see cref="MMicroThesaurusUpdateLogInfo"/> class.
		/// </summary>
		public MMicroThesaurusUpdateLogInfo()
		{
			// Both change lists start empty and Code and State start null, so a new log records no
			// change.
			this.InitializeSpecificFields();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="MMicroThesaurusUpdateLogInfo"/> class.
		/// </summary>
		public MMicroThesaurusUpdateLogInfo(MMicroThesaurusUpdateLogInfo toCopy)
		{
			// Code is copied through its runtime type's copy constructor; null stays null.
			this.Code = toCopy.Code != null ? (MCode)Activator.CreateInstance(toCopy.Code.GetType(), new object[]{toCopy.Code}) : null;
			// These are new lists that share the change entries with the source; a null source
			// list throws.
			this.Labels = new List<MLocalizedValueChangeInfo>(toCopy.Labels);
			this.Descriptions = new List<MLocalizedValueChangeInfo>(toCopy.Descriptions);
			// State is copied through its runtime type's copy constructor; null means the state
			// was not changed.
			this.State = toCopy.State != null ? (MValueChangeInfo)Activator.CreateInstance(toCopy.State.GetType(), new object[]{toCopy.State}) : null;
		}

		/// <summary>
		/// Initializes all fields to their default values.
		/// </summary>
		public virtual void Initialize()
		{
			this.InitializeSpecificFields();
		}

		/// <summary>
		/// Initializes the specific fields to their default values. Must be used only internally by constructor.
		/// </summary>
		private void InitializeSpecificFields()
		{
		}
	}
}
