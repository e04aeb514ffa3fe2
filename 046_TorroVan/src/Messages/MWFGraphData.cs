/*
 * Adds the graph's nodes and arcs to the shared settings in MWFGraphBaseData. Construction and
 * Initialize chain to the base, which sets its defaults; copying gives new node and arc lists
 * holding the same node and arc objects.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using TorroVan.LowLevel;

namespace TorroVan.Messages
{
	[Serializable()]
    public class MWFGraphData : MWFGraphBaseData
    {
        [JsonProperty(PropertyName = "nodes")]
        public IList<MWFNode> Nodes = new List<MWFNode>();

        [JsonProperty(PropertyName = "arcs")]
        public IList<MWFArc> Arcs = new List<MWFArc>();

		public MWFGraphData() : base()
		{
			InitializeSpecificFields();
		}

		public MWFGraphData(MWFGraphData toCopy) : base(toCopy) 
		{
			Nodes = new List<MWFNode>(toCopy.Nodes);
			Arcs = new List<MWFArc>(toCopy.Arcs);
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
