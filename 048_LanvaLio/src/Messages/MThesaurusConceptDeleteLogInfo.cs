using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace LanvaLio.Messages
{
    /// <summary>
    /// Define log data from a deletion operation of a thesaurus concept
    /// </summary>
    [Serializable]
    public class MThesaurusConceptDeleteLogInfo : IMessage
    {
        /// <summary>
        /// List of concept labels
        /// </summary>
        [JsonProperty(PropertyName = "labels")]
        public IList<MLocalizedDescription> Labels { get; set; } = new List<MLocalizedDescription>();


        /// <summary>
        /// Default constructor
        /// </summary>
        public MThesaurusConceptDeleteLogInfo()
        {
            // Labels starts empty, Code starts null.
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="toCopy">Source object to copy</param>
        public MThesaurusConceptDeleteLogInfo(MThesaurusConceptDeleteLogInfo toCopy)
        {
            // The labels are kept with the code so the deleted concept can still be shown by name.
            this.Code = toCopy.Code;
            // Throws if the source Labels is null; elements are shared with the source.
            this.Labels = new List<MLocalizedDescription>(toCopy.Labels);
        }

        /// <summary>
        /// Concept code
        /// </summary>
        [JsonProperty(PropertyName = "code")]
        public string Code { get; set; }


        /// <summary>
        /// Initialize all fields
        /// </summary>
        public virtual void Initialize()
        {
            // No fields to reset; the deleted code and labels stay.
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
