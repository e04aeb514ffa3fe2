/*
 * Reports the permissions on one object: the object code, three flags for read, update and delete,
 * and a list of right codes. The copy constructor clones the object code, copies the flags by
 * value, and copies the rights into a new list that shares its MCode elements.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

#pragma warning disable CS0108
#pragma warning disable CS1591

namespace TorroVan.Messages {
  [Serializable]
  public class MDCObjectPermissionInfo: TorroVan.LowLevel.IMessage {
    [JsonProperty(PropertyName = "object")]
    public MCode Object;
    [JsonProperty(PropertyName = "isReadable")]
    public bool IsReadable;
    [JsonProperty(PropertyName = "isUpdatable")]
    public bool IsUpdatable;
    [JsonProperty(PropertyName = "isDeletable")]
    public bool IsDeletable;
    /// <summary>
    /// Effective rights granted on the object, if any.
    /// </summary>
    [JsonProperty(PropertyName = "rights")]
    public IList<MCode> Rights = new List<MCode>();

    #region Life cycle
    //Constructor
    public MDCObjectPermissionInfo() {
      InitializeSpecificFields();
    }

    //Copy constructor
    public MDCObjectPermissionInfo(MDCObjectPermissionInfo toCopy) {
      // A null object code stays null in the copy.
      Object = toCopy.Object != null ? (MCode)Activator.CreateInstance(toCopy.Object.GetType(), toCopy.Object) : null;
      IsReadable = toCopy.IsReadable;
      IsUpdatable = toCopy.IsUpdatable;
      IsDeletable = toCopy.IsDeletable;
      // Adding to or removing from the copied list does not change the source list, but each MCode
      // in it is shared.
      Rights = new List<MCode>(toCopy.Rights);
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
