using Newtonsoft.Json;
using System;

namespace LanvaLio.Messages
{
    /// <summary>
    /// Message WF TASK SCRIPTING OPTIONS
    /// </summary>
    [Serializable]
    public class MWFTaskScriptingOptions : IMessage
    {
        /// <summary>
        /// Constructeur for serialization actions
        /// </summary>
        public MWFTaskScriptingOptions() : base()
        {
           InitializeSpecificFields();
        }

        /// <summary>
        /// Constructor to copy an existing object
        /// </summary>
        /// <param name="toCopy">Object to copy.</param>
        public MWFTaskScriptingOptions(MWFTaskScriptingOptions toCopy)
        {
            // The copy takes all ten hook flags one by one, so a new flag must be added here as
            // well as in InitializeSpecificFields.
            RelativeScriptPath = toCopy.RelativeScriptPath;
            BeforeCreate = toCopy.BeforeCreate;
            AfterCreate = toCopy.AfterCreate;
            BeforeReserve = toCopy.BeforeReserve;
            AfterReserve = toCopy.AfterReserve;
            BeforeUnreserve = toCopy.BeforeUnreserve;
            AfterUnreserve = toCopy.AfterUnreserve;
            BeforeReassign = toCopy.BeforeReassign;
            AfterReassign = toCopy.AfterReassign;
            BeforeFinish = toCopy.BeforeFinish;
            AfterFinish = toCopy.AfterFinish;
        }

        /// <summary>
        /// Relative script path
        /// </summary>
        [JsonProperty(PropertyName = "relativeScriptPath")]
        public string RelativeScriptPath { get; set; }

        /// <summary>
        /// Before create new script
        /// </summary>
        [JsonProperty(PropertyName = "beforeCreate")]
        public bool BeforeCreate { get; set; }

        /// <summary>
        /// After create new script
        /// </summary>
        [JsonProperty(PropertyName = "afterCreate")]
        public bool AfterCreate { get; set; }

        /// <summary>
        /// Before reserve new script
        /// </summary>
        [JsonProperty(PropertyName = "beforeReserve")]
        public bool BeforeReserve { get; set; }

        /// <summary>
        /// After reserve new script
        /// </summary>
        [JsonProperty(PropertyName = "afterReserve")]
        public bool AfterReserve { get; set; }

        /// <summary>
        /// Before unreserve new script
        /// </summary>
        [JsonProperty(PropertyName = "beforeUnreserve")]
        public bool BeforeUnreserve { get; set; }

        /// <summary>
        /// After unreserve new script
        /// </summary>
        [JsonProperty(PropertyName = "afterUnreserve")]
        public bool AfterUnreserve { get; set; }

        /// <summary>
        /// Before reassign new script
        /// </summary>
        [JsonProperty(PropertyName = "beforeReassign")]
        public bool BeforeReassign { get; set; }

        /// <summary>
        /// After reassign new script
        /// </summary>
        [JsonProperty(PropertyName = "afterReassign")]
        public bool AfterReassign { get; set; }

        /// <summary>
        /// Before finish new script
        /// </summary>
        [JsonProperty(PropertyName = "beforeFinish")]
        public bool BeforeFinish { get; set; }

        /// <summary>
        /// After finish new script
        /// </summary>
        [JsonProperty(PropertyName = "afterFinish")]
        public bool AfterFinish { get; set; }

        /// <summary>
        /// From serialization default values are not set, this method needs to be called manually to set the default values
        /// </summary>
        public virtual void Initialize()
        {
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
            // All hooks are off by default, so no script runs around any task action until it is
            // enabled. This matches the bool default value, but Initialize also resets flags that
            // were already set.
            BeforeCreate = false;
            AfterCreate = false;
            BeforeReserve = false;
            AfterReserve = false;
            BeforeUnreserve = false;
            AfterUnreserve = false;
            BeforeReassign = false;
            AfterReassign = false;
            BeforeFinish = false;
            AfterFinish = false;
        }
    }
}
