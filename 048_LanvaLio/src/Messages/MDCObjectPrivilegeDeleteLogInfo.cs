using Newtonsoft.Json;
using System;
using System.Collections.Generic;

using LanvaLio.Enums;


namespace LanvaLio.Messages
{
    /// <summary>
    /// MDCObjectPrivilegeDeleteLogInfo message.
    /// </summary>
    
    [Serializable]
    public class MDCObjectPrivilegeDeleteLogInfo : MDCObjectPrivilegeDeleteData
    {
        /// <summary>
        /// Gets or sets the BinaryContentInfos.
        /// </summary>
        [JsonProperty(PropertyName = "binaryContentInfos")]
        public IList<MBinaryContentInfo> BinaryContentInfos { get; set; } = new List<MBinaryContentInfo>();

        /// <summary>
        /// Create a <see cref="MDCObjectPrivilegeDeleteLogInfo"/> instance.
        /// </summary>
        public MDCObjectPrivilegeDeleteLogInfo()
        {
            // For hand coded stuff, use InitializeSpecificFields
            InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="toCopy">Instance to copy initial state of the <see cref="MDCObjectPrivilegeDeleteLogInfo"/>. May not be <c>null</c>.</param>
        public MDCObjectPrivilegeDeleteLogInfo(MDCObjectPrivilegeDeleteLogInfo toCopy)
            : base(toCopy) // Copy inherited properties
        {
            // A new list that shares its content info objects with the source.
            BinaryContentInfos = new List<MBinaryContentInfo>(toCopy.BinaryContentInfos);
        }

        /// <summary>
        /// Initialize all fields of the instance with reasonable values for message to be sent.
        /// </summary>
        public override void Initialize()
        {
            // Runs the base initializer first.
            base.Initialize();
            // For hand coded stuff, use InitializeSpecificFields
            InitializeSpecificFields();
        }

        /// <summary>
        /// Empty, so the list is kept.
        /// </summary>
        void InitializeSpecificFields()
        {
        }

    }
}
