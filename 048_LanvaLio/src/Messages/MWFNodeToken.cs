/*
 * Represents a token at a workflow node as JSON data: ids for the token and its execution, node
 * and attribute-set codes, creation and completion dates, guard action, next arc, execution type,
 * attributes and nested child tokens of the same type. Initialization sets nothing, so ids and
 * dates start null and both lists start empty. The copy constructor clones the two code members,
 * copies scalars and dates by value, and builds new lists over the same entries.
 */
using LanvaLio.Enums;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace LanvaLio.Messages
{
    [Serializable()]
    public class MWFNodeToken : IMessage
    {
        [JsonProperty("attributes")]
        public IList<MWFAttribute> Attributes { get; set; } = new List<MWFAttribute>();

        [JsonProperty("id")]
        public long? Id { get; set; }

        [JsonProperty("execution")]
        public long? Execution { get; set; }

        [JsonProperty("node")]
        public MCode Node { get; set; }

        [JsonProperty("attributeSetId")]
        public MCode AttributeSetId { get; set; }

        [JsonProperty("creationDate")]
        public DateTime? CreationDate { get; set; }

        [JsonProperty("guardAction")]
        public string GuardAction { get; set; }

        [JsonProperty("nextArc")]
        public string NextArc { get; set; }

        /// <summary>
        /// Tokens can nest to any depth through this list; the copy constructor does not recurse
        /// into them, so child tokens are shared between source and copy.
        /// </summary>
        [JsonProperty("nodeTokens")]
        public IList<MWFNodeToken> NodeTokens { get; set; } = new List<MWFNodeToken>();

        [JsonProperty("executionType")]
        public string ExecutionType { get; set; }

        [JsonProperty("completionDate")]
        public DateTime? CompletionDate { get; set; }

        public MWFNodeToken() {
            InitializeSpecificFields();
        }


        public MWFNodeToken(MWFNodeToken toCopy) {
            this.Id = toCopy.Id;
            this.Execution = toCopy.Execution;
            this.Node = toCopy.Node != null ? (MCode)Activator.CreateInstance(toCopy.Node.GetType(), new object[] { toCopy.Node }) : null;
            this.AttributeSetId = toCopy.AttributeSetId != null ? (MCode)Activator.CreateInstance(toCopy.AttributeSetId.GetType(), new object[] { toCopy.AttributeSetId }) : null;
            // DateTime? is a value type, so the dates are copied rather than shared.
            this.CreationDate = toCopy.CreationDate;
            this.GuardAction = toCopy.GuardAction;
            this.NextArc = toCopy.NextArc;
            this.ExecutionType = toCopy.ExecutionType;
            this.CompletionDate = toCopy.CompletionDate;
            // A null Attributes or NodeTokens list on the source makes the List constructor throw
            // ArgumentNullException, after the members above have already been assigned.
            this.Attributes = new List<MWFAttribute>(toCopy.Attributes);
            this.NodeTokens = new List<MWFNodeToken>(toCopy.NodeTokens);
        }

        public virtual void Initialize()
        {
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }

    }	// end of MWFNodeToken	
}
