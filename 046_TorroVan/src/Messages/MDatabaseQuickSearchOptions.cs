using System;
using System.Collections.Generic;
using TorroVan.LowLevel;
using Newtonsoft.Json;

namespace TorroVan.Messages {
  [Serializable()]
  public class MDatabaseQuickSearchOptions : IMessage {
    [JsonProperty(PropertyName = "searchMode")]
    public string SearchMode;
    public static readonly string SEARCHMODE_DISABLED = "D";
    public static readonly string SEARCHMODE_OBJECT_TYPE = "O";
    public static readonly string SEARCHMODE_GLOBAL = "G";
    public static readonly string[] ALL_SEARCHMODE = { SEARCHMODE_DISABLED, SEARCHMODE_OBJECT_TYPE, SEARCHMODE_GLOBAL };

    [JsonProperty(PropertyName = "objectType")]
    public MCode ObjectType;

    [JsonProperty(PropertyName = "searchScript")]
    public string SearchScript;

    [JsonProperty(PropertyName = "displayFields")]
    public IList<MCode> DisplayFields = new List<MCode>();

    public MDatabaseQuickSearchOptions() {
      InitializeSpecificFields(); 
    }

    public MDatabaseQuickSearchOptions(MDatabaseQuickSearchOptions toCopy) {
      this.SearchMode = toCopy.SearchMode;
      // ObjectType is cloned by its runtime type, and null is allowed.
      this.ObjectType = toCopy.ObjectType == null ? null : (MCode) Activator.CreateInstance(toCopy.ObjectType.GetType(), toCopy.ObjectType);
      this.SearchScript = toCopy.SearchScript;
      this.DisplayFields = new List<MCode>(toCopy.DisplayFields);
    }


    public virtual void Initialize() {
      InitializeSpecificFields();
    }

    /// <summary>
    /// SearchMode gets no default, so it is null rather than SEARCHMODE_DISABLED until it is set.
    /// </summary>
    private void InitializeSpecificFields() {
    }
  }
}
