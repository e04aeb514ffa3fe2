using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace LanvaLio.Messages
{
    /// <summary>
    /// Message WF TASK CREATE OBJECT
    /// </summary>
    [Serializable]
    public class MWFTaskCreateObject : MWFTask
    {
        /// <summary>
        /// Constructeur for serialization actions
        /// </summary>
        public MWFTaskCreateObject() : base()
        {
           InitializeSpecificFields();
        }

        /// <summary>
        /// Constructor to copy an existing object
        /// </summary>
        /// <param name="toCopy">Object to copy.</param>
        public MWFTaskCreateObject(MWFTaskCreateObject toCopy)
            : base(toCopy)
        {
            // The type and parent codes are cloned, and null stays null.
            ObjectType = toCopy.ObjectType != null ? (MCode)Activator.CreateInstance(toCopy.ObjectType.GetType(), toCopy.ObjectType) : null;
            ObjectParentId = toCopy.ObjectParentId != null ? (MCode)Activator.CreateInstance(toCopy.ObjectParentId.GetType(), toCopy.ObjectParentId) : null;
            // The list is new, but the created-object codes in it are the same instances as in the
            // source.
            CreatedObjects = new List<MCode>(toCopy.CreatedObjects);
        }

        /// <summary>
        /// Object type to create
        /// </summary>
        [JsonProperty(PropertyName = "objectType")]
        public MCode ObjectType { get; set; }

        /// <summary>
        /// Object parent Id
        /// </summary>
        [JsonProperty(PropertyName = "objectParentId")]
        public MCode ObjectParentId { get; set; }

        /// <summary>
        /// Created objects
        /// </summary>
        [JsonProperty(PropertyName = "createdObjects")]
        public IList<MCode> CreatedObjects { get; set; } = new List<MCode>();

        /// <summary>
        /// From serialization default values are not set, this method needs to be called manually to set the default values
        /// </summary>
        public override void Initialize()
        {
            // The MWFTask defaults run first.
            base.Initialize();
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
    }
}
