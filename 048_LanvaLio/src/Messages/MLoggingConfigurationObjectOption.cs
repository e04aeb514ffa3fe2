namespace LanvaLio.Messages
{
    using System;

    /// <summary>
    /// Flags for logging move, undelete, reserve and unreserve operations. All four start false and
    /// Initialize sets them back to false, so a fresh or reset option never enables these
    /// operations by itself.
    /// </summary>
    [Serializable]
    public class MLoggingConfigurationObjectOption : MLoggingConfigurationBaseOption
    {
        /// <summary>
        /// The default constructor
        /// </summary>
        public MLoggingConfigurationObjectOption()
        {
            // Runs after the base constructor, so the four flags are false for every new instance.
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor. Creates a new MLoggingConfigurationObjectOption exactly like the original one.
        /// </summary>
        /// <param name="toCopy">
        /// The original MLoggingConfigurationObjectOption instance to copy
        /// </param>
        public MLoggingConfigurationObjectOption(MLoggingConfigurationObjectOption toCopy) :
                 base(toCopy)
        {
            // The four flags are plain bools, so copying them by value is a full copy; the base
            // part is already copied by base(toCopy).
            this.LogMove = toCopy.LogMove;
            this.LogUndelete = toCopy.LogUndelete;
            this.LogReserve = toCopy.LogReserve;
            this.LogUnreserve = toCopy.LogUnreserve;
        }

        /// <summary>
        /// Enables logging of a move operation. It needs to be false if LogChanges is false
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "logMove")]
        public bool LogMove { get; set; }

        /// <summary>
        /// Enables logging of an UndoDelete operation. It needs to be false if LogChanges is false
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "logUndelete")]
        public bool LogUndelete { get; set; }
        /// <summary>
        /// Enables logging of a reserve operation. It needs to be false if LogChanges is false
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "logReserve")]
        public bool LogReserve { get; set; }
        /// <summary>
        /// Enables logging of an unreserve operation. It needs to be false if LogChanges is false
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "logUnreserve")]
        public bool LogUnreserve { get; set; }

        /// <summary>
        /// See IMessage.Initialize
        /// </summary>
        public override void Initialize()
        {
            // The base resets first, then these flags, so a reset instance matches a freshly built
            // one.
            base.Initialize();
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Private rather than virtual, so the constructor can call it without running derived code
        /// before that code is ready.
        /// </summary>
        private void InitializeSpecificFields()
        {
            this.LogMove = false;
            this.LogUndelete = false;
            this.LogReserve = false;
            this.LogUnreserve = false;
        }
    }
}
