/*
 * Holds the routing of a workflow node as an ordered list of conditions plus an optional else
 * branch, mapped to JSON. The copy constructor clones both: each condition and the else branch go
 * through their own copy constructors, and MWFRoutingCondition in turn clones its groups.
 */
using LanvaLio.Enums;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanvaLio.Messages
{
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


        /// <summary>
        /// A null entry in the source Conditions list throws NullReferenceException at GetType,
        /// while a null ElseStatement is kept as null.
        /// </summary>
        public MWFRouting(MWFRouting toCopy) {
            // Each condition is cloned through its runtime type, so the copy shares none with the source.
            this.Conditions = toCopy.Conditions.Select(c => (MWFRoutingCondition)Activator.CreateInstance(c.GetType(), c)).ToList();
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
