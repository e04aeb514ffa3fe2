using System;
using TorroVan.LowLevel;
using Newtonsoft.Json;

namespace TorroVan.Messages {
  [Serializable()]
  public class MDatabaseLanguage : MLocalizedItem {
    [JsonProperty(PropertyName = "required")]
    public bool Required;

    public MDatabaseLanguage() {
      InitializeSpecificFields(); 
    }

    public MDatabaseLanguage(MDatabaseLanguage toCopy) : base(toCopy) {
      this.Required = toCopy.Required;
    }


    /// <summary>
    /// Base initialization runs before this class's own initialization, as it does in the
    /// subclasses.
    /// </summary>
    public override void Initialize() {
      base.Initialize();
      InitializeSpecificFields();
    }

    private void InitializeSpecificFields() {
    }
  }
}
