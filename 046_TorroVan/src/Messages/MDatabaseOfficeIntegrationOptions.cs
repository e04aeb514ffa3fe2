using System;
using TorroVan.LowLevel;
using Newtonsoft.Json;

namespace TorroVan.Messages {
  [Serializable()]
  public class MDatabaseOfficeIntegrationOptions : IMessage {
    [JsonProperty(PropertyName = "reservation")]
    public string Reservation;
    public static readonly string RESERVATION_YES = "Y";
    public static readonly string RESERVATION_NO = "N";
    public static readonly string RESERVATION_ALWAYS = "A";
    /// <summary>
    /// The codes Y, N and A are shared in meaning by Reservation, Release, Attachment and
    /// AttachmentIndex.
    /// </summary>
    public static readonly string[] ALL_RESERVATION = { RESERVATION_YES, RESERVATION_NO, RESERVATION_ALWAYS };

    [JsonProperty(PropertyName = "release")]
    public string Release;
    public static readonly string RELEASE_YES = "Y";
    public static readonly string RELEASE_NO = "N";
    public static readonly string RELEASE_ALWAYS = "A";
    public static readonly string[] ALL_RELEASE = { RELEASE_YES, RELEASE_NO, RELEASE_ALWAYS };

    [JsonProperty(PropertyName = "version")]
    public string Version;
    public static readonly string VERSION_MAJOR = "J";
    public static readonly string VERSION_MINOR = "I";
    public static readonly string VERSION_ALWAYS = "A";
    public static readonly string[] ALL_VERSION = { VERSION_MAJOR, VERSION_MINOR, VERSION_ALWAYS };

    [JsonProperty(PropertyName = "attachment")]
    public string Attachment;
    public static readonly string ATTACHMENT_YES = "Y";
    public static readonly string ATTACHMENT_NO = "N";
    public static readonly string ATTACHMENT_ALWAYS = "A";
    public static readonly string[] ALL_ATTACHMENT = { ATTACHMENT_YES, ATTACHMENT_NO, ATTACHMENT_ALWAYS };

    [JsonProperty(PropertyName = "format")]
    public string Format;
    public static readonly string FORMAT_ALWAYS = "A";
    public static readonly string FORMAT_MSG = "M";
    public static readonly string FORMAT_EML = "E";
    public static readonly string FORMAT_BODY = "B";
    public static readonly string FORMAT_SPLIT = "S";
    /// <summary>
    /// FORMAT_ALWAYS is listed first, but the default is EML.
    /// </summary>
    public static readonly string[] ALL_FORMAT = { FORMAT_ALWAYS, FORMAT_MSG, FORMAT_EML, FORMAT_BODY, FORMAT_SPLIT };

    [JsonProperty(PropertyName = "attachmentIndex")]
    public string AttachmentIndex;
    public static readonly string ATTACHMENTINDEX_YES = "Y";
    public static readonly string ATTACHMENTINDEX_NO = "N";
    public static readonly string ATTACHMENTINDEX_ALWAYS = "A";
    public static readonly string[] ALL_ATTACHMENTINDEX = { ATTACHMENTINDEX_YES, ATTACHMENTINDEX_NO, ATTACHMENTINDEX_ALWAYS };

    public MDatabaseOfficeIntegrationOptions() {
      InitializeSpecificFields(); 
    }

    public MDatabaseOfficeIntegrationOptions(MDatabaseOfficeIntegrationOptions toCopy) {
      this.Reservation = toCopy.Reservation;
      this.Release = toCopy.Release;
      this.Version = toCopy.Version;
      this.Attachment = toCopy.Attachment;
      this.Format = toCopy.Format;
      this.AttachmentIndex = toCopy.AttachmentIndex;
    }


    public virtual void Initialize() {
      InitializeSpecificFields();
    }

    /// <summary>
    /// Every option gets a non-null default here, unlike most other option messages.
    /// </summary>
    private void InitializeSpecificFields() {
      Reservation = RESERVATION_YES;
      Release = RELEASE_YES;
      Version = VERSION_MAJOR;
      Attachment = ATTACHMENT_YES;
      Format = FORMAT_EML;
      AttachmentIndex = ATTACHMENTINDEX_YES;
    }
  }
}
