using LanvaLio.Enums;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace LanvaLio.Messages
{
    /// <summary>
    /// Define thesaurus concept data
    /// </summary>
    [Serializable]
    public class MThesaurusConcept : IMessage
    {
        /// <summary>
        /// Concept localized labels
        /// </summary>
        [JsonProperty(PropertyName = "labels")]
        public IList<MLocalizedDescription> Labels { get; set; } = new List<MLocalizedDescription>();

        /// <summary>
        /// Concept localized descriptions
        /// </summary>
        [JsonProperty(PropertyName = "descriptions")]
        public IList<MLocalizedDescription> Descriptions { get; set; } = new List<MLocalizedDescription>();

        /// <summary>
        /// Concept synonyms
        /// </summary>
        [JsonProperty(PropertyName = "synonyms")]
        public IList<MThesaurusSynonym> Synonyms { get; set; } = new List<MThesaurusSynonym>();

        /// <summary>
        /// Notifications on the concept
        /// </summary>
        [JsonProperty(PropertyName = "notifications")]
        public IList<MThesaurusConceptNotification> Notifications { get; set; } = new List<MThesaurusConceptNotification>();


        /// <summary>
        /// Default constructor
        /// </summary>
        public MThesaurusConcept()
        {
            // The four lists already start empty from their initializers, so a new concept
            // serializes empty arrays, not null.
            this.InitializeSpecificFields();
        }
        
        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="toCopy">Source object to copy</param>
        public MThesaurusConcept(MThesaurusConcept toCopy)
        {
            // Code, MicroThesaurus and Type are rebuilt from their runtime types, so each copy
            // owns its own MCode instances.
            this.Code = toCopy.Code != null ? (MCode)Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code) : default(MCode);
            // Enum value, copied as is.
            this.State = toCopy.State;
            this.MicroThesaurus = toCopy.MicroThesaurus != null ? (MCode)Activator.CreateInstance(toCopy.MicroThesaurus.GetType(), toCopy.MicroThesaurus) : default(MCode);
            this.Type = toCopy.Type != null ? (MCode)Activator.CreateInstance(toCopy.Type.GetType(), toCopy.Type) : default(MCode);
            // Lists are new but their elements are shared with the source; changing an item in
            // place shows in both.
            this.Labels = new List<MLocalizedDescription>(toCopy.Labels);
            this.Descriptions = new List<MLocalizedDescription>(toCopy.Descriptions);
            this.Note = toCopy.Note;
            // Throws if the source Synonyms or Notifications was set to null.
            this.Synonyms = new List<MThesaurusSynonym>(toCopy.Synonyms);
            this.Notifications = new List<MThesaurusConceptNotification>(toCopy.Notifications);
        }
        
        /// <summary>
        /// Concept unique code
        /// </summary>
        [JsonProperty(PropertyName = "code")]
        public MCode Code { get; set; }

        /// <summary>
        /// Concept state
        /// </summary>
        [JsonProperty(PropertyName = "state")]
        public EThesaurusConceptState State { get; set; }

        /// <summary>
        /// Code of the micro thesaurus the concept belongs to
        /// </summary>
        [JsonProperty(PropertyName = "microThesaurus")]
        public MCode MicroThesaurus { get; set; }

        /// <summary>
        /// Code of the type of the concept
        /// </summary>
        [JsonProperty(PropertyName = "type")]
        public MCode Type { get; set; }

        /// <summary>
        /// Free note
        /// </summary>
        [JsonProperty(PropertyName = "note")]
        public string Note { get; set; }


        /// <summary>
        /// Initialize all fields
        /// </summary>
        public virtual void Initialize()
        {
            // Nothing concept-specific to reset; the lists and codes keep their values.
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
