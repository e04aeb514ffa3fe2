using System;
using TorroVan.LowLevel;
using Newtonsoft.Json;

namespace TorroVan.Messages {
  [Serializable()]
  public class MDatabaseMarkUnreadOptions : IMessage {
    [JsonProperty(PropertyName = "active")]
    public bool Active;

    [JsonProperty(PropertyName = "delay")]
    public int Delay;

    public MDatabaseMarkUnreadOptions() {
      InitializeSpecificFields(); 
    }

    public MDatabaseMarkUnreadOptions(MDatabaseMarkUnreadOptions toCopy) {
      this.Active = toCopy.Active;
      this.Delay = toCopy.Delay;
    }


    public virtual void Initialize() {
      InitializeSpecificFields();
    }

    private void InitializeSpecificFields() {
      Active = false;
      // This is set even while Active is false, so enabling the option alone uses a delay of 62.
      Delay = 62;
    }
  }
}
