/*
 * Pairs a graph code with a node code as one serializable message under the JSON names graphName
 * and nodeName.
 */
using System;
using Newtonsoft.Json;

namespace LanvaLio.Messages
{
  [Serializable]
  public class MWFGraphNodePair : IMessage
  {
    public MWFGraphNodePair()
    {
      InitializeSpecificFields();
    }

    public MWFGraphNodePair(MWFGraphNodePair toCopy)
    {
      // Each code is rebuilt via Activator.CreateInstance with the source code as its argument, so
      // the copy keeps each code's runtime type; a null code stays null.
      GraphName = (toCopy.GraphName != null ? (MCode) Activator.CreateInstance(toCopy.GraphName.GetType(), toCopy.GraphName) : null);
      NodeName = (toCopy.NodeName != null ? (MCode) Activator.CreateInstance(toCopy.NodeName.GetType(), toCopy.NodeName) : null);
    }

    [JsonProperty(PropertyName = "graphName")]
    public MCode GraphName { get; set; }
    [JsonProperty(PropertyName = "nodeName")]
    public MCode NodeName { get; set; }

    public virtual void Initialize()
    {
      InitializeSpecificFields();
    }

    private void InitializeSpecificFields()
    {
    }
  }
}
