using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using TorroVan.LowLevel;

namespace TorroVan.Messages
{
    /// <summary>
    /// Generated class corresponding to the message type MActionRouting.
    /// </summary>
    [Serializable]
    public class MActionRouting
        : MAction
    {
        /// <summary>
        /// Null until it is set; the copy constructor keeps null as null.
        /// </summary>
        [JsonProperty(PropertyName = "elseStatement")] public MActionRoutingElseCondition ElseStatement; // MActionRoutingElseCondition
        /// <summary>
        /// Starts as an empty list, not null, so callers can add to it without checking.
        /// </summary>
        [JsonProperty(PropertyName = "conditions")] public IList<MActionRoutingCondition> Conditions = new List<MActionRoutingCondition>(); // IList<MActionRoutingCondition>

        /// <summary>
        /// Default constructor: initialize the message with default values.
        /// </summary>
        public MActionRouting()
            : base()
        {
            // This class has no fields with specific defaults; the call keeps the same pattern as
            // the other messages.
            InitializeSpecificFields();
        }

        /// <summary>
        /// Constructor by copying: perform deep copy of toCopy into the new message.
        /// </summary>
        /// <param name="toCopy">The message to copy</param>
        public MActionRouting(MActionRouting toCopy)
            : base(toCopy)
        {
            // Builds a separate list of copied conditions, each by its runtime type, so editing,
            // adding or removing conditions on the copy leaves the source unchanged.
            Conditions = toCopy.Conditions.Select(c => (MActionRoutingCondition)Activator.CreateInstance(c.GetType(), c)).ToList();
            // Copied by its runtime type; the type must have a constructor that accepts this
            // value.
            ElseStatement = toCopy.ElseStatement != null ? (MActionRoutingElseCondition)Activator.CreateInstance(toCopy.ElseStatement.GetType(), new object[] { toCopy.ElseStatement }) : null;
        }

        /// <summary>
        /// Fields initializer: set all fields (or prop) to their default values. (API v2)
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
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
