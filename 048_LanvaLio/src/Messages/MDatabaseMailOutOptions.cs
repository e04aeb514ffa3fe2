/*
 * Holds outgoing mail settings: a sender address and mode, a receipt request, a default and a
 * maximum for temporary link validity, an attachment size limit, permission flags, and recipient
 * user and group lists. Defaults come from InitializeSpecificFields, which the constructor and
 * Initialize run. The copy constructor copies every value and makes new recipient lists.
 */
using System;
using LanvaLio.Enums;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace LanvaLio.Messages
{
	[Serializable]
	public class MDatabaseMailOutOptions : IMessage
	{
		[JsonProperty(PropertyName = "email")]
		public string Email { get; set; }

		[JsonProperty(PropertyName = "senderMode")]
		public EMailOutSenderMode SenderMode { get; set; }

		[JsonProperty(PropertyName = "askForReceipt")]
		public bool AskForReceipt { get; set; }

		[JsonProperty(PropertyName = "temporaryLinkValidityDefault")]
		public int TemporaryLinkValidityDefault { get; set; }

		[JsonProperty(PropertyName = "temporaryLinkValidityMaximum")]
		public int TemporaryLinkValidityMaximum { get; set; }

		[JsonProperty(PropertyName = "attachmentMaxSize")]
		public long AttachmentMaxSize { get; set; }

		[JsonProperty(PropertyName = "allowMailObject")]
		public bool AllowMailObject { get; set; }

		[JsonProperty(PropertyName = "allowSendOut")]
		public bool AllowSendOut { get; set; }

		[JsonProperty(PropertyName = "limitMailRecipient")]
		public bool LimitMailRecipient { get; set; }

		[JsonProperty(PropertyName = "recipientUsers")]
		public IList<MCode> RecipientUsers { get; set; } = new List<MCode>();

		[JsonProperty(PropertyName = "recipientGroups")]
		public IList<MCode> RecipientGroups { get; set; } = new List<MCode>();

		public MDatabaseMailOutOptions()
		{
			InitializeSpecificFields();
		}

		public MDatabaseMailOutOptions(MDatabaseMailOutOptions toCopy)
		{
			Email = toCopy.Email;
			SenderMode = toCopy.SenderMode;
			AskForReceipt = toCopy.AskForReceipt;
			TemporaryLinkValidityDefault = toCopy.TemporaryLinkValidityDefault;
			TemporaryLinkValidityMaximum = toCopy.TemporaryLinkValidityMaximum;
			AttachmentMaxSize = toCopy.AttachmentMaxSize;
			AllowMailObject = toCopy.AllowMailObject;
			AllowSendOut = toCopy.AllowSendOut;
			LimitMailRecipient = toCopy.LimitMailRecipient;
			RecipientUsers = new List<MCode>(toCopy.RecipientUsers);
			RecipientGroups = new List<MCode>(toCopy.RecipientGroups);
		}

		public virtual void Initialize()
		{
			InitializeSpecificFields();
		}

		/// <summary>
		/// Resets only the scalar settings. When Initialize is called on an existing instance,
		/// Email and the recipient lists keep whatever they hold.
		/// </summary>
		private void InitializeSpecificFields()
		{
			SenderMode = EMailOutSenderMode.Static;
			AskForReceipt = false;
			TemporaryLinkValidityDefault = 30;
			// The class does not check the default against the maximum. With these values, the
			// default of 30 stays under the maximum of 365.
			TemporaryLinkValidityMaximum = 365;
			// 10485760 is 10 × 1024 × 1024. The L suffix makes it a long literal to match the
			// property type.
			AttachmentMaxSize = 10485760L;
			AllowMailObject = true;
			AllowSendOut = true;
			LimitMailRecipient = false;
		}
	}
}
