/*
 * Pairs one source column name with one destination column name, both plain strings that start
 * null. Lists of these appear in the upload base data.
 */
using LanvaLio.Serialization.JsonAttributes;
using Newtonsoft.Json;
using System;

namespace LanvaLio.Messages
{
    /// <summary>
    /// MXSAMasterDataTableMapping
    /// </summary>
    [Serializable]
    public class MXSAMasterDataTableMapping : IMessage
    {
        #region members

        /// <summary>
        /// sourceColumn
        /// </summary>
        [JsonProperty(PropertyName = "sourceColumn")]
        public string SourceColumn { get; set; }
        /// <summary>
        /// destinationColumn
        /// </summary>
        [JsonProperty(PropertyName = "destinationColumn")]
        public string DestinationColumn { get; set; }

        #endregion

        #region constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public MXSAMasterDataTableMapping()
        {
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="toCopy"></param>
        public MXSAMasterDataTableMapping(MXSAMasterDataTableMapping toCopy)
        {
            // Both columns are strings and are assigned directly. The class applies no checks, so
            // an empty, null or duplicate pairing is copied as is.
            this.SourceColumn = toCopy.SourceColumn;
            this.DestinationColumn = toCopy.DestinationColumn;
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
