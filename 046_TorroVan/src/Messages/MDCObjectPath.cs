/*
 * Holds a reference code and an ordered list of string path elements. The copy constructor clones
 * the reference through its runtime type's constructor and copies the elements into a new list.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

#pragma warning disable CS0108
#pragma warning disable CS1591

namespace TorroVan.Messages {
  [Serializable]
  public class MDCObjectPath: TorroVan.LowLevel.IMessage {
    [JsonProperty(PropertyName = "reference")]
    public MCode Reference;
    [JsonProperty(PropertyName = "elements")]
    public IList<string> Elements = new List<string>();

    #region Life cycle
    //Constructor
    public MDCObjectPath() {
      InitializeSpecificFields();
    }

    //Copy constructor
    public MDCObjectPath(MDCObjectPath toCopy) {
      Reference = toCopy.Reference != null ? (MCode)Activator.CreateInstance(toCopy.Reference.GetType(), toCopy.Reference) : null;
      // Strings cannot be changed, so this new list is fully independent of the source list.
      Elements = new List<string>(toCopy.Elements);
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
