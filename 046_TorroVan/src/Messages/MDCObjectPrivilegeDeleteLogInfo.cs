/*
 * Extends the privileged delete data with the content info of each deleted binary item. The copy
 * constructor lets the base copy the reason, then copies the content info list.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

#pragma warning disable CS0108
#pragma warning disable CS1591

namespace TorroVan.Messages {
  [Serializable]
  public class MDCObjectPrivilegeDeleteLogInfo: MDCObjectPrivilegeDeleteData {
    /// <summary>
    /// Data of the associated binary data.
    /// </summary>
    [JsonProperty(PropertyName = "binaryContentInfos")]
    public IList<MBinaryContentInfo> BinaryContentInfos = new List<MBinaryContentInfo>();

    #region Life cycle
    //Constructor
    public MDCObjectPrivilegeDeleteLogInfo() {
      InitializeSpecificFields();
    }

    //Copy constructor
    public MDCObjectPrivilegeDeleteLogInfo(MDCObjectPrivilegeDeleteLogInfo toCopy) : base(toCopy) {
      // The list is new but its MBinaryContentInfo entries are the same instances as in the
      // source.
      BinaryContentInfos = new List<MBinaryContentInfo>(toCopy.BinaryContentInfos);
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
