/*
 * Extends the MLoggingDetail log entry with one MValueChangeInfo under the JSON key type.
 */
namespace LanvaLio.Messages
{
    using Newtonsoft.Json;

    [System.Serializable]
    public class MTaskTransferLogInfo : MLoggingDetail
    {
        public MTaskTransferLogInfo()
        {
            InitializeSpecificFields();
        }

        public MTaskTransferLogInfo(MTaskTransferLogInfo toCopy) : base(toCopy)
        {
            // Rebuilds Type through its runtime type's one-argument constructor, so a derived
            // MValueChangeInfo keeps its class in the copy; null stays null.
            Type = toCopy.Type != null ? (MValueChangeInfo)System.Activator.CreateInstance(toCopy.Type.GetType(), toCopy.Type) : null;
        }

        [JsonProperty(PropertyName = "type")]
        public MValueChangeInfo Type { get; set; }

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
