/*
 * Extends the MLoggingDetail log entry with a list of MCode values under the JSON key subTasks.
 * Copying runs the base copy constructor, then puts the same MCode objects into a new list;
 * Initialize adds nothing beyond base.Initialize.
 */
namespace LanvaLio.Messages
{
    using System.Collections.Generic;
    using Newtonsoft.Json;

    [System.Serializable]
    public class MTaskSplitLogInfo : MLoggingDetail
    {
        [JsonProperty(PropertyName = "subTasks")]
        public IList<MCode> SubTasks { get; set; } = new List<MCode>();

        public MTaskSplitLogInfo()
        {
            InitializeSpecificFields();
        }

        public MTaskSplitLogInfo(MTaskSplitLogInfo toCopy) : base(toCopy)
        {
            SubTasks = new List<MCode>(toCopy.SubTasks);
        }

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
