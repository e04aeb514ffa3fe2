using System;
using TorroVan.LowLevel;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
    [Serializable]
    public partial class MWFTaskVerifyBatch : MWFTaskXService
    {


        /// <summary>
        /// The default constructor of MWFTaskVerifyBatch
        /// </summary>
        public MWFTaskVerifyBatch() {
            // Declares no fields of its own; all of its data comes from MWFTaskXService and
            // MWFTask.
            InitializeSpecificFields();
        }

        /// <summary>
        /// The copy constructor of MWFTaskVerifyBatch
        /// </summary>
        /// <param name="toCopy">The copied MWFTaskVerifyBatch</param>
        public MWFTaskVerifyBatch(MWFTaskVerifyBatch toCopy) : base(toCopy) {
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
