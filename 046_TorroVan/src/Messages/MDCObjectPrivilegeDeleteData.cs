/*
 * Holds the reason text given when an object is deleted with privilege. The copy constructor
 * copies that reason string.
 */
using System;
using Newtonsoft.Json;

#pragma warning disable CS0108
#pragma warning disable CS1591

namespace TorroVan.Messages {
  [Serializable]
  public class MDCObjectPrivilegeDeleteData: TorroVan.LowLevel.IMessage {
    [JsonProperty(PropertyName = "reason")]
    public string Reason;

    #region Life cycle
    //Constructor
    public MDCObjectPrivilegeDeleteData() {
      InitializeSpecificFields();
    }

    //Copy constructor
    public MDCObjectPrivilegeDeleteData(MDCObjectPrivilegeDeleteData toCopy) {
      // A string reference copy is enough, since strings cannot be changed.
      Reason = toCopy.Reason;
    }

    /// <summary>
    /// Perform lazy initialization.
    /// </summary>
    public virtual void Initialize() {
      InitializeSpecificFields();
    }
    private void InitializeSpecificFields() { /* Nothing */ }
    #endregion
  }
}
