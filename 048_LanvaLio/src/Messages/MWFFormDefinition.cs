/*
 * Workflow form definition adding a code, an ordered list of group definitions and a script string
 * to the base form info.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace LanvaLio.Messages
{
  [Serializable]
  public class MWFFormDefinition : MFormInfo
  {
    public MWFFormDefinition()
    {
      InitializeSpecificFields();
    }

    public MWFFormDefinition(MWFFormDefinition toCopy) : base(toCopy)
    {
      // The code is rebuilt through its runtime type's constructor. The groups list is new but
      // holds the same definition objects, and the script string is shared.
      Code = (toCopy.Code != null ? (MCode) Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code) : null);
      Groups = new List<MWFFieldGroupDefinition>(toCopy.Groups);
      AdaptFormScript = toCopy.AdaptFormScript;
    }

    [JsonProperty(PropertyName = "code")]
    public MCode Code { get; set; }
    [JsonProperty(PropertyName = "groups")]
    public IList<MWFFieldGroupDefinition> Groups { get; set; } = new List<MWFFieldGroupDefinition> ();
    [JsonProperty(PropertyName = "adaptFormScript")]
    public string AdaptFormScript { get; set; }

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
