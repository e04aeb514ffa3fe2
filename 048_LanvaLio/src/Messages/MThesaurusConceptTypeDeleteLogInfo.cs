using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace LanvaLio.Messages
{
    /// <summary>
    /// Define log data from a deletion operation of a thesaurus concept type
    /// </summary>
    [Serializable]
    public class MThesaurusConceptTypeDeleteLogInfo : IMessage
    {
        /// <summary>
        /// List of concept type labels
        /// </summary>
        [JsonProperty(PropertyName = "labels")]
        public IList<MLocalizedLabel> Labels { get; set; } = new List<MLocalizedLabel>();


        /// <summary>
        /// Default constructor
        /// </summary>
        public MThesaurusConceptTypeDeleteLogInfo()
        {
            // Labels starts empty.
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="toCopy">Source object to copy</param>
        public MThesaurusConceptTypeDeleteLogInfo(MThesaurusConceptTypeDeleteLogInfo toCopy)
        {
            // Labels are kept with the code so the removed type can still be shown by name.
            this.Code = toCopy.Code;
            // Throws if the source Labels is null.
            this.Labels = new List<MLocalizedLabel>(toCopy.Labels);
        }

        /// <summary>
        /// Concept type code
        /// </summary>
        [JsonProperty(PropertyName = "code")]
        public string Code { get; set; }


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
