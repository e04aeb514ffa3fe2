using System;
using TorroVan.LowLevel;
using TorroVan.Types;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
    [Serializable]
    public partial class MXSAMasterDataTableCreateData : MXSAMasterDataTableUpdateData
    {

        /// <summary>
        /// The copy constructor copies Code and takes over the source's two binaries.
        /// </summary>
        [JsonProperty(PropertyName = "code")]
        public MCode Code;
        /// <summary>
        /// Starts as an empty BinaryData instance, never null.
        /// </summary>
        [JsonProperty(PropertyName = "originalBinary")]
        public BinaryData OriginalBinary = new BinaryData();
        [JsonProperty(PropertyName = "compiledBinary")]
        public BinaryData CompiledBinary = new BinaryData();


        /// <summary>
        /// The default constructor of MXSAMasterDataTableCreateData
        /// </summary>
        public MXSAMasterDataTableCreateData() {
            // Base constructors run before this one, so the labels and descriptions lists already
            // exist here.
            InitializeSpecificFields();
        }

        /// <summary>
        /// The copy constructor of MXSAMasterDataTableCreateData
        /// </summary>
        /// <param name="toCopy">The copied MXSAMasterDataTableCreateData</param>
        public MXSAMasterDataTableCreateData(MXSAMasterDataTableCreateData toCopy) : base(toCopy) {
            Code = toCopy.Code != null ? (MCode)Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code) : null;
            OriginalBinary = toCopy.OriginalBinary;
            CompiledBinary = toCopy.CompiledBinary;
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
