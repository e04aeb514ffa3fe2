using System;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using TorroVan.LowLevel;

namespace TorroVan.Messages
{
    /// <summary>
    /// Generated class corresponding to the message type MActionRoutingElseCondition.
    /// </summary>
    [Serializable]
    public class MActionRoutingElseCondition
        : IMessage
    {
        /// <summary>
        /// Names the arc followed when no condition in MActionRouting matches.
        /// </summary>
        [JsonProperty(PropertyName = "arcName")] public string ArcName; // string

        /// <summary>
        /// Default constructor: initialize the message with default values.
        /// </summary>
        public MActionRoutingElseCondition()
            : base()
        {
            // ArcName has no default and starts as null.
            InitializeSpecificFields();
        }

        /// <summary>
        /// Constructor by copying: perform deep copy of toCopy into the new message.
        /// </summary>
        /// <param name="toCopy">The message to copy</param>
        public MActionRoutingElseCondition(MActionRoutingElseCondition toCopy)
            : base()
        {
            // A single string assignment is a full copy, since strings are immutable.
            ArcName = toCopy.ArcName;
        }

        /// <summary>
        /// Fields initializer: set all fields (or prop) to their default values. (API v2)
        /// </summary>
        public virtual void Initialize()
        {
            // Virtual, so subclasses can add their own defaults on top.
            InitializeSpecificFields();
        }

        /// <summary>
        /// Specific fields initializer: set the fields to their default values. (API v2)
        /// </summary>
        private void InitializeSpecificFields()
        {
        }
    }
}
