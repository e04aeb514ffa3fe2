/*
 * Holds six enum settings for office integration: reservation, release, version, attachment,
 * format and attachment index. The constructor and Initialize set each one to a named member, so a
 * new instance does not depend on the enums' zero values.
 */
using System;
using LanvaLio.Enums;
using Newtonsoft.Json;

namespace LanvaLio.Messages
{
	[Serializable]
	public class MDatabaseOfficeIntegrationOptions : IMessage
	{
		[JsonProperty(PropertyName = "reservation")]
		public EOfficeIntegrationReservation Reservation { get; set; }

		[JsonProperty(PropertyName = "release")]
		public EOfficeIntegrationRelease Release { get; set; }

		[JsonProperty(PropertyName = "version")]
		public EOfficeIntegrationVersion Version { get; set; }

		[JsonProperty(PropertyName = "attachment")]
		public EOfficeIntegrationAttachment Attachment { get; set; }

		[JsonProperty(PropertyName = "format")]
		public EOfficeIntegrationFormat Format { get; set; }

		[JsonProperty(PropertyName = "attachmentIndex")]
		public EOfficeIntegrationAttachmentIndex AttachmentIndex { get; set; }

		public MDatabaseOfficeIntegrationOptions()
		{
			InitializeSpecificFields();
		}

		/// <summary>
		/// Enums are value types, so plain assignment gives a copy independent of the source.
		/// </summary>
		public MDatabaseOfficeIntegrationOptions(MDatabaseOfficeIntegrationOptions toCopy)
		{
			Reservation = toCopy.Reservation;
			Release = toCopy.Release;
			Version = toCopy.Version;
			Attachment = toCopy.Attachment;
			Format = toCopy.Format;
			AttachmentIndex = toCopy.AttachmentIndex;
		}

		public virtual void Initialize()
		{
			InitializeSpecificFields();
		}

		private void InitializeSpecificFields()
		{
			// The defaults are Yes for reservation, release, attachment and attachment index,
			// Major for version, and Eml for format. Newtonsoft.Json sets properties after the
			// default constructor runs, so a JSON payload overrides any of them.
			Reservation = EOfficeIntegrationReservation.Yes;
			Release = EOfficeIntegrationRelease.Yes;
			Version = EOfficeIntegrationVersion.Major;
			Attachment = EOfficeIntegrationAttachment.Yes;
			Format = EOfficeIntegrationFormat.Eml;
			AttachmentIndex = EOfficeIntegrationAttachmentIndex.Yes;
		}
	}
}
