using System;
using TorroVan.LowLevel;
using Newtonsoft.Json;

namespace TorroVan.Messages {
  [Serializable()]
  public class MDatabaseLanguageToAdd : MDatabaseLocalizedInfo {
    [JsonProperty(PropertyName = "sourceLanguage")]
    public MDatabaseLanguage SourceLanguage;

    public MDatabaseLanguageToAdd() {
      InitializeSpecificFields(); 
    }

    public MDatabaseLanguageToAdd(MDatabaseLanguageToAdd toCopy) : base(toCopy) {
      this.SourceLanguage = toCopy.SourceLanguage == null ? null : (MDatabaseLanguage) Activator.CreateInstance(toCopy.SourceLanguage.GetType(), toCopy.SourceLanguage);
    }


    public override void Initialize() {
      base.Initialize();
      InitializeSpecificFields();
    }

    private void InitializeSpecificFields() {
    }
  }
}
