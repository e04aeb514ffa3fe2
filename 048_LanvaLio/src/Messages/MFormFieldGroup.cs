using System;
using Newtonsoft.Json;

namespace LanvaLio.Messages
{
    /// <summary>
    /// Current set of values for a particular Form Field Group.
    /// </summary>
    [Serializable]
    public class MFormFieldGroup : IMessage
    {
        /// <summary>
        /// Identifies a form field group by Code only. Code starts as null.
        /// </summary>
        public MFormFieldGroup()
        {
            // Runs the empty initializer; Code stays null.
            InitializeSpecificFields();

            //----------------------
            // Custom construction
            //----------------------

            //----------------------
        }

        /// <summary>
        /// Code is rebuilt through its runtime type's copy constructor. Null stays null.
        /// </summary>
        public MFormFieldGroup(MFormFieldGroup toCopy)
        {
            // Copy construct members
            Code = toCopy.Code != null ? (MCode)Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code) : null;

            //----------------------
            // Copy construction
            //----------------------

            //----------------------
        }

        #region Properties

        /// <summary>
        /// Unique identifier to refer to the group when entering data.
        /// </summary>
        [JsonProperty(PropertyName = "code")]
        public MCode Code { get; set; }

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
