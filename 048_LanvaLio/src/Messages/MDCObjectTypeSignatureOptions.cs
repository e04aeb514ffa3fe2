/*
 * Holds the signing settings for an object type. These are format, level and digest strings, lists
 * of allowed token types and certificate modes with a default for each, a default certificate
 * code, the PAdES mode, the signing certificates and the visible-signature layout. The property
 * initializers create the three lists, so they are never null on a new instance. The constructor
 * and Initialize set PadesSignatureMode to AddMinor and turn visible signatures off. The copy
 * constructor builds new lists and clones DefaultCertificate and VisibleSignatureOptions through
 * their runtime-type copy constructors.
 */
using System;
using Newtonsoft.Json;
using System.Collections.Generic;
using TorroVan.Types;
using LanvaLio.Enums;

namespace LanvaLio.Messages
{
	[Serializable]
	public class MDCObjectTypeSignatureOptions : IMessage
	{
		#region Properties

		[JsonProperty(PropertyName = "signatureFormat")]
		public String SignatureFormat { get; set; }
		[JsonProperty(PropertyName = "signatureLevel")]
		public String SignatureLevel { get; set; }
		[JsonProperty(PropertyName = "signatureDigest")]
		public String SignatureDigest { get; set; }
		/// <summary>
		/// Field initializers run before the constructor body, so this list exists even before
		/// InitializeSpecificFields. Initialize does not clear it.
		/// </summary>
		[JsonProperty(PropertyName = "signatureTokenTypes")]
		public IList<String> SignatureTokenTypes { get; set; } = new List<String>();
		[JsonProperty(PropertyName = "defaultTokenType")]
		public String DefaultTokenType { get; set; }
		[JsonProperty(PropertyName = "signatureCertificateModes")]
		public IList<String> SignatureCertificateModes { get; set; } = new List<String>();
		[JsonProperty(PropertyName = "defaultCertificateMode")]
		public String DefaultCertificateMode { get; set; }
		[JsonProperty(PropertyName = "defaultCertificate")]
		public MCode DefaultCertificate { get; set; }
		/// <summary>
		/// Nullable, but both the constructor and Initialize set it to AddMinor, so it is null only
		/// if a caller or the JSON input sets null.
		/// </summary>
		[JsonProperty(PropertyName = "padesSignatureMode")]
		public EDCObjectTypePadesSignatureMode? PadesSignatureMode { get; set; }
		[JsonProperty(PropertyName = "signingCertificates")]
		public IList<MDCObjectTypeSigningCertificateBaseInfo> SigningCertificates { get; set; } = new List<MDCObjectTypeSigningCertificateBaseInfo>();
		[JsonProperty(PropertyName = "allowVisibleSignature")]
		public Boolean? AllowVisibleSignature { get; set; }
		/// <summary>
		/// Stays null on a new instance; AllowVisibleSignature = false does not create or remove
		/// it.
		/// </summary>
		[JsonProperty(PropertyName = "visibleSignatureOptions")]
		public MDCObjectTypeVisibleSignatureOptions VisibleSignatureOptions { get; set; }

		#endregion

		#region Constructors

		public MDCObjectTypeSignatureOptions()
		{
			InitializeSpecificFields();
		}

		public MDCObjectTypeSignatureOptions(MDCObjectTypeSignatureOptions toCopy)
		{
			SignatureFormat = toCopy.SignatureFormat;
			SignatureLevel = toCopy.SignatureLevel;
			SignatureDigest = toCopy.SignatureDigest;
			// The new list holds the same strings, so adding to or removing from the copy leaves
			// the source list unchanged. A source list set to null makes this throw
			// ArgumentNullException.
			SignatureTokenTypes = new List<String>(toCopy.SignatureTokenTypes);
			DefaultTokenType = toCopy.DefaultTokenType;
			SignatureCertificateModes = new List<String>(toCopy.SignatureCertificateModes);
			DefaultCertificateMode = toCopy.DefaultCertificateMode;
			DefaultCertificate = toCopy.DefaultCertificate != null ? (MCode)Activator.CreateInstance(toCopy.DefaultCertificate.GetType(), toCopy.DefaultCertificate) : null;
			PadesSignatureMode = toCopy.PadesSignatureMode;
			// The list is new but its elements are the same certificate info objects, so editing
			// one certificate through the copy changes the source's as well.
			SigningCertificates = new List<MDCObjectTypeSigningCertificateBaseInfo>(toCopy.SigningCertificates);
			AllowVisibleSignature = toCopy.AllowVisibleSignature;
			// The clone goes through the runtime type's copy constructor, which in turn clones the
			// Image of the visible-signature options.
			VisibleSignatureOptions = toCopy.VisibleSignatureOptions != null ? (MDCObjectTypeVisibleSignatureOptions)Activator.CreateInstance(toCopy.VisibleSignatureOptions.GetType(), toCopy.VisibleSignatureOptions) : null;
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
		/// Only these two fields are reset; the strings, lists, DefaultCertificate and
		/// VisibleSignatureOptions keep their current values.
		/// </summary>
		private void InitializeSpecificFields()
		{
			PadesSignatureMode = EDCObjectTypePadesSignatureMode.AddMinor;
			AllowVisibleSignature = false;
		}

		#endregion
	}
}
