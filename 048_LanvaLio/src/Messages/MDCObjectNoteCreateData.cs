using System;
using Newtonsoft.Json;

using LanvaLio.Enums;


namespace LanvaLio.Messages
{
    /// <summary>
    /// MDCObjectNoteCreateData message.
    /// </summary>
    
    [Serializable]
    public class MDCObjectNoteCreateData : MDCObjectNoteUpdateData
    {
        /// <summary>
        /// Create a <see cref="MDCObjectNoteCreateData"/> instance.
        /// </summary>
        public MDCObjectNoteCreateData()
        {
            // For hand coded stuff, use InitializeSpecificFields
            InitializeSpecificFields();
        }
        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="toCopy">Instance to copy initial state of the <see cref="MDCObjectNoteCreateData"/>. May not be <c>null</c>.</param>
        public MDCObjectNoteCreateData(MDCObjectNoteCreateData toCopy)
            : base(toCopy) // Copy inherited properties
        {
            // Text and Data were already copied by the base constructor; Version is cloned as its
            // runtime type.
            Version = toCopy.Version == null ? null : (MCode)Activator.CreateInstance(toCopy.Version.GetType(), toCopy.Version);
            Type = toCopy.Type;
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
        public EDCObjectNoteTypeCreation Type { get; set; }


        /// <summary>
        /// Initialize all fields of the instance with reasonable values for message to be sent.
        /// </summary>
        public override void Initialize()
        {
            // Resets the update fields in the base first.
            base.Initialize();

            // For hand coded stuff, use InitializeSpecificFields
            InitializeSpecificFields();
        }
        /// <summary>
        /// Empty, so Version and Type keep their values after Initialize.
        /// </summary>
        void InitializeSpecificFields()
        {
        }
    }
}
