using Newtonsoft.Json;
using System;

namespace LanvaLio.Messages
{
    /// <summary>
    /// Message WF TASK IDR ANALYZE
    /// </summary>
    [Serializable]
    public class MWFTaskIDRAnalyze : MWFTask
    {
        /// <summary>
        /// Constructeur for serialization actions
        /// </summary>
        public MWFTaskIDRAnalyze() : base()
        {
           InitializeSpecificFields();
        }

        /// <summary>
        /// Constructor to copy an existing object
        /// </summary>
        /// <param name="toCopy">Object to copy.</param>
        public MWFTaskIDRAnalyze(MWFTaskIDRAnalyze toCopy)
            : base(toCopy)
        {
            // The request id is a string and is copied by reference.
            IdrRequestId = toCopy.IdrRequestId;
        }

        /// <summary>
        /// IDR request Id
        /// </summary>
        [JsonProperty(PropertyName = "idrRequestId")]
        public string IdrRequestId { get; set; }

        /// <summary>
        /// From serialization default values are not set, this method needs to be called manually to set the default values
        /// </summary>
        public override void Initialize()
        {
            // The MWFTask defaults run first.
            base.Initialize();
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
    }
}
