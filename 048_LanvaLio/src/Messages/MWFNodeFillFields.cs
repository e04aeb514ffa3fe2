using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace LanvaLio.Messages
{
    /// <summary>
    /// Node where a user group fills node fields and object fields.
    /// </summary>
    [Serializable]
    public class MWFNodeFillFields : MWFNodeUI
    {
        public MWFNodeFillFields() : base()
        {
            InitializeSpecificFields();
        }

        /// <summary>
        /// Both lists are new, but each MWFNodeFieldInfo item is shared with the source.
        /// </summary>
        public MWFNodeFillFields(MWFNodeFillFields toCopy) : base(toCopy)
        {
            NodeFields = new List<MWFNodeFieldInfo>(toCopy.NodeFields);
            ObjectFields = new List<MWFNodeFieldInfo>(toCopy.ObjectFields);
        }

        /// <summary>
        /// List of the fields that should be filled by the specific user group.
        /// </summary>
        [JsonProperty(PropertyName = "nodeFields")]
        public IList<MWFNodeFieldInfo> NodeFields { get; set; } = new List<MWFNodeFieldInfo>();
        /// <summary>
        /// List of the object fields that should be filled by the specific user group.
        /// </summary>
        [JsonProperty(PropertyName = "objectFields")]
        public IList<MWFNodeFieldInfo> ObjectFields { get; set; } = new List<MWFNodeFieldInfo>();

        public override void Initialize()
        {
            base.Initialize();
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
    }
}
