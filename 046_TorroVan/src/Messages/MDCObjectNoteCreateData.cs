using System;
using Newtonsoft.Json;

#pragma warning disable CS0108
#pragma warning disable CS1591

namespace TorroVan.Messages {
  [Serializable]
  public class MDCObjectNoteCreateData: MDCObjectNoteUpdateData {
    [JsonProperty(PropertyName = "version")]
    public MCode Version;
    [JsonProperty(PropertyName = "type")]
    public string Type;

    #region Life cycle

    //Constructor
    public MDCObjectNoteCreateData() {
      InitializeSpecificFields();
    }

    //Copy constructor
    public MDCObjectNoteCreateData(MDCObjectNoteCreateData toCopy): base(toCopy) {
      // The version reference is cloned through its runtime type; Type is a string, so assignment
      // is enough.
      Version = toCopy.Version != null ? (MCode)Activator.CreateInstance(toCopy.Version.GetType(), toCopy.Version) : null;
      Type = toCopy.Type;
    }

    /// <summary>
    /// Perform lazy initialization.
    /// </summary>
    public override void Initialize() {
      base.Initialize();
      InitializeSpecificFields();
    }
    private void InitializeSpecificFields() { /* Nothing */ }
    #endregion

    /// <summary>
    /// Notes without attachement.
    /// </summary>
    public static readonly string TYPE_TEXT = "N";
    /// <summary>
    /// Notes with non-printable attachment.
    /// </summary>
    public static readonly string TYPE_FILE = "I";
    /// <summary>
    /// Notes with annotations on a rendition.
    /// </summary>
    public static readonly string TYPE_GRAPHICAL = "A";

    /// <summary>
    /// Accepted Type values; MDCObjectNoteInfo defines the same letters and both must be kept
    /// identical.
    /// </summary>
    public static readonly string[] ALL_TYPE = { TYPE_TEXT, TYPE_FILE, TYPE_GRAPHICAL };
  }
}
