using System;
using System.Collections.Generic;
using TorroVan.LowLevel;
using Newtonsoft.Json;

namespace TorroVan.Messages {
  [Serializable()]
  public class MDatabaseData : IMessage {
    [JsonProperty(PropertyName = "labels")]
    public IList<MLocalizedLabel> Labels = new List<MLocalizedLabel>();

    [JsonProperty(PropertyName = "descriptions")]
    public IList<MLocalizedDescription> Descriptions = new List<MLocalizedDescription>();

    public MDatabaseData() {
      InitializeSpecificFields(); 
    }

    public MDatabaseData(MDatabaseData toCopy) {
      // Only the lists are new. The label and description objects are shared with the source, and
      // a null list throws.
      this.Labels = new List<MLocalizedLabel>(toCopy.Labels);
      this.Descriptions = new List<MLocalizedDescription>(toCopy.Descriptions);
    }


    public virtual void Initialize() {
      InitializeSpecificFields();
    }

    private void InitializeSpecificFields() {
    }
  }
}
