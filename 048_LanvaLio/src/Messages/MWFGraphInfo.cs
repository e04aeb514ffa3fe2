/*
 * Extends the graph creation data with a numeric id, a version number, a creation date and a
 * state.
 */
using System;
using Newtonsoft.Json;

namespace LanvaLio.Messages
{
  [Serializable]
  public class MWFGraphInfo : MWFGraphCreateData
  {
    public MWFGraphInfo()
    {
      InitializeSpecificFields();
    }

    public MWFGraphInfo(MWFGraphInfo toCopy) : base(toCopy)
    {
      // Id, Version and CreationDate are value types assigned directly; the state is rebuilt
      // through its runtime type's constructor, and null stays null.
      Id = toCopy.Id;
      Version = toCopy.Version;
      CreationDate = toCopy.CreationDate;
      State = (toCopy.State != null ? (MState) Activator.CreateInstance(toCopy.State.GetType(), toCopy.State) : null);
    }

    [JsonProperty(PropertyName = "id")]
    public long Id { get; set; }
    [JsonProperty(PropertyName = "version")]
    public int Version { get; set; }
    [JsonProperty(PropertyName = "creationDate")]
    public DateTime CreationDate { get; set; }
    [JsonProperty(PropertyName = "state")]
    public MState State { get; set; }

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
