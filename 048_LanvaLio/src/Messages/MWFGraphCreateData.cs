/*
 * Adds a code to the inherited graph data. The copy constructor copies the base part first, then
 * rebuilds the code through its runtime type.
 */
using System;
using Newtonsoft.Json;

namespace LanvaLio.Messages
{
  [Serializable]
  public class MWFGraphCreateData : MWFGraphData
  {
    public MWFGraphCreateData()
    {
      InitializeSpecificFields();
    }

    public MWFGraphCreateData(MWFGraphCreateData toCopy) : base(toCopy)
    {
      Code = (toCopy.Code != null ? (MCode) Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code) : null);
    }

    [JsonProperty(PropertyName = "code")]
    public MCode Code { get; set; }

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
