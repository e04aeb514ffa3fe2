using Newtonsoft.Json;
using System;

namespace LanvaLio.Messages
{
    /// <summary>
    /// Node that sends a document to an IDR server and polls it for the result.
    /// </summary>
    [Serializable]
    public class MWFNodeAnalyzeIDRDocument : MWFNodeUI
    {
        public MWFNodeAnalyzeIDRDocument() : base()
        {
            InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor; only ResultField is a reference to rebuild, and the other four values
        /// copy directly.
        /// </summary>
        public MWFNodeAnalyzeIDRDocument(MWFNodeAnalyzeIDRDocument toCopy) : base(toCopy)
        {
            Application = toCopy.Application;
            PollRate = toCopy.PollRate;
            Idrserver = toCopy.Idrserver;
            Key = toCopy.Key;
            ResultField = toCopy.ResultField == null ? null : (MCode)Activator.CreateInstance(toCopy.ResultField.GetType(), toCopy.ResultField);
        }

        /// <summary>
        /// A GUID string that identifies the IDR application
        /// </summary>
        [JsonProperty(PropertyName = "application")]
        public string Application { get; set; }
        /// <summary>
        /// The rate used to poll the xservice IDRServer service
        /// </summary>
        [JsonProperty(PropertyName = "pollRate")]
        public int PollRate { get; set; }
        /// <summary>
        /// The name of the idr server
        /// </summary>
        [JsonProperty(PropertyName = "idrserver")]
        public string Idrserver { get; set; }
        /// <summary>
        /// A key specifying an IDR batch ID for tracked results
        /// </summary>
        [JsonProperty(PropertyName = "key")]
        public string Key { get; set; }
        /// <summary>
        /// The field where the result is saved
        /// </summary>
        [JsonProperty(PropertyName = "resultField")]
        public MCode ResultField { get; set; }

        public override void Initialize()
        {
            base.Initialize();
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
            // Default poll interval is 30; a smaller value polls the server more often.
            PollRate = 30;    // 30 second poll.
        }
    }
}
