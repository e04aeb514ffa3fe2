/*
 * Holds the identifiers of an LTA record and its transfer, plus an optional transfer date, for
 * JSON exchange under the names given in the attributes. The copy constructor recreates both
 * identifiers through their runtime type's constructor and copies the date value.
 */
using System;
using Newtonsoft.Json;

#pragma warning disable CS0108
#pragma warning disable CS1591

namespace TorroVan.Messages {
  [Serializable]
  public class MDCObjectLTAInfo: TorroVan.LowLevel.IMessage {
    [JsonProperty(PropertyName = "ltaId")]
    public MLTAID LtaId;
    [JsonProperty(PropertyName = "transferId")]
    public MLTATransferID TransferId;
    /// <summary>
    /// Nullable, so an absent date stays null instead of DateTime.MinValue.
    /// </summary>
    [JsonProperty(PropertyName = "transferDate")]
    public DateTime? TransferDate;

    #region Life cycle
    //Constructor
    public MDCObjectLTAInfo() {
      InitializeSpecificFields();
    }

    //Copy constructor
    public MDCObjectLTAInfo(MDCObjectLTAInfo toCopy) {
      // Each identifier is recreated only when present, otherwise the copy keeps null.
      LtaId = toCopy.LtaId != null ? (MLTAID)Activator.CreateInstance(toCopy.LtaId.GetType(), toCopy.LtaId) : null;
      TransferId = toCopy.TransferId != null ? (MLTATransferID)Activator.CreateInstance(toCopy.TransferId.GetType(), toCopy.TransferId) : null;
      TransferDate = toCopy.TransferDate;
    }

    /// <summary>
    /// Perform lazy initialization.
    /// </summary>
    public virtual void Initialize() {
      // Virtual so subclasses can override it; each override in these messages calls the base
      // first and then resets its own fields.
      InitializeSpecificFields();
    }
    private void InitializeSpecificFields() { /* Nothing */ }
    #endregion
  }
}
