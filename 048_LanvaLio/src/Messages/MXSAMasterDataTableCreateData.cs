using LanvaLio.Enums;
using LanvaLio.Serialization.JsonAttributes;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace LanvaLio.Messages
{
    /// <summary>
    /// MXSAMasterDataTableCreateData
    /// </summary>
    [Serializable]
    public class MXSAMasterDataTableCreateData : MXSAMasterDataTableUpdateData
    {
        #region members

        /// <summary>
        /// code
        /// </summary>
        [JsonProperty(PropertyName = "code")]
        public MCode Code { get; set; }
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
        /// binary
        /// </summary>
        [JsonProperty(PropertyName = "binary")]
        public TorroVan.Types.BinaryData Binary { get; set; } = new TorroVan.Types.BinaryData();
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
        public MXSAMasterDataTableCreateData() : base()
        {
            // Base constructors run first, so IsInternal is true before Format is set to Csv here.
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="toCopy"></param>
        public MXSAMasterDataTableCreateData(MXSAMasterDataTableCreateData toCopy) : base(toCopy)
        {
            // Uses the runtime type so a subclass of MCode keeps its subtype. Binary is shared
            // with the source, so the copy carries the same BinaryData.
            this.Code = toCopy.Code != null ? (MCode)Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code) : null;
            this.Binary = toCopy.Binary;
            // A nullable enum, so it is copied by value and null is kept as null.
            this.Format = toCopy.Format;
            // A new list holding the same mapping objects, so the mapping entries are shared with
            // the source.
            this.ColumnMappings = new List<MXSAMasterDataTableMapping>(toCopy.ColumnMappings);
            this.Query = toCopy.Query;
        }

        #endregion

		#region methods

        /// <summary>
        /// Initialisation method
        /// </summary>
        public override void Initialize()
        {
            // Base setup runs first and sets IsInternal to true; then Format returns to Csv.
            base.Initialize();
            this.InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
            // Csv is the default, but Format is nullable, so JSON or a caller may still set it to
            // null.
            this.Format = EXSAMasterDataTableFileFormat.Csv;
        }

        #endregion
    }
}
