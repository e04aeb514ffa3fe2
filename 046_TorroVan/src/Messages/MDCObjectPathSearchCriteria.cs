/*
 * Search criteria made of a child object code and optional lock options. The copy constructor
 * recreates both members through their runtime types' constructors when they are present.
 */
using System;
using Newtonsoft.Json;

#pragma warning disable CS0108
#pragma warning disable CS1591

namespace TorroVan.Messages {
  [Serializable]
  public class MDCObjectPathSearchCriteria: TorroVan.LowLevel.IMessage {
    /// <summary>
    /// Child object.
    /// </summary>
    [JsonProperty(PropertyName = "child")]
    public MCode Child;
    [JsonProperty(PropertyName = "lockOptions")]
    public MDCObjectLockOptions LockOptions;

    #region Life cycle
    //Constructor
    public MDCObjectPathSearchCriteria() {
      InitializeSpecificFields();
    }

    //Copy constructor
    public MDCObjectPathSearchCriteria(MDCObjectPathSearchCriteria toCopy) {
      Child = toCopy.Child != null ? (MCode)Activator.CreateInstance(toCopy.Child.GetType(), toCopy.Child) : null;
      // The lock options are recreated through their copy constructor, so flags changed on the
      // copy do not affect the source.
      LockOptions = toCopy.LockOptions != null ? (MDCObjectLockOptions)Activator.CreateInstance(toCopy.LockOptions.GetType(), toCopy.LockOptions) : null;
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
