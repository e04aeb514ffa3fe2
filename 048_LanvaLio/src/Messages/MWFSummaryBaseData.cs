using LanvaLio.Enums;
using Newtonsoft.Json;
using System;

namespace LanvaLio.Messages
{
    /// <summary>
    /// Message WF SUMMARY BASE DATA
    /// </summary>
    [Serializable]
    public class MWFSummaryBaseData : MBaseSummaryInfo
    {
        /// <summary>
        /// Constructeur for serialization actions
        /// </summary>
        public MWFSummaryBaseData() : base()
        {
           InitializeSpecificFields();
        }

        /// <summary>
        /// Constructor to copy an existing object
        /// </summary>
        /// <param name="toCopy">Object to copy.</param>
        public MWFSummaryBaseData(MWFSummaryBaseData toCopy)
            : base(toCopy)
        {
            // Type is a non-nullable enum, so an absent JSON value ends up as the enum's zero
            // member.
            Type = toCopy.Type;
        }

        /// <summary>
        /// Type
        /// </summary>
        [JsonProperty(PropertyName = "type")]
        public EWorkflowSummaryType Type { get; set; }

        /// <summary>
        /// From serialization default values are not set, this method needs to be called manually to set the default values
        /// </summary>
        public override void Initialize()
        {
            // This goes through the MBaseSummaryInfo defaults before any defaults of this class.
            base.Initialize();
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
    }
}
