using System;
using Newtonsoft.Json;

#pragma warning disable CS0108
#pragma warning disable CS1591

namespace TorroVan.Messages {
  /// <summary>
  /// Note as read back from the service. The date fields are not nullable, so an unset date is
  /// DateTime.MinValue instead of null.
  /// </summary>
  [Serializable]
  public class MDCObjectNoteInfo: TorroVan.LowLevel.IMessage {
    /// <summary>
    /// Unique references of the note.<br/>
    /// Immutable after creation.
    /// </summary>
    [JsonProperty(PropertyName = "code")]
    public MCode Code;
    /// <summary>
    /// Unique references of the version of the note.<br/>
    /// When set the note will be attached to a particular version of the document.<br/>
    /// Mandatory in creation, else ignored.
    /// </summary>
    [JsonProperty(PropertyName = "version")]
    public MCode Version;
    /// <summary>
    /// Types of notes.<br/>
    /// Mandatory in creation, else ignored.
    /// </summary>
    [JsonProperty(PropertyName = "type")]
    public string Type;
    /// <summary>
    /// User who created the note.<br/>
    /// Immutable after creation.
    /// </summary>
    [JsonProperty(PropertyName = "creator")]
    public MCode Creator;
    /// <summary>
    /// Creation timestamp.
    /// The creation timestamp is set by application itself.<br/>
    /// Immutable after creation.
    /// </summary>
    [JsonProperty(PropertyName = "creationDate")]
    public DateTime CreationDate;
    /// <summary>
    /// Last user who updated the note.<br/>
    /// Immutable after creation.
    /// </summary>
    [JsonProperty(PropertyName = "lastUpdateUser")]
    public MCode LastUpdateUser;
    /// <summary>
    /// Last update timestamp.<br/>
    /// Immutable after creation.
    /// </summary>
    [JsonProperty(PropertyName = "lastUpdateDate")]
    public DateTime LastUpdateDate;
    /// <summary>
    /// Text of the note. Mandatory in creation, else ignored.<br/>
    /// Immutable after creation.
    /// </summary>
    [JsonProperty(PropertyName = "text")]
    public string Text;
    /// <summary>
    /// Information on binary data stored.<br/>
    /// Mandatory in creation, else ignored.<br/>
    /// Immutable after creation.
    /// </summary>
    [JsonProperty(PropertyName = "binaryInfo")]
    public MBinaryContentInfo BinaryInfo;

    #region Life cycle
    //Constructor
    public MDCObjectNoteInfo() {
      InitializeSpecificFields();
    }

    //Copy constructor
    public MDCObjectNoteInfo(MDCObjectNoteInfo toCopy) {
      // Each reference member is cloned through its runtime type, so the copy shares no MCode or
      // binary info object with the source. Null fields stay null.
      Code = toCopy.Code != null ? (MCode)Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code) : null;
      Version = toCopy.Version != null ? (MCode)Activator.CreateInstance(toCopy.Version.GetType(), toCopy.Version) : null;
      Type = toCopy.Type;
      Creator = toCopy.Creator != null ? (MCode)Activator.CreateInstance(toCopy.Creator.GetType(), toCopy.Creator) : null;
      // The two dates are value types and copy by assignment; a default DateTime means no date was
      // set.
      CreationDate = toCopy.CreationDate;
      LastUpdateUser = toCopy.LastUpdateUser != null ? (MCode)Activator.CreateInstance(toCopy.LastUpdateUser.GetType(), toCopy.LastUpdateUser) : null;
      LastUpdateDate = toCopy.LastUpdateDate;
      Text = toCopy.Text;
      BinaryInfo = toCopy.BinaryInfo != null ? (MBinaryContentInfo)Activator.CreateInstance(toCopy.BinaryInfo.GetType(), toCopy.BinaryInfo) : null;
    }

    /// <summary>
    /// Perform lazy initialization.
    /// </summary>
    public virtual void Initialize() {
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
    /// Same letters as in MDCObjectNoteCreateData; a value changed in one must be changed in the
    /// other.
    /// </summary>
    public static readonly string[] ALL_TYPE = { TYPE_TEXT, TYPE_FILE, TYPE_GRAPHICAL };
  }
}
