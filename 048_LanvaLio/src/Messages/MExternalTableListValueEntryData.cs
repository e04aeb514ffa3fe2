using System;
using Newtonsoft.Json;

namespace LanvaLio.Messages
{
    /// <summary>
    /// Class MExternalTableListValueEntryData
    /// </summary>
    [Serializable]
    public class MExternalTableListValueEntryData : IMessage
    {
        /// <summary>
        /// One column value of an entry: the column Code and its value, which the JSON names
        /// "label". Both start as null.
        /// </summary>
        public MExternalTableListValueEntryData()
        {
            InitializeSpecificFields();

            //----------------------
            // Custom construction
            //----------------------

            //----------------------
        }

        /// <summary>
        /// Code is rebuilt through its runtime type, and null stays null. Label is an immutable
        /// string.
        /// </summary>
        public MExternalTableListValueEntryData(MExternalTableListValueEntryData toCopy)
        {
            // Copy construct members
            Code = toCopy.Code != null ? (MCode)Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code) : null;
            // Label here holds the column's value, not a display caption.
            Label = toCopy.Label;

            //----------------------
            // Copy construction
            //----------------------

            //----------------------
        }

        #region Properties

        /// <summary>
        /// Column Code
        /// </summary>
        [JsonProperty(PropertyName = "code")]
        public MCode Code { get; set; }

        /// <summary>
        /// Value
        /// </summary>
        [JsonProperty(PropertyName = "label")]
        public string Label { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Used to initialize optional properties
        /// </summary>
        public virtual void Initialize()
        {

            // Re-applies defaults; none are defined.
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
