using System;
using Newtonsoft.Json;

namespace LanvaLio.Messages
{
    /// <summary>
    /// Container for a value entered in web forms.
    /// </summary>
    [Serializable]
    public class MFormField : IMessage
    {
        /// <summary>
        /// One value entered in a web form. DeleteOldValue starts as false, so a field by default
        /// updates its value rather than clearing it.
        /// </summary>
        public MFormField()
        {
            // Sets DeleteOldValue to false.
            InitializeSpecificFields();

            //----------------------
            // Custom construction
            //----------------------

            //----------------------
        }

        /// <summary>
        /// Code is rebuilt through its runtime type, and null stays null. Value and the flag copy
        /// by value.
        /// </summary>
        public MFormField(MFormField toCopy)
        {
            // Copy construct members
            Code = toCopy.Code != null ? (MCode)Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code) : null;
            // Per the summary, Value is ignored when DeleteOldValue is true.
            Value = toCopy.Value;
            // Bool flag, copied by value.
            DeleteOldValue = toCopy.DeleteOldValue;

            //----------------------
            // Copy construction
            //----------------------

            //----------------------
        }

        #region Properties

        /// <summary>
        /// Field code
        /// </summary>
        [JsonProperty(PropertyName = "code")]
        public MCode Code { get; set; }

        /// <summary>
        /// Value
        /// </summary>
        [JsonProperty(PropertyName = "value")]
        public string Value { get; set; }

        /// <summary>
        /// If true, the value held by the field is to be deleted.
        /// Overrides the @value property.
        /// </summary>
        [JsonProperty(PropertyName = "deleteOldValue")]
        public bool DeleteOldValue { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Used to initialize optional properties
        /// </summary>
        public virtual void Initialize()
        {

            // Resets DeleteOldValue to false, overwriting a true already set.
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

            DeleteOldValue = false;

            //----------------------
        }

        #endregion
    }
}
