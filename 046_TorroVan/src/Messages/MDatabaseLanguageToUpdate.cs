using System;
using TorroVan.LowLevel;
using Newtonsoft.Json;

namespace TorroVan.Messages {
  [Serializable()]
  public class MDatabaseLanguageToUpdate : MDatabaseLocalizedInfo {
    public MDatabaseLanguageToUpdate() {
      InitializeSpecificFields(); 
    }

    public MDatabaseLanguageToUpdate(MDatabaseLanguageToUpdate toCopy) : base(toCopy) {
    }


    public override void Initialize() {
      base.Initialize();
      InitializeSpecificFields();
    }

    private void InitializeSpecificFields() {
    }
  }
}
