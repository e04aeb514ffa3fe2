using System;
using TorroVan.LowLevel;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
    [Serializable]
    public partial class MWFTaskXService : MWFTask
    {

        /// <summary>
        /// Inherited by MWFTaskVerifyBatch, which declares no fields of its own.
        /// </summary>
        [JsonProperty(PropertyName = "jobId")]
        public MCode JobId;


        /// <summary>
        /// The default constructor of MWFTaskXService
        /// </summary>
        public MWFTaskXService() {
            InitializeSpecificFields();
        }

        /// <summary>
        /// The copy constructor of MWFTaskXService
        /// </summary>
        /// <param name="toCopy">The copied MWFTaskXService</param>
        public MWFTaskXService(MWFTaskXService toCopy) : base(toCopy) {
            // JobId is cloned by runtime type, and a null JobId stays null.
            JobId = toCopy.JobId != null ? (MCode)Activator.CreateInstance(toCopy.JobId.GetType(), toCopy.JobId) : null;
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
