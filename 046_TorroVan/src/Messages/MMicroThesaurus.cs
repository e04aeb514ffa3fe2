#pragma warning disable 1591

namespace TorroVan.Messages
{
	using System;
	using System.Collections.Generic;

	/// <summary>
	/// The definition of a micro thesaurus in the repository.
	/// - contextual fields providing same value for several thesaurus (eg. date creation) -
	/// </summary>
	[Serializable()]
	public class MMicroThesaurus : TorroVan.LowLevel.IMessage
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
		/// Unique identifier of the element through its RDMCode.
		/// </summary>
		[Newtonsoft.Json.JsonProperty(PropertyName = "code")]
		public MCode Code;

		/// <summary>
		/// Status of the micro thesaurus.
		/// </summary>
		[Newtonsoft.Json.JsonProperty(PropertyName = "state")]
		public string State;

		/// <summary>
		/// The micro thesaurus labels in all the available languages (at least one). Can be sorted.
		/// </summary>
		[Newtonsoft.Json.JsonProperty(PropertyName = "labels")]
		public IList<MLocalizedLabel> Labels = new List<MLocalizedLabel>();

		/// <summary>
		/// The labels descriptions in all the available languages. Can be sorted.
		/// </summary>
		[Newtonsoft.Json.JsonProperty(PropertyName = "descriptions")]
		public IList<MLocalizedDescription> Descriptions = new List<MLocalizedDescription>();

		/// <summary>
		/// Initializes a new instance of the <see cref="MMicroThesaurus"/> class.
		/// </summary>
		public MMicroThesaurus()
		{
			// Labels and Descriptions start empty from their field initializers; nothing here
			// enforces that there is at least one label.
			this.InitializeSpecificFields();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="MMicroThesaurus"/> class.
		/// </summary>
		public MMicroThesaurus(MMicroThesaurus toCopy)
		{
			// Code is copied through its runtime type's copy constructor; null stays null.
			this.Code = toCopy.Code != null ? (MCode)Activator.CreateInstance(toCopy.Code.GetType(), new object[]{toCopy.Code}) : null;
			// State is copied as given; nothing here checks it against ALL_STATE.
			this.State = toCopy.State;
			// These are new lists holding the same label and description objects, so the order can
			// be changed on its own but an edited element changes in both; a null source list
			// throws.
			this.Labels = new List<MLocalizedLabel>(toCopy.Labels);
			this.Descriptions = new List<MLocalizedDescription>(toCopy.Descriptions);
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
