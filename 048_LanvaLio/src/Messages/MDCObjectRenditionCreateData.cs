using Newtonsoft.Json;
using System;

using LanvaLio.Enums;


namespace LanvaLio.Messages
{
    /// <summary>
    /// MDCObjectRenditionCreateData message.
    /// </summary>
    
    [Serializable]
    public class MDCObjectRenditionCreateData : MDCObjectRenditionUpdateData
    {
        /// <summary>
        /// Create a <see cref="MDCObjectRenditionCreateData"/> instance.
        /// </summary>
        public MDCObjectRenditionCreateData()
        {
            // For hand coded stuff, use InitializeSpecificFields
            InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="toCopy">Instance to copy initial state of the <see cref="MDCObjectRenditionCreateData"/>. May not be <c>null</c>.</param>
        public MDCObjectRenditionCreateData(MDCObjectRenditionCreateData toCopy)
            : base(toCopy) // Copy inherited properties
        {
            // PageCount and Data were already copied by the base constructor; Version is cloned.
            Version = toCopy.Version == null ? null : (MCode)Activator.CreateInstance(toCopy.Version.GetType(), toCopy.Version);
            Type = toCopy.Type;
            // A nullable int, so null is kept.
            PageNumber = toCopy.PageNumber;
        }

        /// <summary>
        /// Gets or sets the Version.
        /// </summary>
        [JsonProperty(PropertyName = "version")]
        public MCode Version { get; set; }

        /// <summary>
        /// Gets or sets the Type.
        /// </summary>
        [JsonProperty(PropertyName = "type")]
        public EDCObjectRenditionType Type { get; set; }

        /// <summary>
        /// Gets or sets the PageNumber.
        /// </summary>
        [JsonProperty(PropertyName = "pageNumber")]
        public int? PageNumber { get; set; }

        /// <summary>
        /// Initialize all fields of the instance with reasonable values for message to be sent.
        /// </summary>
        public override void Initialize()
        {
            // Runs the update data initializer first.
            base.Initialize();
            // For hand coded stuff, use InitializeSpecificFields
            InitializeSpecificFields();
        }

        /// <summary>
        /// Empty, so Version, Type and PageNumber are unchanged after Initialize.
        /// </summary>
        void InitializeSpecificFields()
        {
        }

    }
}
