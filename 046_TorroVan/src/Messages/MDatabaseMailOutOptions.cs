using System;
using System.Collections.Generic;
using TorroVan.LowLevel;
using Newtonsoft.Json;

namespace TorroVan.Messages {
  [Serializable()]
  public class MDatabaseMailOutOptions : IMessage {
    [JsonProperty(PropertyName = "email")]
    public string Email;

    [JsonProperty(PropertyName = "senderMode")]
    public string SenderMode;
    public static readonly string SENDERMODE_NONE = "N";
    public static readonly string SENDERMODE_REPLYTO = "R";
    public static readonly string SENDERMODE_FROM = "F";
    public static readonly string SENDERMODE_STATIC = "S";
    /// <summary>
    /// The default is STATIC, not NONE, even though NONE is listed first.
    /// </summary>
    public static readonly string[] ALL_SENDERMODE = { SENDERMODE_NONE, SENDERMODE_REPLYTO, SENDERMODE_FROM, SENDERMODE_STATIC };

    [JsonProperty(PropertyName = "askForReceipt")]
    public bool AskForReceipt;

    [JsonProperty(PropertyName = "temporaryLinkValidityDefault")]
    public int TemporaryLinkValidityDefault;

    [JsonProperty(PropertyName = "temporaryLinkValidityMaximum")]
    public int TemporaryLinkValidityMaximum;

    [JsonProperty(PropertyName = "attachmentMaxSize")]
    public long AttachmentMaxSize;

    [JsonProperty(PropertyName = "allowMailObject")]
    public bool AllowMailObject;

    [JsonProperty(PropertyName = "allowSendOut")]
    public bool AllowSendOut;

    [JsonProperty(PropertyName = "allowHTML")]
    public bool AllowHTML;

    [JsonProperty(PropertyName = "hidePwdInBodyInput")]
    public bool HidePwdInBodyInput;

    [JsonProperty(PropertyName = "limitMailRecipient")]
    public bool LimitMailRecipient;

    [JsonProperty(PropertyName = "recipientUsers")]
    public IList<MCode> RecipientUsers = new List<MCode>();

    [JsonProperty(PropertyName = "recipientGroups")]
    public IList<MCode> RecipientGroups = new List<MCode>();

    public MDatabaseMailOutOptions() {
      InitializeSpecificFields(); 
    }

    /// <summary>
    /// Both recipient lists are copied into new containers, but the MCode entries in them are
    /// shared with the source.
    /// </summary>
    public MDatabaseMailOutOptions(MDatabaseMailOutOptions toCopy) {
      this.Email = toCopy.Email;
      this.SenderMode = toCopy.SenderMode;
      this.AskForReceipt = toCopy.AskForReceipt;
      this.TemporaryLinkValidityDefault = toCopy.TemporaryLinkValidityDefault;
      this.TemporaryLinkValidityMaximum = toCopy.TemporaryLinkValidityMaximum;
      this.AttachmentMaxSize = toCopy.AttachmentMaxSize;
      this.AllowMailObject = toCopy.AllowMailObject;
      this.AllowSendOut = toCopy.AllowSendOut;
      this.AllowHTML = toCopy.AllowHTML;
      this.HidePwdInBodyInput = toCopy.HidePwdInBodyInput;
      this.LimitMailRecipient = toCopy.LimitMailRecipient;
      this.RecipientUsers = new List<MCode>(toCopy.RecipientUsers);
      this.RecipientGroups = new List<MCode>(toCopy.RecipientGroups);
    }


    public virtual void Initialize() {
      InitializeSpecificFields();
    }

    private void InitializeSpecificFields() {
      SenderMode = SENDERMODE_STATIC;
      AskForReceipt = false;
      // The maximum of 365 is at least the default of 30. Nothing here checks the default against
      // the maximum after either one is changed.
      TemporaryLinkValidityDefault = 30;
      TemporaryLinkValidityMaximum = 365;
      // This is 10 × 1024 × 1024 bytes, which is 10 MiB.
      AttachmentMaxSize = 10485760L;
      AllowMailObject = true;
      AllowSendOut = true;
      AllowHTML = true;
      HidePwdInBodyInput = false;
      LimitMailRecipient = false;
    }
  }
}
