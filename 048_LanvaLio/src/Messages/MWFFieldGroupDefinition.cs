/*
 * Field group definition adding an ordered list of field definitions to the base group info. The
 * copy constructor gives the copy a new list holding the same definition objects.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace LanvaLio.Messages
{
  [Serializable]
  public class MWFFieldGroupDefinition : MFormFieldGroupInfo
  {
    public MWFFieldGroupDefinition()
    {
      InitializeSpecificFields();
    }

    public MWFFieldGroupDefinition(MWFFieldGroupDefinition toCopy) : base(toCopy)
    {
      Fields = new List<MWFFieldDefinition>(toCopy.Fields);
    }
 
    [JsonProperty(PropertyName = "fields")]
    public IList<MWFFieldDefinition> Fields { get; set; } = new List<MWFFieldDefinition> ();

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
