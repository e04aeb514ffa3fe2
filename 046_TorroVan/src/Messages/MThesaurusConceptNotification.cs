using System;
using Newtonsoft.Json;
using TorroVan.LowLevel;

namespace TorroVan.Messages
{
	/// <summary>
	/// ThesaurusConcept Notification Settings
	/// </summary>
	[System.Serializable]
	public class MThesaurusConceptNotification : IMessage
	{
		/// <summary>
		/// NotifyNarrowerTerm
		/// Specification of the message element : Notify User or set of Users with notification capability when a new more specific Concept within the concept is added(Required)
		/// </summary>
		[JsonProperty(PropertyName = "notifyNarrowerTerm")]
		public bool NotifyNarrowerTerm;

		/// <summary>
		/// NotifyBroaderTerm
		/// Specification of the message element : Notify User or set of Users with notification capability when a new less specific Concept within the concept is added(Required)
		/// </summary>
		[JsonProperty(PropertyName = "notifyBroaderTerm")]
		public bool NotifyBroaderTerm;

		/// <summary>
		/// UserToNotify
		/// Specification of the message element : User To Be Notified (Optional)
		/// </summary>
		[JsonProperty(PropertyName = "userToNotify")]
		public MCode UserToNotify;

		/// <summary>
		/// UsergroupsToNotify
		/// Specification of the message element : User Group To Be Notified (Optional)
		/// </summary>
		[JsonProperty(PropertyName = "usergroupsToNotify")]
		public MCode UsergroupsToNotify;


		/// <summary>
		/// Default Constructor
		/// </summary>
		public MThesaurusConceptNotification()
		{
			// Both flags start as false. The user and group codes start as null.
			InitializeSpecificFields();
		}

		/// <summary>
		/// Copy Constructor
		/// </summary>
		/// <param name="toCopy">Message to copy</param>
		public MThesaurusConceptNotification(MThesaurusConceptNotification toCopy)
		{
			// The flags are value types and are copied outright.
			NotifyNarrowerTerm = toCopy.NotifyNarrowerTerm;
			NotifyBroaderTerm = toCopy.NotifyBroaderTerm;
			// The two codes are rebuilt through the copy constructor of their runtime type, so the
			// copy keeps subclass data and does not share these objects.
			UserToNotify = toCopy.UserToNotify != null ? (MCode)Activator.CreateInstance(toCopy.UserToNotify.GetType(), toCopy.UserToNotify) : null;
			UsergroupsToNotify = toCopy.UsergroupsToNotify != null ? (MCode)Activator.CreateInstance(toCopy.UsergroupsToNotify.GetType(), toCopy.UsergroupsToNotify) : null;
		}

		/// <summary>
		/// Initialize the message
		/// </summary>
		public virtual void Initialize()
		{
			// Only the two flags are reset. UserToNotify and UsergroupsToNotify keep their values.
			InitializeSpecificFields();
		}

		/// <summary>
		/// Initialize the specific fields of message MThesaurusConceptNotification
		/// </summary>
		private void InitializeSpecificFields()
		{
			// These values are applied on construction and again on every Initialize call,
			// including calls through MThesaurusConceptNotificationLogInfo.
			NotifyNarrowerTerm = false;
			NotifyBroaderTerm = false;
		}
	}
}
