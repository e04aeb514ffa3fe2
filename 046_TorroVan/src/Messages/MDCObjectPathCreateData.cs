/*
 * Extends the object path with the type of object to create. The copy constructor lets the base
 * copy the reference and elements first, then clones the object type code.
 */
using System;
using Newtonsoft.Json;

#pragma warning disable CS0108
#pragma warning disable CS1591

namespace TorroVan.Messages {
  [Serializable]
  public class MDCObjectPathCreateData: MDCObjectPath {
    /// <summary>
    /// Object type.
    /// </summary>
    [JsonProperty(PropertyName = "objectType")]
    public MCode ObjectType;

    #region Life cycle
    //Constructor
    public MDCObjectPathCreateData() {
      InitializeSpecificFields();
    }

    //Copy constructor
    public MDCObjectPathCreateData(MDCObjectPathCreateData toCopy) : base(toCopy) {
      // Kept null when the source has no object type.
      ObjectType = toCopy.ObjectType != null ? (MCode)Activator.CreateInstance(toCopy.ObjectType.GetType(), toCopy.ObjectType) : null;
    }

    /// <summary>
    /// Perform lazy initialization.
    /// </summary>
    public override void Initialize() {
      // The base resets first, then this class's own fields.
      base.Initialize();
      InitializeSpecificFields();
    }
    private void InitializeSpecificFields() { /* Nothing */ }
    #endregion
  }
}
