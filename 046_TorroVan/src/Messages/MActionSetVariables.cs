using System;
using System.Collections;
using System.Collections.Generic;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using TorroVan.LowLevel;

namespace TorroVan.Messages
{
    /// <summary>
    /// Generated class corresponding to the message type MActionSetVariables.
    /// </summary>
    [Serializable]
    public class MActionSetVariables
        : MAction
    {
        /// <summary>
        /// Starts empty rather than null, so the copy constructor can copy it without a null check.
        /// </summary>
        [JsonProperty(PropertyName = "assignments")] public IList<MActionAssignment> Assignments = new List<MActionAssignment>(); // IList<MActionAssignment>

        /// <summary>
        /// Default constructor: initialize the message with default values.
        /// </summary>
        public MActionSetVariables()
            : base()
        {
            // No defaults are set beyond the empty list.
            InitializeSpecificFields();
        }

        /// <summary>
        /// Constructor by copying: perform deep copy of toCopy into the new message.
        /// </summary>
        /// <param name="toCopy">The message to copy</param>
        public MActionSetVariables(MActionSetVariables toCopy)
            : base(toCopy)
        {
            // Builds a separate list, so adding or removing assignments on the copy leaves the
            // source list unchanged.
            Assignments = new List<MActionAssignment>(toCopy.Assignments);
        }

        /// <summary>
        /// Fields initializer: set all fields (or prop) to their default values. (API v2)
        /// </summary>
        public override void Initialize()
        {
            // Resets the base fields; this class's own initializer leaves Assignments unchanged.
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
