using System;
using TorroVan.LowLevel;
using Newtonsoft.Json;

namespace TorroVan.Messages {
  [Serializable()]
  public class MDatabaseFullInfo : MDatabaseCreateData {
    [JsonProperty(PropertyName = "state")]
    public MState State;

    public MDatabaseFullInfo() {
      InitializeSpecificFields(); 
    }

    /// <summary>
    /// The base copy runs first, so Code and LocalizedInfos are already copied when State is cloned
    /// by its runtime type.
    /// </summary>
    public MDatabaseFullInfo(MDatabaseFullInfo toCopy) : base(toCopy) {
      this.State = toCopy.State == null ? null : (MState) Activator.CreateInstance(toCopy.State.GetType(), toCopy.State);
    }


    /// <summary>
    /// The base defaults are applied first, which resets ConnectionPoolHandler to "torrovan".
    /// </summary>
    public override void Initialize() {
      base.Initialize();
      InitializeSpecificFields();
    }

    private void InitializeSpecificFields() {
    }
  }
}
