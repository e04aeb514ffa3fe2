/*
 * Ties an upload configuration's code to a master data table code and an upload data object,
 * serialized as "code", "tableCode" and "data". All three start null. The copy constructor clones
 * each non-null value through its runtime type instead of sharing it.
 */
using LanvaLio.Serialization.JsonAttributes;
using Newtonsoft.Json;
using System;

namespace LanvaLio.Messages
{
    /// <summary>
    /// MXSAMasterDataTableUploadConfig
    /// </summary>
    [Serializable]
    public class MXSAMasterDataTableUploadConfig : IMessage
    {
        #region members

        /// <summary>
        /// code
        /// </summary>
        [JsonProperty(PropertyName = "code")]
        public MCode Code { get; set; }
        /// <summary>
        /// tableCode
        /// </summary>
        [JsonProperty(PropertyName = "tableCode")]
        public MCode TableCode { get; set; }
        /// <summary>
        /// data
        /// </summary>
        [JsonProperty(PropertyName = "data")]
        public MXSAMasterDataTableUploadBaseData Data { get; set; }

        #endregion

        #region constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public MXSAMasterDataTableUploadConfig()
        {
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="toCopy"></param>
        public MXSAMasterDataTableUploadConfig(MXSAMasterDataTableUploadConfig toCopy)
        {
            // Each code is rebuilt via its runtime type's constructor that takes the source code,
            // so a subclass keeps its type; null stays null.
            this.Code = toCopy.Code != null ? (MCode)Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code) : null;
            this.TableCode = toCopy.TableCode != null ? (MCode)Activator.CreateInstance(toCopy.TableCode.GetType(), toCopy.TableCode) : null;
            // Data is copied through its runtime type. When it is an
            // MXSAMasterDataTableUploadData, Activator picks that class's copy constructor, so the
            // copy also carries Binary. A plain base instance goes through the base copy
            // constructor.
            this.Data = toCopy.Data != null ? (MXSAMasterDataTableUploadBaseData)Activator.CreateInstance(toCopy.Data.GetType(), toCopy.Data) : null;
        }

        #endregion

		#region methods

        /// <summary>
        /// Initialisation method
        /// </summary>
        public virtual void Initialize()
        {
            this.InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }

        #endregion
    }
}
