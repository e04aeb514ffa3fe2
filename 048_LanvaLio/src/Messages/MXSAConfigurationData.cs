/*
 * Abstract base for configuration messages. It holds localized label and description lists, both
 * starting empty, and writes the concrete class name under "sdstype". MXSAConfigurationInfo,
 * MXSAConfigurationUpdateData and MXSAConfigurationCreateData derive from it, so the sdstype
 * written for each is its own class name.
 */
using LanvaLio.Serialization.JsonAttributes;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace LanvaLio.Messages
{
    /// <summary>
    /// MXSAConfigurationData
    /// </summary>
    [Serializable]
    [JsonConverter(typeof(JsonSubtypes), "sdstype")]
    public abstract class MXSAConfigurationData : IMessage
    {
        #region members

        /// <summary>
        /// sdstype
        /// </summary>
        [JsonProperty(PropertyName = "sdstype")]
        public string SdsType { get { return GetType().Name; } }
        /// <summary>
        /// labels
        /// </summary>
        [JsonProperty(PropertyName = "labels")]
        public IList<MLocalizedLabel> Labels { get; set; } = new List<MLocalizedLabel>();
        /// <summary>
        /// descriptions
        /// </summary>
        [JsonProperty(PropertyName = "descriptions")]
        public IList<MLocalizedDescription> Descriptions { get; set; } = new List<MLocalizedDescription>();

        #endregion

        #region constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public MXSAConfigurationData()
        {
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="toCopy"></param>
        public MXSAConfigurationData(MXSAConfigurationData toCopy)
        {
            // Each list is rebuilt as a new List over the source's entries, so the label and
            // description objects are shared while the lists are not. A null list on the source
            // makes this throw ArgumentNullException.
            this.Labels = new List<MLocalizedLabel>(toCopy.Labels);
            this.Descriptions = new List<MLocalizedDescription>(toCopy.Descriptions);
        }

        #endregion

		#region methods

        /// <summary>
        /// Initialisation method
        /// </summary>
        public virtual void Initialize()
        {
            // Subclass overrides reach this through base.Initialize() before their own setup; it
            // leaves both lists as they are.
            this.InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }

        #endregion
    }
}
