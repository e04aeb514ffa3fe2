/*
 * Carries the target object and the category for a new link between objects. The copy constructor
 * recreates both codes through their runtime type's constructor, leaving null where the source had
 * null.
 */
using System;
using Newtonsoft.Json;

#pragma warning disable CS0108
#pragma warning disable CS1591

namespace TorroVan.Messages {
  [Serializable]
  public class MDCObjectLinkCreateData: TorroVan.LowLevel.IMessage {
    [JsonProperty(PropertyName = "targetObject")]
    public MCode TargetObject;
    [JsonProperty(PropertyName = "category")]
    public MCode Category;

    #region Life cycle
    //Constructor
    public MDCObjectLinkCreateData() {
      InitializeSpecificFields();
    }

    //Copy constructor
    public MDCObjectLinkCreateData(MDCObjectLinkCreateData toCopy) {
      // The copy gets its own MCode instances, so changing them does not touch the source.
      TargetObject = toCopy.TargetObject != null ? (MCode)Activator.CreateInstance(toCopy.TargetObject.GetType(), toCopy.TargetObject) : null;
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
