/*
 * Search criteria made of an object type code and a link category code. The copy constructor
 * recreates each code that is present through its runtime type's constructor, and keeps null for
 * any code that is missing.
 */
using System;
using Newtonsoft.Json;

#pragma warning disable CS0108
#pragma warning disable CS1591

namespace TorroVan.Messages {
  [Serializable]
  public class MDCObjectOfTypeWithLinkSearchCriteria: TorroVan.LowLevel.IMessage {
    [JsonProperty(PropertyName = "type")]
    public MCode Type;
    [JsonProperty(PropertyName = "category")]
    public MCode Category;

    #region Life cycle
    //Constructor
    public MDCObjectOfTypeWithLinkSearchCriteria() {
      InitializeSpecificFields();
    }

    //Copy constructor
    public MDCObjectOfTypeWithLinkSearchCriteria(MDCObjectOfTypeWithLinkSearchCriteria toCopy) {
      // Each null check keeps a missing criterion as null in the copy, rather than creating an
      // empty code.
      Type = toCopy.Type != null ? (MCode)Activator.CreateInstance(toCopy.Type.GetType(), toCopy.Type) : null;
      Category = toCopy.Category != null ? (MCode)Activator.CreateInstance(toCopy.Category.GetType(), toCopy.Category) : null;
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
