using System;
using TorroVan.LowLevel;
using Newtonsoft.Json;

namespace TorroVan.Messages {
  [Serializable()]
  public class MDatabaseConfigurationInstallOptions : IMessage {
    [JsonProperty(PropertyName = "saPassword")]
    public string SaPassword;

    [JsonProperty(PropertyName = "mode")]
    public string Mode;
    public static readonly string MODE_SIMPLE = "S";
    public static readonly string MODE_ADVANCED = "A";
    public static readonly string MODE_EXPERT = "E";
    /// <summary>
    /// ALL_MODE lists the codes in the order simple, advanced, expert. Mode itself gets no default
    /// and may be null.
    /// </summary>
    public static readonly string[] ALL_MODE = { MODE_SIMPLE, MODE_ADVANCED, MODE_EXPERT };

    [JsonProperty(PropertyName = "admTableSpaceName")]
    public string AdmTableSpaceName;

    [JsonProperty(PropertyName = "admIndexTableSpaceName")]
    public string AdmIndexTableSpaceName;

    [JsonProperty(PropertyName = "objTableSpaceName")]
    public string ObjTableSpaceName;

    [JsonProperty(PropertyName = "objIndexTableSpaceName")]
    public string ObjIndexTableSpaceName;

    [JsonProperty(PropertyName = "logTableSpaceName")]
    public string LogTableSpaceName;

    [JsonProperty(PropertyName = "logIndexTableSpaceName")]
    public string LogIndexTableSpaceName;

    [JsonProperty(PropertyName = "installScriptName")]
    public string InstallScriptName;

    public MDatabaseConfigurationInstallOptions() {
      InitializeSpecificFields(); 
    }

    /// <summary>
    /// This is a field-by-field copy, and SaPassword is copied along with the rest, so the copy
    /// holds the same secret as the source.
    /// </summary>
    public MDatabaseConfigurationInstallOptions(MDatabaseConfigurationInstallOptions toCopy) {
      this.SaPassword = toCopy.SaPassword;
      this.Mode = toCopy.Mode;
      this.AdmTableSpaceName = toCopy.AdmTableSpaceName;
      this.AdmIndexTableSpaceName = toCopy.AdmIndexTableSpaceName;
      this.ObjTableSpaceName = toCopy.ObjTableSpaceName;
      this.ObjIndexTableSpaceName = toCopy.ObjIndexTableSpaceName;
      this.LogTableSpaceName = toCopy.LogTableSpaceName;
      this.LogIndexTableSpaceName = toCopy.LogIndexTableSpaceName;
      this.InstallScriptName = toCopy.InstallScriptName;
    }


    public virtual void Initialize() {
      InitializeSpecificFields();
    }

    /// <summary>
    /// This is left empty, so every install option starts as null after construction or Initialize.
    /// </summary>
    private void InitializeSpecificFields() {
    }
  }
}
