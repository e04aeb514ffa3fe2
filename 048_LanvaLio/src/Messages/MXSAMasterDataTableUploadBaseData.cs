/*
 * Holds a nullable file format, a list of MXSAMasterDataTableMapping entries and a query string,
 * serialized as "format", "columnMappings" and "query". Format starts as Csv through the private
 * setup. The copy constructor takes the source's format as it is, even null.
 * MXSAMasterDataTableUploadData derives from this class, and MXSAMasterDataTableUploadConfig holds
 * one as Data.
 */
using LanvaLio.Enums;
using LanvaLio.Serialization.JsonAttributes;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace LanvaLio.Messages
{
    /// <summary>
    /// MXSAMasterDataTableUploadBaseData
    /// </summary>
    [Serializable]
    public class MXSAMasterDataTableUploadBaseData : IMessage
    {
        #region members

        /// <summary>
        /// format
        /// </summary>
        [JsonProperty(PropertyName = "format")]
        public EXSAMasterDataTableFileFormat? Format { get; set; }
        /// <summary>
        /// columnMappings
        /// </summary>
        [JsonProperty(PropertyName = "columnMappings")]
        public IList<MXSAMasterDataTableMapping> ColumnMappings { get; set; } = new List<MXSAMasterDataTableMapping>();
        /// <summary>
        /// query
        /// </summary>
        [JsonProperty(PropertyName = "query")]
        public string Query { get; set; }

        #endregion

        #region constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public MXSAMasterDataTableUploadBaseData()
        {
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="toCopy"></param>
        public MXSAMasterDataTableUploadBaseData(MXSAMasterDataTableUploadBaseData toCopy)
        {
            this.Format = toCopy.Format;
            // A new list over the same mapping objects; editing a mapping through the copy changes
            // it in the source too.
            this.ColumnMappings = new List<MXSAMasterDataTableMapping>(toCopy.ColumnMappings);
            this.Query = toCopy.Query;
        }

        #endregion

		#region methods

        /// <summary>
        /// Initialisation method
        /// </summary>
        public virtual void Initialize()
        {
            // Resets Format to Csv but keeps the current mappings and query.
            this.InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
            // Format is nullable, so this only sets a starting value; a caller or deserialized
            // data may still set it to null afterwards.
            this.Format = EXSAMasterDataTableFileFormat.Csv;
        }

        #endregion
    }
}
