using Newtonsoft.Json;
using System;

using LanvaLio.Enums;


namespace LanvaLio.Messages
{
    /// <summary>
    /// MDCObjectPathCreateData message.
    /// </summary>
    
    [Serializable]
    public class MDCObjectPathCreateData : MDCObjectPath
    {
        /// <summary>
        /// Create a <see cref="MDCObjectPathCreateData"/> instance.
        /// </summary>
        public MDCObjectPathCreateData()
        {
            // For hand coded stuff, use InitializeSpecificFields
            InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="toCopy">Instance to copy initial state of the <see cref="MDCObjectPathCreateData"/>. May not be <c>null</c>.</param>
        public MDCObjectPathCreateData(MDCObjectPathCreateData toCopy)
            : base(toCopy) // Copy inherited properties
        {
            // Elements and Reference were already copied by the base constructor.
            ObjectType = toCopy.ObjectType == null ? null : (MCode)Activator.CreateInstance(toCopy.ObjectType.GetType(), toCopy.ObjectType);
        }

        /// <summary>
        /// Gets or sets the ObjectType.
        /// </summary>
        [JsonProperty(PropertyName = "objectType")]
        public MCode ObjectType { get; set; }

        /// <summary>
        /// Initialize all fields of the instance with reasonable values for message to be sent.
        /// </summary>
        public override void Initialize()
        {
            // Runs the path initializer first.
            base.Initialize();
            // For hand coded stuff, use InitializeSpecificFields
            InitializeSpecificFields();
        }

        /// <summary>
        /// Empty, so ObjectType is not reset.
        /// </summary>
        void InitializeSpecificFields()
        {
        }

    }
}
