using LanvaLio.Enums;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace LanvaLio.Messages
{
    /// <summary>
    /// One routing branch: groups of conditions that lead to ArcName. Order is nullable, so a
    /// branch may have none.
    /// </summary>
    [Serializable()]
    public class MWFRoutingCondition : IMessage
    {
        [JsonProperty("groups")]
        public IList<MWFRoutingGroupCondition> Groups { get; set; } = new List<MWFRoutingGroupCondition>();

        [JsonProperty("arcName")]
        public string ArcName { get; set; }

        [JsonProperty("order")]
        public int? Order { get; set; }

        public MWFRoutingCondition() {
            InitializeSpecificFields();
        }


        public MWFRoutingCondition(MWFRoutingCondition toCopy) {
            // The groups are shared with the source; only the list holding them is new.
            this.Groups = new List<MWFRoutingGroupCondition>(toCopy.Groups);
            this.ArcName = toCopy.ArcName;
            this.Order = toCopy.Order;
        }

        public virtual void Initialize()
        {
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }

    }	// end of MWFRoutingCondition	
}
