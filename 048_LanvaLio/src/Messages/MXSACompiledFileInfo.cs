/*
 * Describes one compiled file through a path string, a last-update DateTime and an
 * MBinaryContentInfo, serialized as "path", "lastUpdateDate" and "binaryContentInfo". A default
 * instance has a null path, null content info and DateTime's default value, since the private
 * setup sets nothing.
 */
using LanvaLio.Serialization.JsonAttributes;
using Newtonsoft.Json;
using System;

namespace LanvaLio.Messages
{
    /// <summary>
    /// MXSACompiledFileInfo
    /// </summary>
    [Serializable]
    public class MXSACompiledFileInfo : IMessage
    {
        #region members

        /// <summary>
        /// path
        /// </summary>
        [JsonProperty(PropertyName = "path")]
        public string Path { get; set; }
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
        public MXSACompiledFileInfo()
        {
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="toCopy"></param>
        public MXSACompiledFileInfo(MXSACompiledFileInfo toCopy)
        {
            // The string and the DateTime need no cloning: a string cannot be changed in place and
            // DateTime is a value type.
            this.Path = toCopy.Path;
            this.LastUpdateDate = toCopy.LastUpdateDate;
            // The content info is rebuilt from its runtime type, so a subclass instance is copied
            // as that subclass; null stays null.
            this.BinaryContentInfo = toCopy.BinaryContentInfo != null ? (MBinaryContentInfo)Activator.CreateInstance(toCopy.BinaryContentInfo.GetType(), toCopy.BinaryContentInfo) : null;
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
