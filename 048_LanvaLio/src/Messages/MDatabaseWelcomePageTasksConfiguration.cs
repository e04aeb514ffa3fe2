namespace LanvaLio.Messages
{
    using System;
    using Newtonsoft.Json;

    /// <summary>
    /// Representation of DatabaseWelcomePageTasksConfiguration message.
    /// </summary>
    [Serializable]
    public class MDatabaseWelcomePageTasksConfiguration : IMessage
    {
        /// <summary>
        /// Creates a new instance of the <see cref="MDatabaseWelcomePageTasksConfiguration"/> class.
        /// </summary>
        public MDatabaseWelcomePageTasksConfiguration()
        {
            // All twelve flags start false.
            InitializeSpecificFields();
        }

        /// <summary>
        /// Creates a new instance of the <see cref="MDatabaseWelcomePageTasksConfiguration"/> class as a copy of an existing one.
        /// </summary>
        public MDatabaseWelcomePageTasksConfiguration(MDatabaseWelcomePageTasksConfiguration toCopy)
        {
            // Copied by value. A null toCopy throws NullReferenceException.
            HideBasketIfNotOperator = toCopy.HideBasketIfNotOperator;
            HideBasketIfNotSupervisor = toCopy.HideBasketIfNotSupervisor;
            HideBasketIfNotCreator = toCopy.HideBasketIfNotCreator;
            // Property and JSON names are spelled "Bakset" in these three entries. Serialized data
            // uses those exact keys, so renaming breaks reading existing JSON.
            HideBaksetToDo = toCopy.HideBaksetToDo;
            HideBaksetSupervised = toCopy.HideBaksetSupervised;
            HideBaksetAsked = toCopy.HideBaksetAsked;
            HideWorkflowIfNotOperator = toCopy.HideWorkflowIfNotOperator;
            HideWorkflowIfNotSupervisor = toCopy.HideWorkflowIfNotSupervisor;
            HideWorkflowIfNotCreator = toCopy.HideWorkflowIfNotCreator;
            HideWorkflowProcess = toCopy.HideWorkflowProcess;
            HideWorkflowSupervised = toCopy.HideWorkflowSupervised;
            HideWorkflowStarted = toCopy.HideWorkflowStarted;
        }

        /// <summary>
        /// Gets or sets the HideBasketIfNotOperator
        /// </summary>
        [JsonProperty(PropertyName = "hideBasketIfNotOperator")]
        public bool HideBasketIfNotOperator { get; set; }

        /// <summary>
        /// Gets or sets the HideBasketIfNotSupervisor
        /// </summary>
        [JsonProperty(PropertyName = "hideBasketIfNotSupervisor")]
        public bool HideBasketIfNotSupervisor { get; set; }

        /// <summary>
        /// Gets or sets the HideBasketIfNotCreator
        /// </summary>
        [JsonProperty(PropertyName = "hideBasketIfNotCreator")]
        public bool HideBasketIfNotCreator { get; set; }

        /// <summary>
        /// Gets or sets the HideBaksetToDo
        /// </summary>
        [JsonProperty(PropertyName = "hideBaksetToDo")]
        public bool HideBaksetToDo { get; set; }

        /// <summary>
        /// Gets or sets the HideBaksetSupervised
        /// </summary>
        [JsonProperty(PropertyName = "hideBaksetSupervised")]
        public bool HideBaksetSupervised { get; set; }

        /// <summary>
        /// Gets or sets the HideBaksetAsked
        /// </summary>
        [JsonProperty(PropertyName = "hideBaksetAsked")]
        public bool HideBaksetAsked { get; set; }

        /// <summary>
        /// Gets or sets the HideWorkflowIfNotOperator
        /// </summary>
        [JsonProperty(PropertyName = "hideWorkflowIfNotOperator")]
        public bool HideWorkflowIfNotOperator { get; set; }

        /// <summary>
        /// Gets or sets the HideWorkflowIfNotSupervisor
        /// </summary>
        [JsonProperty(PropertyName = "hideWorkflowIfNotSupervisor")]
        public bool HideWorkflowIfNotSupervisor { get; set; }

        /// <summary>
        /// Gets or sets the HideWorkflowIfNotCreator
        /// </summary>
        [JsonProperty(PropertyName = "hideWorkflowIfNotCreator")]
        public bool HideWorkflowIfNotCreator { get; set; }

        /// <summary>
        /// Gets or sets the HideWorkflowProcess
        /// </summary>
        [JsonProperty(PropertyName = "hideWorkflowProcess")]
        public bool HideWorkflowProcess { get; set; }

        /// <summary>
        /// Gets or sets the HideWorkflowSupervised
        /// </summary>
        [JsonProperty(PropertyName = "hideWorkflowSupervised")]
        public bool HideWorkflowSupervised { get; set; }

        /// <summary>
        /// Gets or sets the HideWorkflowStarted
        /// </summary>
        [JsonProperty(PropertyName = "hideWorkflowStarted")]
        public bool HideWorkflowStarted { get; set; }

        /// <summary>
        /// Initializes the <see cref="MDatabaseWelcomePageTasksConfiguration"/>.
        /// </summary>
        public virtual void Initialize()
        {
            // Resets all twelve flags to false.
            InitializeSpecificFields();
        }

        /// <summary>
        /// Initializes specific fields of the message to default values.
        /// </summary>
        private void InitializeSpecificFields()
        {
            // Each flag is listed so Initialize restores every one of them after a change.
            HideBasketIfNotOperator = false;
            HideBasketIfNotSupervisor = false;
            HideBasketIfNotCreator = false;
            HideBaksetToDo = false;
            HideBaksetSupervised = false;
            HideBaksetAsked = false;
            HideWorkflowIfNotOperator = false;
            HideWorkflowIfNotSupervisor = false;
            HideWorkflowIfNotCreator = false;
            HideWorkflowProcess = false;
            HideWorkflowSupervised = false;
            HideWorkflowStarted = false;
        }
    }
}
