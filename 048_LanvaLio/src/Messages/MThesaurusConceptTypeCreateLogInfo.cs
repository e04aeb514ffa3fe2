using LanvaLio.Enums;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace LanvaLio.Messages
{
    /// <summary>
    /// Define log data from a creation operation of thesaurus concept type
    /// </summary>
    [Serializable]
    public class MThesaurusConceptTypeCreateLogInfo : IMessage
    {
        /// <summary>
        /// List of concept type labels
        /// </summary>
        [JsonProperty(PropertyName = "labels")]
        public IList<MLocalizedLabel> Labels { get; set; } = new List<MLocalizedLabel>();

        /// <summary>
        /// List of concept type descriptions
        /// </summary>
        [JsonProperty(PropertyName = "descriptions")]
        public IList<MLocalizedDescription> Descriptions { get; set; } = new List<MLocalizedDescription>();


        /// <summary>
        /// Default constructor
        /// </summary>
        public MThesaurusConceptTypeCreateLogInfo()
        {
            // Both lists start empty; Code starts null.
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="toCopy">Source object to copy</param>
        public MThesaurusConceptTypeCreateLogInfo(MThesaurusConceptTypeCreateLogInfo toCopy)
        {
            // Code is a plain string, so assignment is enough.
            this.Code = toCopy.Code;
            // New lists with shared elements; throws if a source list is null.
            this.Labels = new List<MLocalizedLabel>(toCopy.Labels);
            this.Descriptions = new List<MLocalizedDescription>(toCopy.Descriptions);
            this.State = toCopy.State;
        }

        /// <summary>
        /// Concept type code
        /// </summary>
        [JsonProperty(PropertyName = "code")]
        public string Code { get; set; }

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
