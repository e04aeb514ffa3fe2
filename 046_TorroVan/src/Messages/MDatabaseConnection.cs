using System;
using TorroVan.LowLevel;
using Newtonsoft.Json;

namespace TorroVan.Messages {
  [Serializable()]
  public class MDatabaseConnection : IMessage {
    [JsonProperty(PropertyName = "driver")]
    public string Driver;

    [JsonProperty(PropertyName = "url")]
    public string Url;

    [JsonProperty(PropertyName = "username")]
    public string Username;

    [JsonProperty(PropertyName = "password")]
    public string Password;

    public MDatabaseConnection() {
      InitializeSpecificFields(); 
    }

    /// <summary>
    /// This is a plain field copy. Strings are immutable, so sharing them with the source is
    /// harmless.
    /// </summary>
    public MDatabaseConnection(MDatabaseConnection toCopy) {
      this.Driver = toCopy.Driver;
      this.Url = toCopy.Url;
      this.Username = toCopy.Username;
      this.Password = toCopy.Password;
    }


    public virtual void Initialize() {
      InitializeSpecificFields();
    }

    /// <summary>
    /// Nothing is defaulted here, so a new connection has every field null.
    /// </summary>
    private void InitializeSpecificFields() {
    }
  }
}
