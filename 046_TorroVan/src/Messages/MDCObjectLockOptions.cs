/*
 * Holds two flags that control locking behaviour: whether to touch the last update date, and
 * whether to make a reservation. Both are false after construction, and Initialize sets them to
 * false again.
 */
using System;
using Newtonsoft.Json;

#pragma warning disable CS0108
#pragma warning disable CS1591

namespace TorroVan.Messages {
  [Serializable]
  public class MDCObjectLockOptions: TorroVan.LowLevel.IMessage {
    [JsonProperty(PropertyName = "touchLastUpdateDate")]
    public bool TouchLastUpdateDate;
    [JsonProperty(PropertyName = "performReservation")]
    public bool PerformReservation;

    #region Life cycle
    //Constructor
    public MDCObjectLockOptions() {
      InitializeSpecificFields();
    }

    //Copy constructor
    public MDCObjectLockOptions(MDCObjectLockOptions toCopy) {
      TouchLastUpdateDate = toCopy.TouchLastUpdateDate;
      PerformReservation = toCopy.PerformReservation;
    }

    /// <summary>
    /// Perform lazy initialization.
    /// </summary>
    public virtual void Initialize() {
      InitializeSpecificFields();
    }
    /// <summary>
    /// Both flags are set to false, which is also the bool default, so calling Initialize later
    /// clears any flag set before.
    /// </summary>
    private void InitializeSpecificFields() {
      TouchLastUpdateDate = false;
      PerformReservation = false;
    }
    #endregion
  }
}
