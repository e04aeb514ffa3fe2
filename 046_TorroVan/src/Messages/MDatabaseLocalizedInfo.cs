using System;
using TorroVan.LowLevel;
using Newtonsoft.Json;

namespace TorroVan.Messages {
  [Serializable()]
  public class MDatabaseLocalizedInfo : MDatabaseLanguage {
    [JsonProperty(PropertyName = "label")]
    public string Label;

    [JsonProperty(PropertyName = "description")]
    public string Description;

    public MDatabaseLocalizedInfo() {
      InitializeSpecificFields(); 
    }

    public MDatabaseLocalizedInfo(MDatabaseLocalizedInfo toCopy) : base(toCopy) {
      this.Label = toCopy.Label;
      this.Description = toCopy.Description;
    }


    public override void Initialize() {
      base.Initialize();
      InitializeSpecificFields();
    }

    private void InitializeSpecificFields() {
    }
  }
}
