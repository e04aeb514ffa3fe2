/*
 * Node data built on MWFNodeUI that adds an xService application code and batch extraction result
 * options; neither gets a default, so both start null.
 */
using Newtonsoft.Json;
using System;

namespace LanvaLio.Messages
{
    [Serializable]
    public class MWFNodeAnalyzeBatch : MWFNodeUI
    {
        public MWFNodeAnalyzeBatch() : base()
        {
            InitializeSpecificFields();
        }

        public MWFNodeAnalyzeBatch(MWFNodeAnalyzeBatch toCopy) : base(toCopy)
        {
            XServiceApplication = toCopy.XServiceApplication == null ? null : (MCode)Activator.CreateInstance(toCopy.XServiceApplication.GetType(), toCopy.XServiceApplication);
            // A null source value stays null; otherwise a constructor of the value's actual
            // runtime type is invoked with the source, so a derived options type stays derived in
            // the copy.
            ResultOptions = toCopy.ResultOptions == null ? null : (MWFBatchExtractionResultOptions)Activator.CreateInstance(toCopy.ResultOptions.GetType(), toCopy.ResultOptions);
        }

        [JsonProperty(PropertyName = "xServiceApplication")]
        public MCode XServiceApplication { get; set; }

        [JsonProperty(PropertyName = "resultOptions")]
        public MWFBatchExtractionResultOptions ResultOptions { get; set; }

        public override void Initialize()
        {
            base.Initialize();
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
    }
}
