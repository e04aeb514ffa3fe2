/*
 * Extends MBaseSummaryInfo with task counters and limit and alert values, all nullable integers
 * serialised under their own JSON keys. Construction and Initialize both zero eight of the ten
 * values, and the copy constructor copies all ten by value after the base copy.
 */
namespace LanvaLio.Messages
{
    using Newtonsoft.Json;

    [System.Serializable]
    public class MTaskSummaryInfo : MBaseSummaryInfo
    {
        public MTaskSummaryInfo()
        {
            InitializeSpecificFields();
        }

        public MTaskSummaryInfo(MTaskSummaryInfo toCopy) : base(toCopy)
        {
            ToDo = toCopy.ToDo;
            WIP = toCopy.WIP;
            Waiting = toCopy.Waiting;
            Rejected = toCopy.Rejected;
            Split = toCopy.Split;
            Finished = toCopy.Finished;
            Limit1 = toCopy.Limit1;
            Limit2 = toCopy.Limit2;
            AlertLevel1 = toCopy.AlertLevel1;
            AlertLevel2 = toCopy.AlertLevel2;
        }

        [JsonProperty(PropertyName = "toDo")]
        public int? ToDo { get; set; }

        /// <summary>
        /// The JSON key is the upper-case WIP, unlike the camelCase keys of the other counters.
        /// </summary>
        [JsonProperty(PropertyName = "WIP")]
        public int? WIP { get; set; }

        [JsonProperty(PropertyName = "waiting")]
        public int? Waiting { get; set; }

        [JsonProperty(PropertyName = "rejected")]
        public int? Rejected { get; set; }

        [JsonProperty(PropertyName = "split")]
        public int? Split { get; set; }

        [JsonProperty(PropertyName = "finished")]
        public int? Finished { get; set; }

        [JsonProperty(PropertyName = "limit1")]
        public int? Limit1 { get; set; }

        [JsonProperty(PropertyName = "limit2")]
        public int? Limit2 { get; set; }

        [JsonProperty(PropertyName = "alertLevel1")]
        public int? AlertLevel1 { get; set; }

        [JsonProperty(PropertyName = "alertLevel2")]
        public int? AlertLevel2 { get; set; }

        /// <summary>
        /// Runs base.Initialize first, then sets the eight counters back to zero.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
            ToDo = 0;
            WIP = 0;
            Waiting = 0;
            Rejected = 0;
            Split = 0;
            Finished = 0;
            Limit1 = 0;
            Limit2 = 0;
        }
    }
}
