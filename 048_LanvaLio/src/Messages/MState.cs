using System;
using Newtonsoft.Json;

namespace LanvaLio.Messages
{
    /// <summary> Object consisting of a state code representation</summary>
    [Serializable]
    public class MState : IMessage
    {
        #region Constructors

        /// <summary> Default constructor </summary>
        public MState()
        {
            // Value stays null until it is set.
            InitializeSpecificFields();
        }

        /// <summary> Copy constructor </summary>
        public MState(MState toCopy)
        {
            // The copy constructor that the other messages reach through Activator.CreateInstance
            // for MState fields.
            Value = toCopy.Value;
        }
        /// <summary> Initialization constructor </summary>
        public MState(String value)
        {
            // This constructor does not call InitializeSpecificFields.
            Value = value;
        }

        #endregion
        
        #region Public Properties

        /// <summary> Value </summary>
        [JsonProperty(PropertyName = "value")]
        public String Value { get; set; }

        #endregion

        #region Base Overrides

        /// <inheritdoc />
        public virtual void Initialize()
        {
            // Value is not cleared by Initialize.
            InitializeSpecificFields();

        }

        #endregion

        #region Private Functions

        /// <summary>
        /// Nothing to set at this level.
        /// </summary>
        private void InitializeSpecificFields()
        {
        }
        #endregion
    }
}
