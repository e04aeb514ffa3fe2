using LanvaLio.Enums;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace LanvaLio.Messages
{
    /// <summary>
    /// Define thesaurus concept type data
    /// </summary>
    [Serializable]
    public class MThesaurusConceptType : IMessage
    {
        /// <summary>
        /// Concept localized labels
        /// </summary>
        [JsonProperty(PropertyName = "labels")]
        public IList<MLocalizedLabel> Labels { get; set; } = new List<MLocalizedLabel>();

        /// <summary>
        /// Concept localized descriptions
        /// </summary>
        [JsonProperty(PropertyName = "descriptions")]
        public IList<MLocalizedDescription> Descriptions { get; set; } = new List<MLocalizedDescription>();


        /// <summary>
        /// Default constructor
        /// </summary>
        public MThesaurusConceptType()
        {
            // Both label lists start empty.
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="toCopy">Source object to copy</param>
        public MThesaurusConceptType(MThesaurusConceptType toCopy)
        {
            // Code is copied through its runtime type's copy constructor; null stays null.
            this.Code = toCopy.Code != null ? (MCode)Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code) : default(MCode);
            this.State = toCopy.State;
            // Labels use MLocalizedLabel here, while the concept uses MLocalizedDescription; the
            // lists are new, elements shared.
            this.Labels = new List<MLocalizedLabel>(toCopy.Labels);
            this.Descriptions = new List<MLocalizedDescription>(toCopy.Descriptions);
        }

        /// <summary>
        /// Concept type unique code
        /// </summary> 
        [JsonProperty(PropertyName = "code")]
        public MCode Code { get; set; }

        /// <summary>
        /// Concept type state
        /// </summary>
        [JsonProperty(PropertyName = "state")]
        public EThesaurusConceptTypeState State { get; set; }


        /// <summary>
        /// Initialize all fields
        /// </summary>
        public virtual void Initialize()
        {
            // Nothing to reset; State keeps its value.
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
