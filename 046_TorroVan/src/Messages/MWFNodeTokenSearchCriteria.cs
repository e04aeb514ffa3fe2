/*
 * Search criteria that add an execution code, a node code and an execution type string to whatever
 * MSearchCriteria holds. The copy constructor lets the base copy its fields, then clones the two
 * MCode values by their runtime type and copies the string.
 */
using Newtonsoft.Json;
using System;

namespace TorroVan.Messages
{
    [Serializable]
    public class MWFNodeTokenSearchCriteria : MSearchCriteria
    {
        [JsonProperty(PropertyName = "executionId")]
        public MCode ExecutionId;

        [JsonProperty(PropertyName = "nodeId")]
        public MCode NodeId;

        [JsonProperty(PropertyName = "executionType")]
        public string ExecutionType;

        public MWFNodeTokenSearchCriteria()
        {
            InitializeSpecificFields();
        }

        public MWFNodeTokenSearchCriteria(MWFNodeTokenSearchCriteria toCopy) : base(toCopy)
        {
            ExecutionId = (null != toCopy.ExecutionId) ? (MCode)Activator.CreateInstance(toCopy.ExecutionId.GetType(), toCopy.ExecutionId) : default(MCode);
            NodeId = (null != toCopy.NodeId) ? (MCode)Activator.CreateInstance(toCopy.NodeId.GetType(), toCopy.NodeId) : default(MCode);
            // No set of allowed values is defined for ExecutionType here, so any string is copied
            // as it is.
            ExecutionType = toCopy.ExecutionType;
        }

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
