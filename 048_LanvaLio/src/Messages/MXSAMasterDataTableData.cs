/*
 * Abstract base for master data table messages. It holds localized labels and descriptions and an
 * IsInternal flag, and writes the concrete class name under "sdstype". The private setup turns
 * IsInternal on, and the default constructor runs it. Every default-constructed subclass therefore
 * starts internal unless the flag is changed later.
 */
using LanvaLio.Serialization.JsonAttributes;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace LanvaLio.Messages
{
    /// <summary>
    /// MXSAMasterDataTableData
    /// </summary>
    [Serializable]
    [JsonConverter(typeof(JsonSubtypes), "sdstype")]
    public abstract class MXSAMasterDataTableData : IMessage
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
        /// <summary>
        /// isInternal
        /// </summary>
        [JsonProperty(PropertyName = "isInternal")]
        public bool IsInternal { get; set; }

        #endregion

        #region constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public MXSAMasterDataTableData()
        {
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="toCopy"></param>
        public MXSAMasterDataTableData(MXSAMasterDataTableData toCopy)
        {
            this.Labels = new List<MLocalizedLabel>(toCopy.Labels);
            this.Descriptions = new List<MLocalizedDescription>(toCopy.Descriptions);
            // The copy takes the source's flag as it is. The setup that sets true does not run
            // here, so a copy of a non-internal table stays false.
            this.IsInternal = toCopy.IsInternal;
        }

        #endregion

		#region methods

        /// <summary>
        /// Initialisation method
        /// </summary>
        public virtual void Initialize()
        {
            // Calling Initialize on an existing instance sets IsInternal back to true even if it
            // was false. Subclass overrides reach this through base.Initialize().
            this.InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
            // Example: new MXSAMasterDataTableInfo() ends with IsInternal true, because this base
            // constructor runs before the subclass body.
            this.IsInternal = true;
        }

        #endregion
    }
}
