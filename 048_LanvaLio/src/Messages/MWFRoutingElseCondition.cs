/*
 * Holds only the arc name for the else branch of MWFRouting; copying copies that string, and
 * initialization sets nothing, so a new instance has a null ArcName.
 */
using LanvaLio.Enums;
using Newtonsoft.Json;
using System;

namespace LanvaLio.Messages
{
    [Serializable()]
    public class MWFRoutingElseCondition : IMessage
    {
        [JsonProperty("arcName")]
        public string ArcName { get; set; }

        public MWFRoutingElseCondition() {
            InitializeSpecificFields();
        }


        public MWFRoutingElseCondition(MWFRoutingElseCondition toCopy) {
            this.ArcName = toCopy.ArcName;
        }

        public virtual void Initialize()
        {
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }

    }	// end of MWFRoutingElseCondition	
}
