using System;
using System.Collections.Generic;
using TorroVan.LowLevel;
using Newtonsoft.Json;

namespace TorroVan.Messages {
  [Serializable()]
  public class MDatabaseLabelSearchOptions : IMessage {
    [JsonProperty(PropertyName = "computeDefaultObjectTypeMode")]
    public string ComputeDefaultObjectTypeMode;
    public static readonly string COMPUTEDEFAULTOBJECTTYPEMODE_MANUAL = "M";
    public static readonly string COMPUTEDEFAULTOBJECTTYPEMODE_SCRIPT = "S";
    public static readonly string[] ALL_COMPUTEDEFAULTOBJECTTYPEMODE = { COMPUTEDEFAULTOBJECTTYPEMODE_MANUAL, COMPUTEDEFAULTOBJECTTYPEMODE_SCRIPT };

    [JsonProperty(PropertyName = "defaultObjectType")]
    public MCode DefaultObjectType;

    /// <summary>
    /// Each entry is an MCode. The copy constructor gives a new list but shares these entries with
    /// the source.
    /// </summary>
    [JsonProperty(PropertyName = "displayFields")]
    public IList<MCode> DisplayFields = new List<MCode>();

    public MDatabaseLabelSearchOptions() {
      InitializeSpecificFields(); 
    }

    public MDatabaseLabelSearchOptions(MDatabaseLabelSearchOptions toCopy) {
      this.ComputeDefaultObjectTypeMode = toCopy.ComputeDefaultObjectTypeMode;
      // DefaultObjectType is cloned through its runtime type's copy constructor, and a null value
      // stays null.
      this.DefaultObjectType = toCopy.DefaultObjectType == null ? null : (MCode) Activator.CreateInstance(toCopy.DefaultObjectType.GetType(), toCopy.DefaultObjectType);
      this.DisplayFields = new List<MCode>(toCopy.DisplayFields);
    }


    public virtual void Initialize() {
      InitializeSpecificFields();
    }

    private void InitializeSpecificFields() {
      // MANUAL is the default, and DefaultObjectType is still left null.
      ComputeDefaultObjectTypeMode = COMPUTEDEFAULTOBJECTTYPEMODE_MANUAL;
    }
  }
}
