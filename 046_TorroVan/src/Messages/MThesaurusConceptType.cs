using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using TorroVan.LowLevel;

namespace TorroVan.Messages
{
	/// <summary>
	/// Thesaurus Concept Type
	/// </summary>
	[System.Serializable]
	public class MThesaurusConceptType : IMessage
	{
		/// <summary>
		/// Active State
		/// </summary>
		public static readonly string STATE_ACTIVE = "A";

		/// <summary>
		/// Inactive State
		/// </summary>
		public static readonly string STATE_INACTIVE = "I";

		/// <summary>
		/// All Possible Values
		/// </summary>
		public static readonly string[] ALL_STATE = { STATE_ACTIVE, STATE_INACTIVE };


		/// <summary>
		/// Code
		/// Unique Identifier of the Thesaurus Concept Type
		/// </summary>
		[JsonProperty(PropertyName = "code")]
		public MCode Code;

		/// <summary>
		/// State
		/// Thesaurus Concept Type State
		/// </summary>
		[JsonProperty(PropertyName = "state")]
		public string State;

		/// <summary>
		/// Labels
		/// Thesaurus Concept Type Labels. May exists in several Languages. May exists several times in the same Language.
		/// </summary>
		[JsonProperty(PropertyName = "labels")]
		public IList<MLocalizedLabel> Labels = new List<MLocalizedLabel>();

		/// <summary>
		/// Descriptions
		/// Thesaurus ConceptType Descriptions. May exists in several Languages. May exists several times in the same Language.
		/// </summary>
		[JsonProperty(PropertyName = "descriptions")]
		public IList<MLocalizedDescription> Descriptions = new List<MLocalizedDescription>();


		/// <summary>
		/// Default Constructor
		/// </summary>
		public MThesaurusConceptType()
		{
			// Code and State start as null. Labels and Descriptions start empty.
			InitializeSpecificFields();
		}

		/// <summary>
		/// Copy Constructor
		/// </summary>
		/// <param name="toCopy">Message to copy</param>
		public MThesaurusConceptType(MThesaurusConceptType toCopy)
		{
			// The code is rebuilt through the copy constructor of its runtime type.
			Code = toCopy.Code != null ? (MCode)Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code) : null;
			State = toCopy.State;
			// The labels list is a new container holding the same elements. Entries for the same
			// language may repeat, and nothing here merges them.
			Labels = new List<MLocalizedLabel>(toCopy.Labels);
			Descriptions = new List<MLocalizedDescription>(toCopy.Descriptions);
		}

		/// <summary>
		/// Initialize the message
		/// </summary>
		public virtual void Initialize()
		{
			// Nothing is reset here.
			InitializeSpecificFields();
		}

		/// <summary>
		/// Initialize the specific fields of message MThesaurusConceptType
		/// </summary>
		private void InitializeSpecificFields()
		{
		}
	}
}
