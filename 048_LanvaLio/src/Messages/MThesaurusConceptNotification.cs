using LanvaLio.Enums;
using Newtonsoft.Json;
using System;

namespace LanvaLio.Messages
{
    /// <summary>
    /// Define notification managemeent on usage of thesaurus concept
    /// </summary>
    [Serializable]
    public class MThesaurusConceptNotification : IMessage
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public MThesaurusConceptNotification()
        {
            // Both flags start false, so nobody is notified until they are set.
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="toCopy">Source object to copy</param>
        public MThesaurusConceptNotification(MThesaurusConceptNotification toCopy)
        {
            // The flags are value types and copy directly.
            this.NotifyNarrowerTerm = toCopy.NotifyNarrowerTerm;
            this.NotifyBroaderTerm = toCopy.NotifyBroaderTerm;
            // The user code is copied as its runtime type; null stays null.
            this.UserToNotify = toCopy.UserToNotify != null ? (MCode)Activator.CreateInstance(toCopy.UserToNotify.GetType(), toCopy.UserToNotify) : default(MCode);
            // UsergroupsToNotify holds a single MCode despite its plural name and JSON key.
            this.UsergroupsToNotify = toCopy.UsergroupsToNotify != null ? (MCode)Activator.CreateInstance(toCopy.UsergroupsToNotify.GetType(), toCopy.UsergroupsToNotify) : default(MCode);
        }

        /// <summary>
        /// Usage notification when a narrower term is used
        /// </summary>
        [JsonProperty(PropertyName = "notifyNarrowerTerm")]
        public bool NotifyNarrowerTerm { get; set; }

        /// <summary>
        /// Usage notification when a broader term is used
        /// </summary>
        [JsonProperty(PropertyName = "notifyBroaderTerm")]
        public bool NotifyBroaderTerm { get; set; }

        /// <summary>
        /// User to notify
        /// </summary>
        [JsonProperty(PropertyName = "userToNotify")]
        public MCode UserToNotify { get; set; }

        /// <summary>
        /// User group to notify
        /// </summary>
        [JsonProperty(PropertyName = "usergroupsToNotify")]
        public MCode UsergroupsToNotify { get; set; }


        /// <summary>
        /// Initialize all fields
        /// </summary>
        public virtual void Initialize()
        {
            // Virtual so MThesaurusConceptNotificationLogInfo can reset its base fields through
            // base.Initialize.
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Initialize proper fields
        /// </summary>
        private void InitializeSpecificFields()
        {
            // Turns both usage notifications off; UserToNotify and UsergroupsToNotify are left
            // unchanged.
            this.NotifyNarrowerTerm = false;
            this.NotifyBroaderTerm = false;
        }
    }
}
