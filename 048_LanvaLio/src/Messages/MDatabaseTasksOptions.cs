namespace LanvaLio.Messages
{
    using System;
    using Newtonsoft.Json;

    /// <summary>
    /// Representation of DatabaseTasksOptions message.
    /// </summary>
    [Serializable]
    public class MDatabaseTasksOptions : IMessage
    {
        /// <summary>
        /// Creates a new instance of the <see cref="MDatabaseTasksOptions"/> class.
        /// </summary>
        public MDatabaseTasksOptions()
        {
            // The default is false, the same as the bool default.
            InitializeSpecificFields();
        }

        /// <summary>
        /// Creates a new instance of the <see cref="MDatabaseTasksOptions"/> class as a copy of an existing one.
        /// </summary>
        public MDatabaseTasksOptions(MDatabaseTasksOptions toCopy)
        {
            // A null toCopy throws NullReferenceException.
            HideLogicallyDeletedObjects = toCopy.HideLogicallyDeletedObjects;
        }

        /// <summary>
        /// Gets or sets the HideLogicallyDeletedObjects
        /// </summary>
        [JsonProperty(PropertyName = "hideLogicallyDeletedObjects")]
        public bool HideLogicallyDeletedObjects { get; set; }

        /// <summary>
        /// Initializes the <see cref="MDatabaseTasksOptions"/>.
        /// </summary>
        public virtual void Initialize()
        {
            InitializeSpecificFields();
        }

        /// <summary>
        /// Initializes specific fields of the message to default values.
        /// </summary>
        private void InitializeSpecificFields()
        {
            // Written out even though bool already starts as false, so Initialize resets a changed
            // value.
            HideLogicallyDeletedObjects = false;
        }
    }
}
