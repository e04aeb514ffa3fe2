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
        /// Only Code is copied by the copy constructor; the two binaries keep the fresh empty
        /// instances set by their initializers.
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
