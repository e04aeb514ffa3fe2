using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using TorroVan.LowLevel;

namespace TorroVan.Messages
{
	/// <summary>
	/// Thesaurus Concept Creation Logging Message
	/// </summary>
	[System.Serializable]
	public class MThesaurusConceptCreateLogInfo : IMessage
	{
		/// <summary>
		/// Actif
		/// </summary>
		public static readonly string STATE_ACTIVE = "A";

		/// <summary>
		/// Inactif
		/// </summary>
		public static readonly string STATE_INACTIVE = "I";

		/// <summary>
		/// Candidat
		/// </summary>
		public static readonly string STATE_CANDIDATE = "C";

		/// <summary>
		/// Toutes les valeurs possibles
		/// </summary>
		public static readonly string[] ALL_STATE = { STATE_ACTIVE, STATE_INACTIVE, STATE_CANDIDATE };


		/// <summary>
		/// Code
		/// Code du Concept
		/// </summary>
		[JsonProperty(PropertyName = "code")]
		public string Code;

		/// <summary>
		/// MicroThesaurus
		/// MicroThésaurus d'appartenance du Concept
		/// </summary>
		[JsonProperty(PropertyName = "microThesaurus")]
		public MCode MicroThesaurus;

		/// <summary>
		/// Type
		/// Type de Concept
		/// </summary>
		[JsonProperty(PropertyName = "type")]
		public MCode Type;

		/// <summary>
		/// State
		/// Etat du concept dans le thésaurus
		/// </summary>
		[JsonProperty(PropertyName = "state")]
		public string State;

		/// <summary>
		/// Labels
		/// Labels du Concept
		/// </summary>
		[JsonProperty(PropertyName = "labels")]
		public IList<MLocalizedDescription> Labels = new List<MLocalizedDescription>();

		/// <summary>
		/// Descriptions
		/// Descriptions du Concept
		/// </summary>
		[JsonProperty(PropertyName = "descriptions")]
		public IList<MLocalizedDescription> Descriptions = new List<MLocalizedDescription>();

		/// <summary>
		/// Synonyms
		/// Synonyms du Concept
		/// </summary>
		[JsonProperty(PropertyName = "synonyms")]
		public IList<MThesaurusSynonym> Synonyms = new List<MThesaurusSynonym>();

		/// <summary>
		/// Links
		/// Relations du Concept
		/// </summary>
		[JsonProperty(PropertyName = "links")]
		public IList<MThesaurusLinkLogInfo> Links = new List<MThesaurusLinkLogInfo>();

		/// <summary>
		/// Notifications
		/// Notifications du Concept
		/// </summary>
		[JsonProperty(PropertyName = "notifications")]
		public MThesaurusConceptNotificationChangeLogInfo Notifications;


		/// <summary>
		/// Default Constructor
		/// </summary>
		public MThesaurusConceptCreateLogInfo()
		{
			// Notifications is a single change-log object, not a list, and it starts as null.
			InitializeSpecificFields();
		}

		/// <summary>
		/// Copy Constructor
		/// </summary>
		/// <param name="toCopy">Message to copy</param>
		public MThesaurusConceptCreateLogInfo(MThesaurusConceptCreateLogInfo toCopy)
		{
			// The fields are copied in a different order from their declarations. Each assignment
			// is independent, so the order has no effect.
			Code = toCopy.Code;
			Labels = new List<MLocalizedDescription>(toCopy.Labels);
			Descriptions = new List<MLocalizedDescription>(toCopy.Descriptions);
			Synonyms = new List<MThesaurusSynonym>(toCopy.Synonyms);
			// MicroThesaurus and Type are rebuilt through the copy constructor of their runtime
			// type. A null value stays null.
			MicroThesaurus = toCopy.MicroThesaurus != null ? (MCode)Activator.CreateInstance(toCopy.MicroThesaurus.GetType(), toCopy.MicroThesaurus) : null;
			Type = toCopy.Type != null ? (MCode)Activator.CreateInstance(toCopy.Type.GetType(), toCopy.Type) : null;
			State = toCopy.State;
			// The links list is a new container holding the same MThesaurusLinkLogInfo elements.
			Links = new List<MThesaurusLinkLogInfo>(toCopy.Links);
			// The object is rebuilt as its runtime type, whose copy constructor in turn gives new
			// lists of created and deleted notifications.
			Notifications = toCopy.Notifications != null ? (MThesaurusConceptNotificationChangeLogInfo)Activator.CreateInstance(toCopy.Notifications.GetType(), toCopy.Notifications) : null;
		}

		/// <summary>
		/// Initialize the message
		/// </summary>
		public virtual void Initialize()
		{
			// Resetting leaves every field, including Notifications, unchanged.
			InitializeSpecificFields();
		}

		/// <summary>
		/// Initialize the specific fields of message MThesaurusConceptCreateLogInfo
		/// </summary>
		private void InitializeSpecificFields()
		{
		}
	}
}
