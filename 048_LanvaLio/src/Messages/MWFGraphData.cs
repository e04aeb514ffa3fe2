/*
 * Adds the graph's nodes and arcs, as ordered lists starting empty, to the shared graph settings.
 * The copy constructor takes new lists over the source's elements after the base part is copied,
 * so both source lists must be non-null.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace LanvaLio.Messages
{
  [Serializable]
  public class MWFGraphData : MWFGraphBaseData
  {
    public MWFGraphData()
    {
      InitializeSpecificFields();
    }

    public MWFGraphData(MWFGraphData toCopy) : base(toCopy)
    {
      Nodes = new List<MWFNode>(toCopy.Nodes);
      Arcs = new List<MWFArc>(toCopy.Arcs);
    }

    [JsonProperty(PropertyName = "nodes")]
    public IList<MWFNode> Nodes { get; set; } = new List<MWFNode> ();
    [JsonProperty(PropertyName = "arcs")]
    public IList<MWFArc> Arcs { get; set; } = new List<MWFArc> ();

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
