using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace LanvaLio.Messages
{
    /// <summary>
    /// Define log data from an update operation of a thesaurus concept type
    /// </summary>
    [Serializable]
    public class MThesaurusConceptTypeUpdateLogInfo : IMessage
    {
        /// <summary>
        /// List of concept type labels
        /// </summary>
        [JsonProperty(PropertyName = "labels")]
        public IList<MLocalizedValueChangeInfo> Labels { get; set; } = new List<MLocalizedValueChangeInfo>();

        /// <summary>
        /// List of concept type descriptions
        /// </summary>
        [JsonProperty(PropertyName = "descriptions")]
        public IList<MLocalizedValueChangeInfo> Descriptions { get; set; } = new List<MLocalizedValueChangeInfo>();


        /// <summary>
        /// Default constructor
        /// </summary>
        public MThesaurusConceptTypeUpdateLogInfo()
        {
            // Both change lists start empty; Code and State start null.
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="toCopy">Source object to copy</param>
        public MThesaurusConceptTypeUpdateLogInfo(MThesaurusConceptTypeUpdateLogInfo toCopy)
        {
            // Code is an MCode here, unlike the string in the create and delete records.
            this.Code = toCopy.Code != null ? (MCode)Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code) : default(MCode);
            // Each list holds per-language changes; new lists, shared entries.
            this.Labels = new List<MLocalizedValueChangeInfo>(toCopy.Labels);
            this.Descriptions = new List<MLocalizedValueChangeInfo>(toCopy.Descriptions);
            // A null State means the state was not changed by this update.
            this.State = toCopy.State != null ? (MValueChangeInfo)Activator.CreateInstance(toCopy.State.GetType(), toCopy.State) : default(MValueChangeInfo);
        }

        /// <summary>
        /// Concept type code
        /// </summary>
        [JsonProperty(PropertyName = "code")]
        public MCode Code { get; set; }

        /// <summary>
        /// Concept type state
        /// </summary>
        [JsonProperty(PropertyName = "state")]
        public MValueChangeInfo State { get; set; }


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
