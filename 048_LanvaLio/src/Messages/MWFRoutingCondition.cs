/*
 * Describes one routing condition: a list of group conditions, the name of the arc it leads to and
 * an optional order, all mapped to JSON. The copy constructor clones every group through its
 * runtime type and copies the arc name and order.
 */
using LanvaLio.Enums;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanvaLio.Messages
{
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


        /// <summary>
        /// A null Groups list or a null group entry makes the copy throw before ArcName and Order
        /// are assigned.
        /// </summary>
        public MWFRoutingCondition(MWFRoutingCondition toCopy) {
            // Each group is cloned through its runtime type, so the copy shares none with the source.
            this.Groups = toCopy.Groups.Select(g => (MWFRoutingGroupCondition)Activator.CreateInstance(g.GetType(), g)).ToList();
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
