using System;
using TorroVan.LowLevel;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
    [Serializable]
    public partial class MWFTaskSearchData : MWFTaskSearchBaseData
    {

        [JsonProperty(PropertyName = "workflow")]
        public MCode Workflow;


        /// <summary>
        /// The default constructor of MWFTaskSearchData
        /// </summary>
        public MWFTaskSearchData() {
            InitializeSpecificFields();
        }

        /// <summary>
        /// The copy constructor of MWFTaskSearchData
        /// </summary>
        /// <param name="toCopy">The copied MWFTaskSearchData</param>
        public MWFTaskSearchData(MWFTaskSearchData toCopy) : base(toCopy) {
            // A copy of the same runtime type is made so the new object never shares this code
            // instance with the source.
            Workflow = toCopy.Workflow != null ? (MCode)Activator.CreateInstance(toCopy.Workflow.GetType(), toCopy.Workflow) : null;
        }

        /// <summary>
        /// Initializes this object with its default values.
        /// </summary>
        public override void Initialize() {
            // The base is reset before the fields declared here, which keeps the same order as
            // construction.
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
