using Newtonsoft.Json;
using System;

using LanvaLio.Enums;


namespace LanvaLio.Messages
{
    /// <summary>
    /// MDCObjectLinkInfo message.
    /// </summary>
    
    [Serializable]
    public class MDCObjectLinkInfo : MDCObjectLinkCreateData
    {
        /// <summary>
        /// Create a <see cref="MDCObjectLinkInfo"/> instance.
        /// </summary>
        public MDCObjectLinkInfo()
        {
            // For hand coded stuff, use InitializeSpecificFields
            InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="toCopy">Instance to copy initial state of the <see cref="MDCObjectLinkInfo"/>. May not be <c>null</c>.</param>
        public MDCObjectLinkInfo(MDCObjectLinkInfo toCopy)
            : base(toCopy) // Copy inherited properties
        {
            // Direction is a value copy; the inherited codes were already cloned by the base
            // constructor.
            Direction = toCopy.Direction;
        }

        /// <summary>
        /// Gets or sets the Direction.
        /// </summary>
        [JsonProperty(PropertyName = "direction")]
        public ELinkDirection Direction { get; set; }

        /// <summary>
        /// Initialize all fields of the instance with reasonable values for message to be sent.
        /// </summary>
        public override void Initialize()
        {
            // The base call runs the base InitializeSpecificFields first; this class adds no
            // defaults.
            base.Initialize();
            // For hand coded stuff, use InitializeSpecificFields
            InitializeSpecificFields();
        }

        void InitializeSpecificFields()
        {
        }

    }
}
