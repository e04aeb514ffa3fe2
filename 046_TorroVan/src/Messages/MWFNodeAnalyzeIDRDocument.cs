using System;
using Newtonsoft.Json;

namespace TorroVan.Messages {

    [Serializable]
    public class MWFNodeAnalyzeIDRDocument : MWFNodeUI {
        /// <summary>
        /// Settings for a node that sends a document for analysis and polls for the result, which
        /// is stored in ResultField.
        /// </summary>
        [JsonProperty(PropertyName = "application")]
        public string Application;

        [JsonProperty(PropertyName = "pollRate")]
        public int PollRate;

        [JsonProperty(PropertyName = "idrserver")]
        public string Idrserver;

        [JsonProperty(PropertyName = "key")]
        public string Key;

        [JsonProperty(PropertyName = "resultField")]
        public MCode ResultField;


        /// <summary>
        ///   <para>Creates a new instance of type 'WFNodeAnalyzeIDRDocument'.</para>
        /// </summary>
        public MWFNodeAnalyzeIDRDocument() {
            InitializeSpecificFields();
        }


        /// <summary>
        ///   <para>Creates a new instance of type 'WFNodeAnalyzeIDRDocument', initializing its fields with default values:</para>
        ///   <list type="bullet">
        ///     <item><term>PollRate</term><description>30</description></item>
        ///   </list>
        ///   <para>Field 'Application' must be initialized separately.</para>
        ///   <para>Field 'Idrserver' must be initialized separately.</para>
        ///   <para>Field 'Key' must be initialized separately.</para>
        ///   <para>Field 'ResultField' must be initialized separately.</para>
        /// </summary>
        public MWFNodeAnalyzeIDRDocument(MWFNodeAnalyzeIDRDocument toCopy) : base(toCopy) {
            this.Application = toCopy.Application;
            // PollRate is an int; it defaults to 30 when built without a source and is copied as
            // is here.
            this.PollRate = toCopy.PollRate;
            this.Idrserver = toCopy.Idrserver;
            this.Key = toCopy.Key;
            this.ResultField = toCopy.ResultField != null ? (MCode) Activator.CreateInstance(toCopy.ResultField.GetType(), new object[] { toCopy.ResultField }) : null;
        }

            
        public override void Initialize() {
            // Initialize parent's fields
            base.Initialize();

            // Initialize this instance's fields
            InitializeSpecificFields();
        }


        /// <summary>
        /// Runs after the node defaults, so Initialize also resets PollRate to 30.
        /// </summary>
        private void InitializeSpecificFields() {
            this.PollRate = 30;
        }

    }
}
