using System;
using TorroVan.LowLevel;
using Newtonsoft.Json;

namespace TorroVan.Messages {
  [Serializable()]
  public class MDatabasePdfGenerationOptions : IMessage {
    [JsonProperty(PropertyName = "pageLimit")]
    public int? PageLimit;

    public MDatabasePdfGenerationOptions() {
      InitializeSpecificFields(); 
    }

    public MDatabasePdfGenerationOptions(MDatabasePdfGenerationOptions toCopy) {
      this.PageLimit = toCopy.PageLimit;
    }


    public virtual void Initialize() {
      InitializeSpecificFields();
    }

    private void InitializeSpecificFields() {
    }
  }
}
