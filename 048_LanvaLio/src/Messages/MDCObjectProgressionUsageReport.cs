using Newtonsoft.Json;
using System;

using LanvaLio.Enums;


namespace LanvaLio.Messages
{
    /// <summary>
    /// MDCObjectProgressionUsageReport message.
    /// </summary>
    
    [Serializable]
    public class MDCObjectProgressionUsageReport : MDCObjectUsageReport
    {
        /// <summary>
        /// Create a <see cref="MDCObjectProgressionUsageReport"/> instance.
        /// </summary>
        public MDCObjectProgressionUsageReport()
        {
            // For hand coded stuff, use InitializeSpecificFields
            InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="toCopy">Instance to copy initial state of the <see cref="MDCObjectProgressionUsageReport"/>. May not be <c>null</c>.</param>
        public MDCObjectProgressionUsageReport(MDCObjectProgressionUsageReport toCopy)
            : base(toCopy) // Copy inherited properties
        {
            // Nullable, so an unset display mode stays null in the copy.
            DisplayMode = toCopy.DisplayMode;
        }

        /// <summary>
        /// Gets or sets the DisplayMode.
        /// </summary>
        [JsonProperty(PropertyName = "displayMode")]
        public EDCObjectProgressionReportDisplayMode? DisplayMode { get; set; }

        /// <summary>
        /// Initialize all fields of the instance with reasonable values for message to be sent.
        /// </summary>
        public override void Initialize()
        {
            // Runs the usage report defaults first.
            base.Initialize();
            // For hand coded stuff, use InitializeSpecificFields
            InitializeSpecificFields();
        }

        /// <summary>
        /// Empty, so DisplayMode is not reset.
        /// </summary>
        void InitializeSpecificFields()
        {
        }

    }
}
