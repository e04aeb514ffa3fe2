using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using TorroVan.LowLevel;

namespace TorroVan.Messages
{
	/// <summary>
	/// Thesaurus Concept
	/// </summary>
	[System.Serializable]
	public class MThesaurusConcept : IMessage
	{
		/// <summary>
		/// Active
		/// </summary>
		public static readonly string STATE_ACTIVE = "A";

		/// <summary>
		/// Inactive
		/// </summary>
		public static readonly string STATE_INACTIVE = "I";

		/// <summary>
		/// Candidate
		/// </summary>
		public static readonly string STATE_CANDIDATE = "C";

		/// <summary>
		/// All Possible Values
		/// </summary>
		public static readonly string[] ALL_STATE = { STATE_ACTIVE, STATE_INACTIVE, STATE_CANDIDATE };


		/// <summary>
		/// Code
		/// Specification of the message element : Concept code (Required). External Identifier of the Concept. Identifier of a Concept from a MicroThesaurus
		/// </summary>
		[JsonProperty(PropertyName = "code")]
		public MCode Code;

		/// <summary>
		/// State
		/// Specification of the message element : Concept state on its MicroThesaurus (Required)
		/// </summary>
		[JsonProperty(PropertyName = "state")]
		public string State;

		/// <summary>
		/// MicroThesaurus
		/// Specification of the message element : MicroThesaurus of the concept (Required)
		/// </summary>
		[JsonProperty(PropertyName = "microThesaurus")]
		public MCode MicroThesaurus;

		/// <summary>
		/// Type
		/// Specification of the message element : Type of Thesaurus Concept (Optional)
		/// </summary>
		[JsonProperty(PropertyName = "type")]
		public MCode Type;

		/// <summary>
		/// Labels
		/// Specification of the message element : Label of the Concept, by language (at least one Label required)
		/// </summary>
		[JsonProperty(PropertyName = "labels")]
		public IList<MLocalizedDescription> Labels = new List<MLocalizedDescription>();

		/// <summary>
		/// Descriptions
		/// Specification of the message element : Description of the Concept, by language (Optional)
		/// </summary>
		[JsonProperty(PropertyName = "descriptions")]
		public IList<MLocalizedDescription> Descriptions = new List<MLocalizedDescription>();

		/// <summary>
		/// Note
		/// Specification of the message element : Localized Note of a Thesaurus Concept (Optional)
		/// </summary>
		[JsonProperty(PropertyName = "note")]
		public string Note;

		/// <summary>
		/// Synonyms
		/// Specification of the message element : Synonyms of a concept
		/// </summary>
		[JsonProperty(PropertyName = "synonyms")]
		public IList<MThesaurusSynonym> Synonyms = new List<MThesaurusSynonym>();

		/// <summary>
		/// Notifications
		/// Specification of the message element : Thesaurus Concept Notification(s) Settings
		/// </summary>
		[JsonProperty(PropertyName = "notifications")]
		public IList<MThesaurusConceptNotification> Notifications = new List<MThesaurusConceptNotification>();


		/// <summary>
		/// Default Constructor
		/// </summary>
		public MThesaurusConcept()
		{
			// Code, MicroThesaurus and State are described as required, but they start as null.
			// The lists start empty.
			InitializeSpecificFields();
		}

		/// <summary>
		/// Copy Constructor
		/// </summary>
		/// <param name="toCopy">Message to copy</param>
		public MThesaurusConcept(MThesaurusConcept toCopy)
		{
			// The three MCode fields are rebuilt through the copy constructor of their runtime
			// type, so the copy does not share these objects with the source.
			Code = toCopy.Code != null ? (MCode)Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code) : null;
			State = toCopy.State;
			MicroThesaurus = toCopy.MicroThesaurus != null ? (MCode)Activator.CreateInstance(toCopy.MicroThesaurus.GetType(), toCopy.MicroThesaurus) : null;
			Type = toCopy.Type != null ? (MCode)Activator.CreateInstance(toCopy.Type.GetType(), toCopy.Type) : null;
			// The lists are new containers but hold the same elements. Editing a label, synonym or
			// notification affects both messages. A null source list throws ArgumentNullException.
			Labels = new List<MLocalizedDescription>(toCopy.Labels);
			Descriptions = new List<MLocalizedDescription>(toCopy.Descriptions);
			Note = toCopy.Note;
			Synonyms = new List<MThesaurusSynonym>(toCopy.Synonyms);
			Notifications = new List<MThesaurusConceptNotification>(toCopy.Notifications);
		}

		/// <summary>
		/// Initialize the message
		/// </summary>
		public virtual void Initialize()
		{
			// Nothing is reset here, so every field keeps its value.
			InitializeSpecificFields();
		}

		/// <summary>
		/// Initialize the specific fields of message MThesaurusConcept
		/// </summary>
		private void InitializeSpecificFields()
		{
		}
	}
}
