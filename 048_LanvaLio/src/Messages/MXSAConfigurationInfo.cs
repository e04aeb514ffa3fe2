/*
 * Extends MXSAConfigurationData with a code, a last-update time and binary content info. Default
 * construction runs the base constructor first, so labels and descriptions already exist as empty
 * lists before this class's empty setup. Code and BinaryContentInfo start null.
 */
using LanvaLio.Serialization.JsonAttributes;
using Newtonsoft.Json;
using System;

namespace LanvaLio.Messages
{
    /// <summary>
    /// MXSAConfigurationInfo
    /// </summary>
    [Serializable]
    public class MXSAConfigurationInfo : MXSAConfigurationData
    {
        #region members

        /// <summary>
        /// code
        /// </summary>
        [JsonProperty(PropertyName = "code")]
        public MCode Code { get; set; }
        /// <summary>
        /// lastUpdateDate
        /// </summary>
        [JsonProperty(PropertyName = "lastUpdateDate")]
        public DateTime LastUpdateDate { get; set; }
        /// <summary>
        /// binaryContentInfo
        /// </summary>
        [JsonProperty(PropertyName = "binaryContentInfo")]
        public MBinaryContentInfo BinaryContentInfo { get; set; }

        #endregion

        #region constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public MXSAConfigurationInfo() : base()
        {
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="toCopy"></param>
        public MXSAConfigurationInfo(MXSAConfigurationInfo toCopy) : base(toCopy)
        {
            // Both object fields go through Activator with the value's runtime type, which needs a
            // constructor on that type taking the value.
            this.Code = toCopy.Code != null ? (MCode)Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code) : null;
            // DateTime is a value type, so plain assignment is a full copy.
            this.LastUpdateDate = toCopy.LastUpdateDate;
            this.BinaryContentInfo = toCopy.BinaryContentInfo != null ? (MBinaryContentInfo)Activator.CreateInstance(toCopy.BinaryContentInfo.GetType(), toCopy.BinaryContentInfo) : null;
        }

        #endregion

		#region methods

        /// <summary>
        /// Initialisation method
        /// </summary>
        public override void Initialize()
        {
            // Base setup runs first, matching the constructor chain. Neither level clears Code,
            // LastUpdateDate or BinaryContentInfo.
            base.Initialize();
            this.InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }

        #endregion
    }
}
