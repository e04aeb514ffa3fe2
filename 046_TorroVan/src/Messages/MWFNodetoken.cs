/*
 * Represents a node token: its id, execution id, node and attribute set codes, attributes,
 * creation and completion dates, guard action and execution type. It also holds a list of nested
 * tokens of the same class, so tokens form a tree. The copy constructor clones the two MCode
 * fields by runtime type and copies ids, dates and strings by value. No defaults are set, so
 * Initialize leaves every field as it is.
 */
using TorroVan.LowLevel;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace TorroVan.Messages
{
    [Serializable]
    public class MWFNodeToken: IMessage
    {

        [JsonProperty(PropertyName = "id")]
        public long? Id;

        [JsonProperty(PropertyName = "execution")]
        public long? Execution;

        [JsonProperty(PropertyName = "node")]
        public MCode Node;

        [JsonProperty(PropertyName = "attributeSetId")]
        public MCode AttributeSetId;

        [JsonProperty(PropertyName = "attributes")]
        public IList<MWFAttribute> Attributes = new List<MWFAttribute>();

        [JsonProperty(PropertyName = "creationDate")]
        public DateTime? CreationDate;

        [JsonProperty(PropertyName = "guardAction")]
        public string GuardAction;

        [JsonProperty(PropertyName = "executionType")]
        public string ExecutionType;

        [JsonProperty(PropertyName = "completionDate")]
        public DateTime? CompletionDate;

        [JsonProperty(PropertyName = "nodeTokens")]
        public IList<MWFNodeToken> NodeTokens = new List<MWFNodeToken>();

        public MWFNodeToken()
        {
            InitializeSpecificFields();
        }

        public MWFNodeToken(MWFNodeToken toCopy)
        {
            Id = toCopy.Id;
            Execution = toCopy.Execution;
            Node = (null != toCopy.Node) ? (MCode)Activator.CreateInstance(toCopy.Node.GetType(), toCopy.Node) : default(MCode);
            AttributeSetId = (null != toCopy.AttributeSetId) ? (MCode)Activator.CreateInstance(toCopy.AttributeSetId.GetType(), toCopy.AttributeSetId) : default(MCode);
            CreationDate = toCopy.CreationDate;
            GuardAction = toCopy.GuardAction;
            ExecutionType = toCopy.ExecutionType;
            CompletionDate = toCopy.CompletionDate;
            Attributes = new List<MWFAttribute>(toCopy.Attributes);
            // Only the top-level lists are new. Child tokens and attributes are the same objects
            // as in the source, so the tree below is shared, not copied.
            NodeTokens = new List<MWFNodeToken>(toCopy.NodeTokens);
        }

        public virtual void Initialize()
        {
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
    }
}
