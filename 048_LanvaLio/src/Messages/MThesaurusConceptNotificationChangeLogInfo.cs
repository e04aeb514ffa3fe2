using LanvaLio.Enums;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace LanvaLio.Messages
{
    /// <summary>
    /// Define changes on thesaurus concept notifications following an update operation
    /// </summary>
    [Serializable]
    public class MThesaurusConceptNotificationChangeLogInfo : IMessage
    {
        /// <summary>
        /// List of created notifications
        /// </summary>
        [JsonProperty(PropertyName = "createdNotifications")]
        public IList<MThesaurusConceptNotificationLogInfo> CreatedNotifications { get; set; } = new List<MThesaurusConceptNotificationLogInfo>();

        /// <summary>
        /// List of deleted notifications
        /// </summary>
        [JsonProperty(PropertyName = "deletedNotifications")]
        public IList<MThesaurusConceptNotificationLogInfo> DeletedNotifications { get; set; } = new List<MThesaurusConceptNotificationLogInfo>();


        /// <summary>
        /// Default constructor
        /// </summary>
        public MThesaurusConceptNotificationChangeLogInfo()
        {
            // Both lists start empty.
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="toCopy">Source object to copy</param>
        public MThesaurusConceptNotificationChangeLogInfo(MThesaurusConceptNotificationChangeLogInfo toCopy)
        {
            // Copy constructor for MThesaurusConceptCreateLogInfo and
            // MThesaurusConceptUpdateLogInfo goes through here via Activator; new lists, shared
            // entries.
            this.CreatedNotifications = new List<MThesaurusConceptNotificationLogInfo>(toCopy.CreatedNotifications);
            this.DeletedNotifications = new List<MThesaurusConceptNotificationLogInfo>(toCopy.DeletedNotifications);
        }


        /// <summary>
        /// Initialize all fields
        /// </summary>
        public virtual void Initialize()
        {
            // Nothing to reset; recorded changes stay.
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Initialize proper fields
        /// </summary>
        private void InitializeSpecificFields()
        {
        }
    }
}
