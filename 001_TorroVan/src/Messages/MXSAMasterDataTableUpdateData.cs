using System;
using TorroVan.LowLevel;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
    [Serializable]
    public partial class MXSAMasterDataTableUpdateData : MXSAMasterDataTableData
    {


        /// <summary>
        /// The default constructor of MXSAMasterDataTableUpdateData
        /// </summary>
        public MXSAMasterDataTableUpdateData() {
            // Declares no fields; it is the base of MXSAMasterDataTableCreateData and gets its
            // labels and descriptions from MXSAMasterDataTableData.
            InitializeSpecificFields();
        }

        /// <summary>
        /// The copy constructor of MXSAMasterDataTableUpdateData
        /// </summary>
        /// <param name="toCopy">The copied MXSAMasterDataTableUpdateData</param>
        public MXSAMasterDataTableUpdateData(MXSAMasterDataTableUpdateData toCopy) : base(toCopy) {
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
