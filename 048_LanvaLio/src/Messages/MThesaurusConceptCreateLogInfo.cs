using LanvaLio.Enums;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace LanvaLio.Messages
{
    /// <summary>
    /// Define log data from a creation operation of thesaurus concept
    /// </summary>
    [Serializable]
    public class MThesaurusConceptCreateLogInfo : IMessage
    {
        /// <summary>
        /// List of concept labels
        /// </summary>
        [JsonProperty(PropertyName = "labels")]
        public IList<MLocalizedDescription> Labels { get; set; } = new List<MLocalizedDescription>();

        /// <summary>
        /// List of concept descriptions
        /// </summary>
        [JsonProperty(PropertyName = "descriptions")]
        public IList<MLocalizedDescription> Descriptions { get; set; } = new List<MLocalizedDescription>();

        /// <summary>
        /// List of concept synonyms
        /// </summary>
        [JsonProperty(PropertyName = "synonyms")]
        public IList<MThesaurusSynonym> Synonyms { get; set; } = new List<MThesaurusSynonym>();

        /// <summary>
        /// List of concept links
        /// </summary>
        [JsonProperty(PropertyName = "links")]
        public IList<MThesaurusLinkLogInfo> Links { get; set; } = new List<MThesaurusLinkLogInfo>();


        /// <summary>
        /// Default constructor
        /// </summary>
        public MThesaurusConceptCreateLogInfo()
        {
            // The lists start empty; Code, types and Notifications start null.
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="toCopy">Source object to copy</param>
        public MThesaurusConceptCreateLogInfo(MThesaurusConceptCreateLogInfo toCopy)
        {
            // Code is a plain string here, unlike MCode on the concept itself, so assignment is
            // enough.
            this.Code = toCopy.Code;
            this.Labels = new List<MLocalizedDescription>(toCopy.Labels);
            this.Descriptions = new List<MLocalizedDescription>(toCopy.Descriptions);
            this.Synonyms = new List<MThesaurusSynonym>(toCopy.Synonyms);
            // A null MicroThesaurus or Type stays null in the copy.
            this.MicroThesaurus = toCopy.MicroThesaurus != null ? (MCode)Activator.CreateInstance(toCopy.MicroThesaurus.GetType(), toCopy.MicroThesaurus) : default(MCode);
            this.Type = toCopy.Type != null ? (MCode)Activator.CreateInstance(toCopy.Type.GetType(), toCopy.Type) : default(MCode);
            this.State = toCopy.State;
            // New list sharing the source link entries; throws if the source Links is null.
            this.Links = new List<MThesaurusLinkLogInfo>(toCopy.Links);
            // Notifications is a single change record, not a list; it is copied through its own
            // copy constructor, which in turn copies its two lists.
            this.Notifications = toCopy.Notifications != null ? (MThesaurusConceptNotificationChangeLogInfo)Activator.CreateInstance(toCopy.Notifications.GetType(), toCopy.Notifications) : default(MThesaurusConceptNotificationChangeLogInfo);
        }

        /// <summary>
        /// Concept code
        /// </summary>
        [JsonProperty(PropertyName = "code")]
        public string Code { get; set; }

        /// <summary>
        /// Concept thesaurus
        /// </summary>
        [JsonProperty(PropertyName = "microThesaurus")]
        public MCode MicroThesaurus { get; set; }

        /// <summary>
        /// Concept type
        /// </summary>
        [JsonProperty(PropertyName = "type")]
        public MCode Type { get; set; }

        /// <summary>
        /// Concept state
        /// </summary>
        [JsonProperty(PropertyName = "state")]
        public EThesaurusConceptState State { get; set; }

        /// <summary>
        /// List of notifications on the concept
        /// </summary>
        [JsonProperty(PropertyName = "notifications")]
        public MThesaurusConceptNotificationChangeLogInfo Notifications { get; set; }


        /// <summary>
        /// Initialize all fields
        /// </summary>
        public virtual void Initialize()
        {
            // Only resets specific fields; recorded labels and links are kept.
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
