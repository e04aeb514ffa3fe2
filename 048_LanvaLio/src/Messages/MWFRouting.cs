using LanvaLio.Enums;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace LanvaLio.Messages
{
    /// <summary>
    /// Routing of a node: a list of conditions plus an optional else branch. ElseStatement is null
    /// until set.
    /// </summary>
    [Serializable()]
    public class MWFRouting : IMessage
    {
        [JsonProperty("conditions")]
        public IList<MWFRoutingCondition> Conditions { get; set; } = new List<MWFRoutingCondition>();

        [JsonProperty("elseStatement")]
        public MWFRoutingElseCondition ElseStatement { get; set; }

        public MWFRouting() {
            InitializeSpecificFields();
        }


        public MWFRouting(MWFRouting toCopy) {
            // Conditions are shared with the source; only the list holding them is new.
            this.Conditions = new List<MWFRoutingCondition>(toCopy.Conditions);
            this.ElseStatement = toCopy.ElseStatement != null ? (MWFRoutingElseCondition)Activator.CreateInstance(toCopy.ElseStatement.GetType(), new object[] { toCopy.ElseStatement }) : null;
        }

        public virtual void Initialize()
        {
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }

    }	// end of MWFRouting	
}
