/*
 * Holds the versioning settings for an object type. These are enums for number evolution,
 * replacement, language and translation handling, and encryption, together with storage and input
 * switches, allowed extensions, a size bound and the signing options. The constructor and
 * Initialize apply the same defaults. The copy constructor copies values, makes a new
 * AllowedExtensions list that holds the same MCode elements, and clones SignatureOptions through
 * its runtime type.
 */
using System;
using Newtonsoft.Json;
using System.Collections.Generic;
using TorroVan.Types;
using LanvaLio.Enums;

namespace LanvaLio.Messages
{
	[Serializable]
	public class MDCObjectTypeVersionOptions : IMessage
	{
		#region Properties

		[JsonProperty(PropertyName = "numberEvolution")]
		public EDCObjectTypeVersionNumberEvolution NumberEvolution { get; set; }
		[JsonProperty(PropertyName = "replacement")]
		public EDCObjectTypeVersionReplacement Replacement { get; set; }
		[JsonProperty(PropertyName = "replacementMode")]
		public EDCObjectTypeVersionReplacementMode ReplacementMode { get; set; }
		[JsonProperty(PropertyName = "languageMode")]
		public EDCObjectTypeVersionLanguageMode LanguageMode { get; set; }
		[JsonProperty(PropertyName = "translationEvolution")]
		public EDCObjectTypeVersionTranslationEvolution TranslationEvolution { get; set; }
		[JsonProperty(PropertyName = "mandatory")]
		public Boolean Mandatory { get; set; }
		[JsonProperty(PropertyName = "encryption")]
		public EDCObjectTypeVersionEncryption Encryption { get; set; }
		[JsonProperty(PropertyName = "allowsInternalStorage")]
		public Boolean AllowsInternalStorage { get; set; }
		[JsonProperty(PropertyName = "allowsUpload")]
		public Boolean AllowsUpload { get; set; }
		[JsonProperty(PropertyName = "allowsScanApplet")]
		public Boolean AllowsScanApplet { get; set; }
		[JsonProperty(PropertyName = "allowsDocumentTrackingBarcodes")]
		public Boolean AllowsDocumentTrackingBarcodes { get; set; }
		[JsonProperty(PropertyName = "allowsExternalStorage")]
		public Boolean AllowsExternalStorage { get; set; }
		[JsonProperty(PropertyName = "allowsHyperlink")]
		public Boolean AllowsHyperlink { get; set; }
		[JsonProperty(PropertyName = "allowsTemplate")]
		public Boolean AllowsTemplate { get; set; }
		[JsonProperty(PropertyName = "defaultMode")]
		public EDCObjectTypeVersionDefaultMode? DefaultMode { get; set; }
		/// <summary>
		/// Created by the initializer and never cleared by Initialize, so a reset keeps the allowed
		/// extensions.
		/// </summary>
		[JsonProperty(PropertyName = "allowedExtensions")]
		public IList<MCode> AllowedExtensions { get; set; } = new List<MCode>();
		/// <summary>
		/// Nullable, but the reset sets it to -1 rather than null, so null appears only when set by
		/// a caller or by JSON.
		/// </summary>
		[JsonProperty(PropertyName = "bcMaxSize")]
		public Int64? BcMaxSize { get; set; }
		[JsonProperty(PropertyName = "allowSignature")]
		public Boolean AllowSignature { get; set; }
		/// <summary>
		/// Neither the constructor nor Initialize creates this object, and setting AllowSignature
		/// does not create one either, so it stays null until assigned.
		/// </summary>
		[JsonProperty(PropertyName = "signatureOptions")]
		public MDCObjectTypeSignatureOptions SignatureOptions { get; set; }

		#endregion

		#region Constructors

		public MDCObjectTypeVersionOptions()
		{
			InitializeSpecificFields();
		}

		public MDCObjectTypeVersionOptions(MDCObjectTypeVersionOptions toCopy)
		{
			NumberEvolution = toCopy.NumberEvolution;
			Replacement = toCopy.Replacement;
			ReplacementMode = toCopy.ReplacementMode;
			LanguageMode = toCopy.LanguageMode;
			TranslationEvolution = toCopy.TranslationEvolution;
			Mandatory = toCopy.Mandatory;
			Encryption = toCopy.Encryption;
			AllowsInternalStorage = toCopy.AllowsInternalStorage;
			AllowsUpload = toCopy.AllowsUpload;
			AllowsScanApplet = toCopy.AllowsScanApplet;
			AllowsDocumentTrackingBarcodes = toCopy.AllowsDocumentTrackingBarcodes;
			AllowsExternalStorage = toCopy.AllowsExternalStorage;
			AllowsHyperlink = toCopy.AllowsHyperlink;
			AllowsTemplate = toCopy.AllowsTemplate;
			DefaultMode = toCopy.DefaultMode;
			// The list is new but its MCode elements are shared with the source, unlike the single
			// MCode fields elsewhere, which are cloned.
			AllowedExtensions = new List<MCode>(toCopy.AllowedExtensions);
			BcMaxSize = toCopy.BcMaxSize;
			AllowSignature = toCopy.AllowSignature;
			// The clone uses MDCObjectTypeSignatureOptions(toCopy) or a subclass's copy
			// constructor, so its lists are new as well.
			SignatureOptions = toCopy.SignatureOptions != null ? (MDCObjectTypeSignatureOptions)Activator.CreateInstance(toCopy.SignatureOptions.GetType(), toCopy.SignatureOptions) : null;
		}

		#endregion

		#region IMessage members

		public virtual void Initialize()
		{
			InitializeSpecificFields();
		}

		#endregion

		#region Initialization methods

		/// <summary>
		/// After this runs, Mandatory, AllowsInternalStorage, AllowsUpload, AllowsScanApplet and
		/// AllowsDocumentTrackingBarcodes are true. External storage, hyperlink, template and
		/// signature are false. AllowedExtensions and SignatureOptions keep their values.
		/// </summary>
		private void InitializeSpecificFields()
		{
			NumberEvolution = EDCObjectTypeVersionNumberEvolution.Line;
			Replacement = EDCObjectTypeVersionReplacement.None;
			ReplacementMode = EDCObjectTypeVersionReplacementMode.Automatic;
			LanguageMode = EDCObjectTypeVersionLanguageMode.Optional;
			TranslationEvolution = EDCObjectTypeVersionTranslationEvolution.None;
			Mandatory = true;
			Encryption = EDCObjectTypeVersionEncryption.DefaultNo;
			AllowsInternalStorage = true;
			AllowsUpload = true;
			AllowsScanApplet = true;
			AllowsDocumentTrackingBarcodes = true;
			AllowsExternalStorage = false;
			AllowsHyperlink = false;
			AllowsTemplate = false;
			DefaultMode = EDCObjectTypeVersionDefaultMode.Upload;
			// A plain assignment of -1; the nullable Int64 gets a concrete value, not null.
			BcMaxSize = -1;
			AllowSignature = false;
		}

		#endregion
	}
}
