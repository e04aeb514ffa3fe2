using Newtonsoft.Json;
using System;

namespace LanvaLio.Messages
{
    /// <summary>
    /// One entry of an external table: a Code, which is unique according to its summary, a Label,
    /// which need not be unique, and a Description.
    /// </summary>
    [Serializable]
    public class MExternalTableListEntryData : IMessage
    {
        /// <summary>
        /// All members start as null; no defaults are set.
        /// </summary>
        public MExternalTableListEntryData()
        {
            InitializeSpecificFields();

            //----------------------
            // Custom construction
            //----------------------

            //----------------------
        }

        /// <summary>
        /// Only Code needs a rebuild. Label and Description are immutable strings.
        /// </summary>
        public MExternalTableListEntryData(MExternalTableListEntryData toCopy)
        {
            // Copy construct members
            Code = toCopy.Code != null ? (MCode)Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code) : null;
            // Shared string reference, equivalent to a copy.
            Label = toCopy.Label;
            // Shared string reference, equivalent to a copy.
            Description = toCopy.Description;

            //----------------------
            // Copy construction
            //----------------------

            //----------------------
        }

        #region Properties

        /// <summary>
        /// Code (unique) of the entry
        /// </summary>
        [JsonProperty(PropertyName = "code")]
        public MCode Code { get; set; }

        /// <summary>
        /// Label (non-unique) of the entry
        /// </summary>
        [JsonProperty(PropertyName = "label")]
        public string Label { get; set; }

        /// <summary>
        /// Description of the entry
        /// </summary>
        [JsonProperty(PropertyName = "description")]
        public string Description { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Used to initialize optional properties
        /// </summary>
        public virtual void Initialize()
        {

            // Re-applies defaults; none are defined, so values are unchanged.
            InitializeSpecificFields();

            //----------------------
            // Custom Initialization
            //----------------------


            //----------------------
        }

        /// <summary>
        /// Initializes class specific fields
        /// <remarks>
        /// Use this method to initialize a Mandatory property with a default value.
        /// It will be called during construction or at deserialization time.
        /// </remarks>
        /// </summary>
        private void InitializeSpecificFields()
        {
            //----------------------
            // Field Initialization
            //----------------------

            // Each mandatory property shall be initialized to a valid default value too.


            //----------------------
        }

        #endregion
    }
}
