using TorroVan.LowLevel;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace TorroVan.Messages
{
    /// <summary>
    /// Class MUserGroupBaseData
    /// </summary>
    [Serializable()]
    public class MUserGroupBaseData : IMessage
    {
        /// <summary>
        /// Creates a new instance of the class <see cref="MUserGroupBaseData" />.
        /// </summary>
        public MUserGroupBaseData()
        {
            // Initialize fields
            InitializeSpecificFields();
        }
        /// <summary>
        /// Creates a new instance of the class <see cref="MUserGroupBaseData" />.
        /// </summary>
        public MUserGroupBaseData(MUserGroupBaseData toCopy)
        {
            // These are shallow list copies, so the two messages have separate lists but share the
            // same label and description items. A null source list throws ArgumentNullException.
            this.Labels = new List<MLocalizedLabel>(toCopy.Labels);
            this.Descriptions = new List<MLocalizedDescription>(toCopy.Descriptions);
        }

        /// <summary>
        /// Initialize any internal field
        /// </summary>
        public virtual void Initialize()
        {
            // Initialize fields
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
        #region Properties
       /// <summary>
        /// The labels property
        /// </summary>
        [JsonProperty(PropertyName = "labels")]
        public IList<MLocalizedLabel> Labels = new List<MLocalizedLabel>();

        /// <summary>
        /// The descriptions property
        /// </summary>
        [JsonProperty(PropertyName = "descriptions")]
        public IList<MLocalizedDescription> Descriptions = new List<MLocalizedDescription>();

        #endregion
    }
}
