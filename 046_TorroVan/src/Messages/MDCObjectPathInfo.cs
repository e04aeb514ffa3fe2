/*
 * Holds the list of an object's ancestors as short info entries. The copy constructor puts them
 * into a new list whose entries are the same instances.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

#pragma warning disable CS0108
#pragma warning disable CS1591

namespace TorroVan.Messages {
  [Serializable]
  public class MDCObjectPathInfo: TorroVan.LowLevel.IMessage {
    /// <summary>
    /// Ancestors of the object.
    /// </summary>
    [JsonProperty(PropertyName = "ancestors")]
    public IList<MDCObjectShortInfo> Ancestors = new List<MDCObjectShortInfo>();

    #region Life cycle
    //Constructor
    public MDCObjectPathInfo() {
      InitializeSpecificFields();
    }

    //Copy constructor
    public MDCObjectPathInfo(MDCObjectPathInfo toCopy) {
      // The entries are shared with the source, so a change to an ancestor through the copy is
      // seen in the original.
      Ancestors = new List<MDCObjectShortInfo>(toCopy.Ancestors);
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
