/*
 * Extends MXSAMasterDataTableData with a code, an MState, a last-update time and binary content
 * info. IsInternal starts true because of the base constructor; this class's own setup is empty.
 */
using LanvaLio.Serialization.JsonAttributes;
using Newtonsoft.Json;
using System;

namespace LanvaLio.Messages
{
    /// <summary>
    /// MXSAMasterDataTableInfo
    /// </summary>
    [Serializable]
    public class MXSAMasterDataTableInfo : MXSAMasterDataTableData
    {
        #region members

        /// <summary>
        /// code
        /// </summary>
        [JsonProperty(PropertyName = "code")]
        public MCode Code { get; set; }
        /// <summary>
        /// state
        /// </summary>
        [JsonProperty(PropertyName = "state")]
        public MState State { get; set; }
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
        public MXSAMasterDataTableInfo() : base()
        {
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="toCopy"></param>
        public MXSAMasterDataTableInfo(MXSAMasterDataTableInfo toCopy) : base(toCopy)
        {
            // Code, State and BinaryContentInfo are each recreated through their runtime type's
            // constructor that takes the source value, so subtypes survive. Each of those types
            // needs such a constructor or the copy throws. Nulls stay null.
            this.Code = toCopy.Code != null ? (MCode)Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code) : null;
            this.State = toCopy.State != null ? (MState)Activator.CreateInstance(toCopy.State.GetType(), toCopy.State) : null;
            // DateTime is a value type, so plain assignment copies it.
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
            // base.Initialize() resets IsInternal to true. This class's own setup leaves Code,
            // State, LastUpdateDate and BinaryContentInfo untouched.
            base.Initialize();
            this.InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }

        #endregion
    }
}
