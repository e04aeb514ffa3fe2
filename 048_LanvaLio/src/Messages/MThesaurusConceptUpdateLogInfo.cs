using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace LanvaLio.Messages
{
    /// <summary>
    /// Define log data from an update operation of a thesaurus concept
    /// </summary>
    [Serializable]
    public class MThesaurusConceptUpdateLogInfo : IMessage
    {
        /// <summary>
        /// List of changes on concept labels
        /// </summary>
        [JsonProperty(PropertyName = "labels")]
        public IList<MLocalizedValueChangeInfo> Labels { get; set; } = new List<MLocalizedValueChangeInfo>();

        /// <summary>
        /// List of changes on concept descriptions
        /// </summary>
        [JsonProperty(PropertyName = "descriptions")]
        public IList<MLocalizedValueChangeInfo> Descriptions { get; set; } = new List<MLocalizedValueChangeInfo>();

        /// <summary>
        /// List of changes on concept synonyms
        /// </summary>
        [JsonProperty(PropertyName = "synonyms")]
        public IList<MLocalizedValueChangeInfo> Synonyms { get; set; } = new List<MLocalizedValueChangeInfo>();


        /// <summary>
        /// Default constructor
        /// </summary>
        public MThesaurusConceptUpdateLogInfo()
        {
            // The three change lists start empty; the single change fields start null.
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="toCopy">Source object to copy</param>
        public MThesaurusConceptUpdateLogInfo(MThesaurusConceptUpdateLogInfo toCopy)
        {
            // Each single change record is rebuilt from its runtime type; a null field means no
            // change there.
            this.Code = toCopy.Code != null ? (MCode)Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code) : default(MCode);
            this.Labels = new List<MLocalizedValueChangeInfo>(toCopy.Labels);
            this.Descriptions = new List<MLocalizedValueChangeInfo>(toCopy.Descriptions);
            // Synonym changes use the same localized change type as labels and descriptions.
            this.Synonyms = new List<MLocalizedValueChangeInfo>(toCopy.Synonyms);
            this.State = toCopy.State != null ? (MValueChangeInfo)Activator.CreateInstance(toCopy.State.GetType(), toCopy.State) : default(MValueChangeInfo);
            this.Type = toCopy.Type != null ? (MValueChangeInfo)Activator.CreateInstance(toCopy.Type.GetType(), toCopy.Type) : default(MValueChangeInfo);
            // The property and JSON key use "microthesaurus", unlike "microThesaurus" on the
            // concept and create records, so the names must not be aligned without changing
            // clients.
            this.Microthesaurus = toCopy.Microthesaurus != null ? (MValueChangeInfo)Activator.CreateInstance(toCopy.Microthesaurus.GetType(), toCopy.Microthesaurus) :default(MValueChangeInfo);
            // Link and notification changes are copied through their copy constructors, which copy
            // their lists.
            this.Links = toCopy.Links != null ? (MThesaurusConceptLinkChangeLogInfo)Activator.CreateInstance(toCopy.Links.GetType(), toCopy.Links) : default(MThesaurusConceptLinkChangeLogInfo);
            this.Notifications = toCopy.Notifications != null ? (MThesaurusConceptNotificationChangeLogInfo)Activator.CreateInstance(toCopy.Notifications.GetType(), toCopy.Notifications) : default(MThesaurusConceptNotificationChangeLogInfo);
        }

        /// <summary>
        /// Concept code
        /// </summary>
        [JsonProperty(PropertyName = "code")]
        public MCode Code { get; set; }

        /// <summary>
        /// Concept state update
        /// </summary>
        [JsonProperty(PropertyName = "state")]
        public MValueChangeInfo State { get; set; }

        /// <summary>
        /// Concept type update
        /// </summary>
        [JsonProperty(PropertyName = "type")]
        public MValueChangeInfo Type { get; set; }

        /// <summary>
        /// Concept micro theasurus update
        /// </summary>
        [JsonProperty(PropertyName = "microthesaurus")]
        public MValueChangeInfo Microthesaurus { get; set; }

        /// <summary>
        /// Thesaurus concept links update
        /// </summary>
        [JsonProperty(PropertyName = "links")]
        public MThesaurusConceptLinkChangeLogInfo Links { get; set; }

        /// <summary>
        /// Thesaurus concept notifications update
        /// </summary>
        [JsonProperty(PropertyName = "notifications")]
        public MThesaurusConceptNotificationChangeLogInfo Notifications { get; set; }


        /// <summary>
        /// Initialize all fields
        /// </summary>
        public virtual void Initialize()
        {
            // Nothing to reset.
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
