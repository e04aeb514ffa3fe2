#pragma warning disable 1591

namespace TorroVan.Messages
{
	using System;
	using System.Collections.Generic;

	/// <summary>
	/// Log info of a micro thesaurus created in the repository with all fields with a value at that time.
	/// </summary>
	[Serializable()]
	public class MMicroThesaurusCreateLogInfo : TorroVan.LowLevel.IMessage
	{
		/// <summary>
		/// Active value of state.
		/// </summary>
		public static readonly string STATE_ACTIVE = "A";

		/// <summary>
		/// Inactive value of state.
		/// </summary>
		public static readonly string STATE_INACTIVE = "I";

		/// <summary>
		/// Equivalent to all possible values of state.
		/// </summary>
		public static readonly string[] ALL_STATE = { STATE_ACTIVE, STATE_INACTIVE };

		/// <summary>
		/// Code of the thesaurus.
		/// </summary>
		[Newtonsoft.Json.JsonProperty(PropertyName = "code")]
		public string Code;

		/// <summary>
		/// State of the thesaurus.
		/// </summary>
		[Newtonsoft.Json.JsonProperty(PropertyName = "state")]
		public string State;

		/// <summary>
		/// The thesaurus labels in all the available languages (at least one).
		/// </summary>
		[Newtonsoft.Json.JsonProperty(PropertyName = "labels")]
		public IList<MLocalizedLabel> Labels = new List<MLocalizedLabel>();

		/// <summary>
		/// The thesaurus descriptions in all the available languages.
		/// </summary>
		[Newtonsoft.Json.JsonProperty(PropertyName = "descriptions")]
		public IList<MLocalizedDescription> Descriptions = new List<MLocalizedDescription>();

		/// <summary>
		/// Initializes a new instance of the <see cref="MMicroThesaurusCreateLogInfo"/> class.
		/// </summary>
		public MMicroThesaurusCreateLogInfo()
		{
			// Labels and Descriptions start empty; nothing here enforces at least one label.
			this.InitializeSpecificFields();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="MMicroThesaurusCreateLogInfo"/> class.
		/// </summary>
		public MMicroThesaurusCreateLogInfo(MMicroThesaurusCreateLogInfo toCopy)
		{
			// Code is a plain string in this log, unlike the MCode of MMicroThesaurus.
			this.Code = toCopy.Code;
			// New lists of the same elements; the items are shared with the source, and a null
			// source list throws.
			this.Labels = new List<MLocalizedLabel>(toCopy.Labels);
			this.Descriptions = new List<MLocalizedDescription>(toCopy.Descriptions);
			// State is copied as given; nothing here checks it against ALL_STATE.
			this.State = toCopy.State;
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
