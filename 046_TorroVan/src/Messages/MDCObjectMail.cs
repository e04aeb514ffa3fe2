using System;
using System.Collections.Generic;
using Newtonsoft.Json;

#pragma warning disable CS0108
#pragma warning disable CS1591

namespace TorroVan.Messages {
  /// <summary>
  /// Mail request for sending objects or renditions. The send mode decides which of the optional
  /// flags and limits apply, as noted on each field.
  /// </summary>
  [Serializable]
  public class MDCObjectMail: MTextMail {
    /// <summary>
    /// Send mode. Determines the available mode for sending mail.<br/>
    /// Mandatory for creation, ignored for update.
    /// </summary>
    [JsonProperty(PropertyName = "sendMode")]
    public string SendMode;
    /// <summary>
    /// Flag to optionnaly generate overview.<br/>
    /// Ignored for object link send mode.
    /// </summary>
    [JsonProperty(PropertyName = "generateOverview")]
    public bool? GenerateOverview;
    /// <summary>
    /// Flag to optionnaly generate content.
    /// </summary>
    [JsonProperty(PropertyName = "generateContent")]
    public bool? GenerateContent;
    /// <summary>
    /// Determines the number of calendar days between the current date and the last day of access.<br/>
    /// Mandatory for creation, ignored for update.
    /// </summary>
    [JsonProperty(PropertyName = "daysOfValidity")]
    public int? DaysOfValidity;
    /// <summary>
    /// Group rendition links per object link when sending multiple objects<br/>
    /// Ignored for other send modes
    /// </summary>
    [JsonProperty(PropertyName = "group")]
    public bool? Group;
    /// <summary>
    /// Maximum number of attachments.<br/>
    /// Ignored if SendMode is "attachement".
    /// </summary>
    [JsonProperty(PropertyName = "maximumNumberOfAttachments")]
    public int MaximumNumberOfAttachments;
    /// <summary>
    /// Maximum total attachment size in bytes.<br/>
    /// Ignored if SendMode is "attachement".
    /// </summary>
    [JsonProperty(PropertyName = "maximumAttachmentSize")]
    public long MaximumAttachmentSize;
    [JsonProperty(PropertyName = "objectCodes")]
    public IList<MCode> ObjectCodes = new List<MCode>();
    [JsonProperty(PropertyName = "presentationRenditionCodes")]
    public IList<MCode> PresentationRenditionCodes = new List<MCode>();

    #region Life cycle

    //Constructor
    public MDCObjectMail() {
      InitializeSpecificFields();
    }

    //Copy constructor
    public MDCObjectMail(MDCObjectMail toCopy) : base(toCopy) {
      SendMode = toCopy.SendMode;
      // The code lists are new, but they share the same MCode instances as the source.
      ObjectCodes = new List<MCode>(toCopy.ObjectCodes);
      PresentationRenditionCodes = new List<MCode>(toCopy.PresentationRenditionCodes);
      GenerateOverview = toCopy.GenerateOverview;
      GenerateContent = toCopy.GenerateContent;
      DaysOfValidity = toCopy.DaysOfValidity;
      Group = toCopy.Group;
      MaximumNumberOfAttachments = toCopy.MaximumNumberOfAttachments;
      MaximumAttachmentSize = toCopy.MaximumAttachmentSize;
    }

    /// <summary>
    /// Perform lazy initialization.
    /// </summary>
    public override void Initialize() {
      base.Initialize();
      InitializeSpecificFields();
    }
    /// <summary>
    /// Defaults: one attachment and a size limit of 10 * 1024 * 1024 = 10,485,760 bytes (10 MiB).
    /// </summary>
    private void InitializeSpecificFields() {
      MaximumNumberOfAttachments = 1;
      MaximumAttachmentSize = 10 * 1024 * 1024;
    }
    #endregion

    /// <summary>
    /// Send by object link. Sends one or more links to the recipient.
    /// </summary>
    public static readonly string SENDMODE_OBJECT_LINK = "object_link";
    /// <summary>
    /// Send by object overview. Generates an overview per object and sends one or more links to the recipient.
    /// </summary>
    public static readonly string SENDMODE_OBJECT_OVERVIEW = "object_overview";
    /// <summary>
    /// Send by attachment. Sends one or more renditions as attachments.
    /// </summary>
    public static readonly string SENDMODE_RENDITION_ATTACHMENT = "rendition_attachment";
    /// <summary>
    /// Send by standard link. Sends one or more standard links (login, store URL and rendition code) to the recipient.
    /// </summary>
    public static readonly string SENDMODE_RENDITION_STANDARD_LINK = "rendition_standard_link";
    /// <summary>
    /// Send by temporary link. Sends one or more temporary links to the recipient.
    /// </summary>
    public static readonly string SENDMODE_RENDITION_TEMPORARY_LINK = "rendition_temporary_link";

    /// <summary>
    /// Lists every accepted SendMode value; keep it in step with the SENDMODE constants above.
    /// </summary>
    public static readonly string[] ALL_SENDMODE = {
      SENDMODE_OBJECT_LINK, SENDMODE_OBJECT_OVERVIEW, SENDMODE_RENDITION_ATTACHMENT, SENDMODE_RENDITION_STANDARD_LINK, SENDMODE_RENDITION_TEMPORARY_LINK
    };
  }
}
