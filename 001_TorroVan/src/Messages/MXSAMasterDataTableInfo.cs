using System;
using TorroVan.LowLevel;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
    [Serializable]
    public partial class MXSAMasterDataTableInfo : MXSAMasterDataTableData
    {

        [JsonProperty(PropertyName = "code")]
        public MCode Code;
        [JsonProperty(PropertyName = "state")]
        public MState State;
        /// <summary>
        /// A non-nullable DateTime, so it defaults to DateTime.MinValue when not set; CompiledDate
        /// is nullable by contrast.
        /// </summary>
        [JsonProperty(PropertyName = "originalDate")]
        public DateTime OriginalDate;
        [JsonProperty(PropertyName = "originalContentInfo")]
        public MBinaryContentInfo OriginalContentInfo;
        [JsonProperty(PropertyName = "compiledDate")]
        public DateTime? CompiledDate;
        [JsonProperty(PropertyName = "compiledContentInfo")]
        public MBinaryContentInfo CompiledContentInfo;


        /// <summary>
        /// The default constructor of MXSAMasterDataTableInfo
        /// </summary>
        public MXSAMasterDataTableInfo() {
            InitializeSpecificFields();
        }

        /// <summary>
        /// The copy constructor of MXSAMasterDataTableInfo
        /// </summary>
        /// <param name="toCopy">The copied MXSAMasterDataTableInfo</param>
        public MXSAMasterDataTableInfo(MXSAMasterDataTableInfo toCopy) : base(toCopy) {
            // Reference fields are cloned by runtime type, and each null field stays null.
            Code = toCopy.Code != null ? (MCode)Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code) : null;
            State = toCopy.State != null ? (MState)Activator.CreateInstance(toCopy.State.GetType(), toCopy.State) : null;
            // Date fields are value types, so plain assignment copies them.
            OriginalDate = toCopy.OriginalDate;
            OriginalContentInfo = toCopy.OriginalContentInfo != null ? (MBinaryContentInfo)Activator.CreateInstance(toCopy.OriginalContentInfo.GetType(), toCopy.OriginalContentInfo) : null;
            CompiledDate = toCopy.CompiledDate;
            CompiledContentInfo = toCopy.CompiledContentInfo != null ? (MBinaryContentInfo)Activator.CreateInstance(toCopy.CompiledContentInfo.GetType(), toCopy.CompiledContentInfo) : null;
        }

        /// <summary>
        /// Initializes this object with its default values.
        /// </summary>
        public override void Initialize() {
            base.Initialize();
            InitializeSpecificFields();
        }

        /// <summary>
        /// Initializes the attributes that are specific to this class and not inherited.
        /// </summary>
        private void InitializeSpecificFields() {
        }

    }

}
