/*
 * Extends the upload base data with a BinaryData value under "binary", created fresh for each
 * default instance. Default construction runs the base setup first, so Format starts as Csv.
 */
using LanvaLio.Serialization.JsonAttributes;
using Newtonsoft.Json;
using System;

namespace LanvaLio.Messages
{
    /// <summary>
    /// MXSAMasterDataTableUploadData
    /// </summary>
    [Serializable]
    public class MXSAMasterDataTableUploadData : MXSAMasterDataTableUploadBaseData
    {
        #region members

        /// <summary>
        /// binary
        /// </summary>
        [JsonProperty(PropertyName = "binary")]
        public TorroVan.Types.BinaryData Binary { get; set; } = new TorroVan.Types.BinaryData();

        #endregion

        #region constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public MXSAMasterDataTableUploadData() : base()
        {
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="toCopy"></param>
        public MXSAMasterDataTableUploadData(MXSAMasterDataTableUploadData toCopy) : base(toCopy)
        {
            // Binary is assigned from the source rather than rebuilt. Format, mappings and query
            // were already handled by the base copy constructor.
            this.Binary = toCopy.Binary;
        }

        #endregion

		#region methods

        /// <summary>
        /// Initialisation method
        /// </summary>
        public override void Initialize()
        {
            // base.Initialize() resets Format to Csv; Binary keeps its current value.
            base.Initialize();
            this.InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }

        #endregion
    }
}
