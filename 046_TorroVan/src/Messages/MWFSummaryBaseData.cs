/*
 * Adds a summary type string to MBaseSummaryInfo, with the codes gathered in ALL_TYPE, and is the
 * base of MWFSummaryInfo. Type gets no default, so it stays null until set. The copy constructor
 * lets the base copy first, then copies Type.
 */
using Newtonsoft.Json;
using System;

/// summary info type
namespace TorroVan.Messages
{
    [Serializable]
    public class MWFSummaryBaseData : MBaseSummaryInfo
    {
        // A type can be expressed via any of the variable below:

        public static readonly string TYPE_ALL = "ALL";

        public static readonly string TYPE_PROFILE = "PROFILE";

        public static readonly string TYPE_WORKFLOW = "WORKFLOW";

        public static readonly string TYPE_TASK = "TASK";

        public static readonly string TYPE_TASKSTATUS = "TASKSTATUS";

        /// <summary>
        /// ALL_TYPE holds five codes, TYPE_ALL among them. Nothing in this class checks Type
        /// against it.
        /// </summary>
        public static readonly string[] ALL_TYPE = { TYPE_ALL, TYPE_PROFILE, TYPE_WORKFLOW, TYPE_TASK, TYPE_TASKSTATUS };

        [JsonProperty(PropertyName = "type")]
        public string Type;

        public MWFSummaryBaseData()
        {
            InitializeSpecificFields();
        }

        public MWFSummaryBaseData(MWFSummaryBaseData toCopy) : base(toCopy)
        {
            Type = toCopy.Type;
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
