using System;
using Newtonsoft.Json;

#pragma warning disable CS0108
#pragma warning disable CS1591

namespace TorroVan.Messages {
  [Serializable]
  public class MDCObjectRenditionCreateData: MDCObjectRenditionUpdateData {
    /// <summary>
    /// Reference to the version to which this new rendition should be attached.
    /// </summary>
    [JsonProperty(PropertyName = "version")]
    public MCode Version;
    /// <summary>
    /// Mandatory.<br/>
    /// Type of the rendition.
    /// </summary>
    [JsonProperty(PropertyName = "type")]
    public string Type;
    /// <summary>
    /// Optional.<br/>
    /// </summary>
    [JsonProperty(PropertyName = "pageNumber")]
    public int? PageNumber;

    #region Life cycle
    //Constructor
    public MDCObjectRenditionCreateData() {
      InitializeSpecificFields();
    }

    //Copy constructor
    public MDCObjectRenditionCreateData(MDCObjectRenditionCreateData toCopy) : base(toCopy) {
      // The version reference is cloned through its runtime type; a null version stays null.
      Version = toCopy.Version != null ? (MCode)Activator.CreateInstance(toCopy.Version.GetType(), toCopy.Version) : null;
      Type = toCopy.Type;
      // PageNumber is nullable, so null means no page was given.
      PageNumber = toCopy.PageNumber;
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
    /// Primary type.<br/>
    /// Default type for all rendition binary content independent of MIME type.
    /// </summary>
    public static readonly string TYPE_PRIMARY = "P";
    /// <summary>
    /// Thumbnails type.
    /// </summary>
    public static readonly string TYPE_THUMBNAILS = "T";
    /// <summary>
    /// Other type.<br/>
    /// Limits the number of allowed primary renditions to 1.
    /// </summary>
    public static readonly string TYPE_OTHER = "O";

    /// <summary>
    /// Lists every accepted Type value; add any new type constant here too.
    /// </summary>
    public static readonly string[] ALL_TYPE = { TYPE_PRIMARY, TYPE_THUMBNAILS, TYPE_OTHER };
  }
}
