using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using TorroVan.LowLevel;

namespace TorroVan.Messages
{
	/// <summary>
	/// Thesaurus Concept Notification change logging message
	/// </summary>
	[System.Serializable]
	public class MThesaurusConceptNotificationChangeLogInfo : IMessage
	{

		/// <summary>
		/// CreatedNotifications
		/// Notifications créées
		/// </summary>
		[JsonProperty(PropertyName = "createdNotifications")]
		public IList<MThesaurusConceptNotificationLogInfo> CreatedNotifications = new List<MThesaurusConceptNotificationLogInfo>();

		/// <summary>
		/// DeletedNotifications
		/// Notifications supprimées
		/// </summary>
		[JsonProperty(PropertyName = "deletedNotifications")]
		public IList<MThesaurusConceptNotificationLogInfo> DeletedNotifications = new List<MThesaurusConceptNotificationLogInfo>();


		/// <summary>
		/// Default Constructor
		/// </summary>
		public MThesaurusConceptNotificationChangeLogInfo()
		{
			// Both lists start empty.
			InitializeSpecificFields();
		}

		/// <summary>
		/// Copy Constructor
		/// </summary>
		/// <param name="toCopy">Message to copy</param>
		public MThesaurusConceptNotificationChangeLogInfo(MThesaurusConceptNotificationChangeLogInfo toCopy)
		{
			// The new lists share their MThesaurusConceptNotificationLogInfo elements with the
			// source.
			CreatedNotifications = new List<MThesaurusConceptNotificationLogInfo>(toCopy.CreatedNotifications);
			DeletedNotifications = new List<MThesaurusConceptNotificationLogInfo>(toCopy.DeletedNotifications);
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
		/// Initialize the specific fields of message MThesaurusConceptNotificationChangeLogInfo
		/// </summary>
		private void InitializeSpecificFields()
		{
		}
	}
}
