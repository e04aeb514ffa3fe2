/*
 * Carries object-type search filters and per-object-type option blocks (signature, signing
 * certificate, version, visible signature, WebDAV) as JSON-serializable message objects. Each
 * class exposes public fields keyed by Newtonsoft JsonProperty names, and string code constants
 * with an ALL_ array per group. Defaults are set by a private InitializeSpecificFields, which the
 * parameterless constructor and the virtual Initialize both call. The copy constructors rebuild
 * nested objects through Activator but copy lists shallowly. The option blocks nest: version
 * options hold signature options, which hold visible-signature options and a list of
 * signing-certificate infos.
 */
using System;
using TorroVan.LowLevel;
using System.Collections.Generic;
using Newtonsoft.Json;
using TorroVan.Types;

namespace TorroVan.Messages 
{

    /// <summary>
    /// Search filter set for object types: text fields, MCode links and nullable flags, with sort
    /// column codes listed in the SORTING_SORTCOLUMN_ constants.
    /// </summary>
    [Serializable]
	public class MDCObjectTypeSearchCriteria : MSearchCriteria 
    {
		/// <summary>
		/// These are static readonly, not const, so their values are assigned during type
		/// initialization, in textual order.
		/// </summary>
		public static readonly string SORTING_SORTCOLUMN_CODE = "CODE";
		public static readonly string SORTING_SORTCOLUMN_LABEL = "LABEL";
		public static readonly string SORTING_SORTCOLUMN_DESCRIPTION = "DESCRIPTION";
		public static readonly string SORTING_SORTCOLUMN_CLASS = "CLASS";
        /// <summary>
        /// Built from the four constants above; static initializers run top to bottom, so moving
        /// this array above them would fill it with nulls. Every ALL_ array in these classes
        /// depends on the same ordering.
        /// </summary>
        public static readonly string[] ALL_SORTING_SORTCOLUMN = new[] {SORTING_SORTCOLUMN_CODE, SORTING_SORTCOLUMN_LABEL, SORTING_SORTCOLUMN_DESCRIPTION, SORTING_SORTCOLUMN_CLASS};

        /// <summary>
        /// JsonProperty fixes the wire key. The C# field can be renamed freely, but changing
        /// PropertyName changes the JSON that peers see.
        /// </summary>
        [JsonProperty(PropertyName = "codeContaining")]
		public string CodeContaining;

        [JsonProperty(PropertyName = "labelContaining")]
		public string LabelContaining;

        [JsonProperty(PropertyName = "descriptionContaining")]
		public string DescriptionContaining;

        [JsonProperty(PropertyName = "ofClass")]
		public MCode OfClass;

        [JsonProperty(PropertyName = "filterOnIndexCard")]
		public MDCObjectSearchFilterGroup FilterOnIndexCard;

        /// <summary>
        /// The flags are bool?, so each has three states (null, true, false), and the copy
        /// constructor carries null through unchanged.
        /// </summary>
        [JsonProperty(PropertyName = "isRoot")]
		public bool? IsRoot;

        [JsonProperty(PropertyName = "isOrphan")]
		public bool? IsOrphan;

        [JsonProperty(PropertyName = "canBeCreatedAnywhere")]
		public bool? CanBeCreatedAnywhere;

        [JsonProperty(PropertyName = "canBeQuicksearched")]
		public bool? CanBeQuicksearched;

        [JsonProperty(PropertyName = "canHaveBinaryContent")]
		public bool? CanHaveBinaryContent;

        [JsonProperty(PropertyName = "canHaveCrossLinks")]
		public bool? CanHaveCrossLinks;

        [JsonProperty(PropertyName = "canHaveSavedQueryData")]
		public bool? CanHaveSavedQueryData;

        [JsonProperty(PropertyName = "canHaveRendition")]
		public bool? CanHaveRendition;

        [JsonProperty(PropertyName = "canHaveThumbnail")]
		public bool? CanHaveThumbnail;

        [JsonProperty(PropertyName = "hasShortcutData")]
		public bool? HasShortcutData;

        [JsonProperty(PropertyName = "parentsOf")]
		public MCode ParentsOf;

        [JsonProperty(PropertyName = "childrenOf")]
		public MCode ChildrenOf;

        [JsonProperty(PropertyName = "relatedToIndexModel")]
		public MCode RelatedToIndexModel;

        [JsonProperty(PropertyName = "usingDefaultACL")]
		public MCode UsingDefaultACL;

        [JsonProperty(PropertyName = "canHaveSignature")]
		public bool? CanHaveSignature;

		/// <summary>
		/// Runs the base constructor first, then this class's defaults, of which there are none at
		/// present.
		/// </summary>
		public MDCObjectTypeSearchCriteria() : base() 
		{
			InitializeSpecificFields();
		}
		

		/// <summary>
		/// Strings and bool? values are copied directly. Each non-null MCode and the filter group
		/// is rebuilt by Activator.CreateInstance on its runtime type, so that type needs a public
		/// constructor accepting the object, or MissingMethodException is thrown. Null references
		/// stay null, and toCopy itself must not be null.
		/// </summary>
		public MDCObjectTypeSearchCriteria(MDCObjectTypeSearchCriteria toCopy) : base(toCopy) 
        {
			CodeContaining = toCopy.CodeContaining;
			LabelContaining = toCopy.LabelContaining;
			DescriptionContaining = toCopy.DescriptionContaining;
			// Example: if OfClass holds a subclass of MCode, the copy is a new instance of that
			// same subclass, not a plain MCode and not the same reference.
			OfClass = (toCopy.OfClass!=null) ? (MCode)Activator.CreateInstance(toCopy.OfClass.GetType(), toCopy.OfClass) : null;
			FilterOnIndexCard = (toCopy.FilterOnIndexCard!=null) ? (MDCObjectSearchFilterGroup)Activator.CreateInstance(toCopy.FilterOnIndexCard.GetType(), toCopy.FilterOnIndexCard) : null;
			IsRoot = toCopy.IsRoot;
			IsOrphan = toCopy.IsOrphan;
			CanBeCreatedAnywhere = toCopy.CanBeCreatedAnywhere;
			CanBeQuicksearched = toCopy.CanBeQuicksearched;
			CanHaveBinaryContent = toCopy.CanHaveBinaryContent;
			CanHaveCrossLinks = toCopy.CanHaveCrossLinks;
			CanHaveSavedQueryData = toCopy.CanHaveSavedQueryData;
			CanHaveRendition = toCopy.CanHaveRendition;
			CanHaveThumbnail = toCopy.CanHaveThumbnail;
			HasShortcutData = toCopy.HasShortcutData;
			ParentsOf = (toCopy.ParentsOf!=null) ? (MCode)Activator.CreateInstance(toCopy.ParentsOf.GetType(), toCopy.ParentsOf) : null;
			ChildrenOf = (toCopy.ChildrenOf!=null) ? (MCode)Activator.CreateInstance(toCopy.ChildrenOf.GetType(), toCopy.ChildrenOf) : null;
			RelatedToIndexModel = (toCopy.RelatedToIndexModel!=null) ? (MCode)Activator.CreateInstance(toCopy.RelatedToIndexModel.GetType(), toCopy.RelatedToIndexModel) : null;
			UsingDefaultACL = (toCopy.UsingDefaultACL!=null) ? (MCode)Activator.CreateInstance(toCopy.UsingDefaultACL.GetType(), toCopy.UsingDefaultACL) : null;
			CanHaveSignature = toCopy.CanHaveSignature;
		}
		

		/// <summary>
		/// Calls the base reset first, so any defaults this class sets for the same fields win.
		/// This class's own set is empty.
		/// </summary>
		public override void Initialize() 
        {
			base.Initialize();
			InitializeSpecificFields();
		}
		

		/// <summary>
		/// Private, hence not virtual: each class in the chain runs only its own version, and a
		/// subclass extends resets through Initialize instead.
		/// </summary>
		private void InitializeSpecificFields() {}
    }

	/// <summary>
	/// Signing settings for an object type: format, level, digest, allowed token types and
	/// certificate modes with defaults, PAdES mode, certificates, and optional visible-signature
	/// layout.
	/// </summary>
	[Serializable]
	public class MDCObjectTypeSignatureOptions : IMessage 
    {
		public static readonly string SIGNATUREFORMAT_XADES = "X";
		public static readonly string SIGNATUREFORMAT_PADES = "P";
        public static readonly string[] ALL_SIGNATUREFORMAT = new[] {SIGNATUREFORMAT_XADES, SIGNATUREFORMAT_PADES};
		public static readonly string SIGNATURELEVEL_BASELINE_B = "BB";
		public static readonly string SIGNATURELEVEL_BASELINE_T = "BT";
		public static readonly string SIGNATURELEVEL_LT = "LT";
		public static readonly string SIGNATURELEVEL_LTA = "LTA";
        public static readonly string[] ALL_SIGNATURELEVEL = new[] {SIGNATURELEVEL_BASELINE_B, SIGNATURELEVEL_BASELINE_T, SIGNATURELEVEL_LT, SIGNATURELEVEL_LTA};
		public static readonly string SIGNATURETOKENTYPES_P11 = "P11";
		public static readonly string SIGNATURETOKENTYPES_P12 = "P12";
		public static readonly string SIGNATURETOKENTYPES_JKS = "JKS";
        public static readonly string[] ALL_SIGNATURETOKENTYPES = new[] {SIGNATURETOKENTYPES_P11, SIGNATURETOKENTYPES_P12, SIGNATURETOKENTYPES_JKS};
		/// <summary>
		/// These reuse the SIGNATURETOKENTYPES_ strings, so DefaultTokenType compares equal to
		/// matching entries of SignatureTokenTypes. Nothing here checks that the default is one of
		/// the listed types.
		/// </summary>
		public static readonly string DEFAULTTOKENTYPE_P11 = "P11";
		public static readonly string DEFAULTTOKENTYPE_P12 = "P12";
		public static readonly string DEFAULTTOKENTYPE_JKS = "JKS";
        public static readonly string[] ALL_DEFAULTTOKENTYPE = new[] {DEFAULTTOKENTYPE_P11, DEFAULTTOKENTYPE_P12, DEFAULTTOKENTYPE_JKS};
		public static readonly string SIGNATURECERTIFICATEMODES_UPLOAD = "UPL";
		public static readonly string SIGNATURECERTIFICATEMODES_OBJECT_TYPE = "OTY";
		public static readonly string SIGNATURECERTIFICATEMODES_USER = "USR";
        public static readonly string[] ALL_SIGNATURECERTIFICATEMODES = new[] {SIGNATURECERTIFICATEMODES_UPLOAD, SIGNATURECERTIFICATEMODES_OBJECT_TYPE, SIGNATURECERTIFICATEMODES_USER};
		/// <summary>
		/// Same strings as SIGNATURECERTIFICATEMODES_, so DefaultCertificateMode can be matched
		/// against SignatureCertificateModes entries. Membership is not enforced here.
		/// </summary>
		public static readonly string DEFAULTCERTIFICATEMODE_UPLOAD = "UPL";
		public static readonly string DEFAULTCERTIFICATEMODE_OBJECT_TYPE = "OTY";
		public static readonly string DEFAULTCERTIFICATEMODE_USER = "USR";
        public static readonly string[] ALL_DEFAULTCERTIFICATEMODE = new[] {DEFAULTCERTIFICATEMODE_UPLOAD, DEFAULTCERTIFICATEMODE_OBJECT_TYPE, DEFAULTCERTIFICATEMODE_USER};
		public static readonly string PADESSIGNATUREMODE_ADD_MINOR = "AMI";
		public static readonly string PADESSIGNATUREMODE_ADD_MAJOR = "AMA";
		public static readonly string PADESSIGNATUREMODE_REPLACE = "REP";
        public static readonly string[] ALL_PADESSIGNATUREMODE = new[] {PADESSIGNATUREMODE_ADD_MINOR, PADESSIGNATUREMODE_ADD_MAJOR, PADESSIGNATUREMODE_REPLACE};

        [JsonProperty(PropertyName = "signatureFormat")]
		public string SignatureFormat;

        [JsonProperty(PropertyName = "signatureLevel")]
		public string SignatureLevel;

        [JsonProperty(PropertyName = "signatureDigest")]
		public string SignatureDigest;

        /// <summary>
        /// Collection fields start as empty lists, so a freshly constructed instance never has them
        /// null.
        /// </summary>
        [JsonProperty(PropertyName = "signatureTokenTypes")]
		public IList<string> SignatureTokenTypes = new List<string>();

        [JsonProperty(PropertyName = "defaultTokenType")]
		public string DefaultTokenType;

        [JsonProperty(PropertyName = "signatureCertificateModes")]
		public IList<string> SignatureCertificateModes = new List<string>();

        [JsonProperty(PropertyName = "defaultCertificateMode")]
		public string DefaultCertificateMode;

        [JsonProperty(PropertyName = "defaultCertificate")]
		public MCode DefaultCertificate;

        [JsonProperty(PropertyName = "padesSignatureMode")]
		public string PadesSignatureMode;

        /// <summary>
        /// Typed as the base info, so this list can also hold
        /// MDCObjectTypeSigningCertificateCreateData entries.
        /// </summary>
        [JsonProperty(PropertyName = "signingCertificates")]
		public IList<MDCObjectTypeSigningCertificateBaseInfo> SigningCertificates = new List<MDCObjectTypeSigningCertificateBaseInfo>();

        [JsonProperty(PropertyName = "allowVisibleSignature")]
		public bool? AllowVisibleSignature;

        [JsonProperty(PropertyName = "visibleSignatureOptions")]
		public MDCObjectTypeVisibleSignatureOptions VisibleSignatureOptions;

		public MDCObjectTypeSignatureOptions() 
		{
			InitializeSpecificFields();
		}
		

		/// <summary>
		/// Applies no defaults; every field comes from toCopy. The field initializers still run
		/// first, and their empty lists are then replaced. new List&lt;T&gt;(...) throws
		/// ArgumentNullException if toCopy's list is null.
		/// </summary>
		public MDCObjectTypeSignatureOptions(MDCObjectTypeSignatureOptions toCopy) 
        {
			SignatureFormat = toCopy.SignatureFormat;
			SignatureLevel = toCopy.SignatureLevel;
			SignatureDigest = toCopy.SignatureDigest;
			SignatureTokenTypes = new List<string>(toCopy.SignatureTokenTypes);
			DefaultTokenType = toCopy.DefaultTokenType;
			SignatureCertificateModes = new List<string>(toCopy.SignatureCertificateModes);
			DefaultCertificateMode = toCopy.DefaultCertificateMode;
			// DefaultCertificate and VisibleSignatureOptions are cloned by runtime type, so each
			// needs a constructor taking its own type.
			DefaultCertificate = (toCopy.DefaultCertificate!=null) ? (MCode)Activator.CreateInstance(toCopy.DefaultCertificate.GetType(), toCopy.DefaultCertificate) : null;
			PadesSignatureMode = toCopy.PadesSignatureMode;
			// A new list object, but the certificate entries are the same references as in toCopy,
			// so editing an entry shows in both copies.
			SigningCertificates = new List<MDCObjectTypeSigningCertificateBaseInfo>(toCopy.SigningCertificates);
			AllowVisibleSignature = toCopy.AllowVisibleSignature;
			VisibleSignatureOptions = (toCopy.VisibleSignatureOptions!=null) ? (MDCObjectTypeVisibleSignatureOptions)Activator.CreateInstance(toCopy.VisibleSignatureOptions.GetType(), toCopy.VisibleSignatureOptions) : null;
		}
		

		/// <summary>
		/// Resets only PadesSignatureMode and AllowVisibleSignature. Format, level, digest, lists
		/// and nested options keep their current values.
		/// </summary>
		public virtual void Initialize() {
			InitializeSpecificFields();
		}
		

		/// <summary>
		/// New instances start in add-minor PAdES mode with visible signatures disallowed. Every
		/// other field stays null or an empty list.
		/// </summary>
		private void InitializeSpecificFields() {
			PadesSignatureMode = PADESSIGNATUREMODE_ADD_MINOR;
			AllowVisibleSignature = false;
		}
    }

	/// <summary>
	/// Adds no fields. Its constructors and Initialize only chain to MSigningCertificateBaseInfo
	/// plus an empty private default step.
	/// </summary>
	[Serializable]
	public class MDCObjectTypeSigningCertificateBaseInfo : MSigningCertificateBaseInfo 
    {
		public MDCObjectTypeSigningCertificateBaseInfo() 
		{
			InitializeSpecificFields();
		}
		

		/// <summary>
		/// The body is empty, so all copying happens in the base copy constructor.
		/// </summary>
		public MDCObjectTypeSigningCertificateBaseInfo(MDCObjectTypeSigningCertificateBaseInfo toCopy) : base(toCopy) 
        {
		}

		public override void Initialize() 
        {
			base.Initialize();
			InitializeSpecificFields();
		}
		

		private void InitializeSpecificFields() {}
    }

	/// <summary>
	/// Signing-certificate info plus the certificate's binary payload, for use when creating a
	/// certificate.
	/// </summary>
	[Serializable]
	public class MDCObjectTypeSigningCertificateCreateData : MDCObjectTypeSigningCertificateBaseInfo 
    {

        /// <summary>
        /// Each new instance gets its own BinaryData rather than null.
        /// </summary>
        [JsonProperty(PropertyName = "binaryData")]
		public BinaryData BinaryData = new BinaryData();
		

		public MDCObjectTypeSigningCertificateCreateData() 
		{
			InitializeSpecificFields();
		}
		

		/// <summary>
		/// BinaryData refers to the same BinaryData object as toCopy's.
		/// </summary>
		public MDCObjectTypeSigningCertificateCreateData(MDCObjectTypeSigningCertificateCreateData toCopy) : base(toCopy) 
        {
			// Unlike the Activator clones elsewhere here, this is a plain reference assignment, so
			// a null BinaryData in toCopy yields null here.
			BinaryData = toCopy.BinaryData;
		}

		/// <summary>
		/// Leaves BinaryData untouched, so a reset keeps the payload.
		/// </summary>
		public override void Initialize() 
        {
			base.Initialize();
			InitializeSpecificFields();
		}
		
		private void InitializeSpecificFields() {}
    }
    
	/// <summary>
	/// Version handling rules for an object type: numbering, replacement, language, encryption,
	/// allowed content sources with a default source, barcode size, signing and allowed extensions.
	/// </summary>
	[Serializable]
	public class MDCObjectTypeVersionOptions : IMessage 
    {
		/// <summary>
		/// Codes repeat across groups: "N" is NONE for number evolution, replacement and
		/// translation evolution but FORBIDDEN for Encryption, "A" is REPLACEMENT_ALL and
		/// REPLACEMENTMODE_AUTOMATIC, and "M" is MANUAL and MULTIPLE. A code only has meaning
		/// together with the field that holds it.
		/// </summary>
		public static readonly string NUMBEREVOLUTION_NONE = "N";
		public static readonly string NUMBEREVOLUTION_LINE = "L";
		public static readonly string NUMBEREVOLUTION_TREE = "T";
        public static readonly string[] ALL_NUMBEREVOLUTION = new[] {NUMBEREVOLUTION_NONE, NUMBEREVOLUTION_LINE, NUMBEREVOLUTION_TREE};
		public static readonly string REPLACEMENT_NONE = "N";
		public static readonly string REPLACEMENT_WORKING = "W";
		public static readonly string REPLACEMENT_ALL = "A";
        public static readonly string[] ALL_REPLACEMENT = new[] {REPLACEMENT_NONE, REPLACEMENT_WORKING, REPLACEMENT_ALL};
		public static readonly string REPLACEMENTMODE_AUTOMATIC = "A";
		public static readonly string REPLACEMENTMODE_MANUAL = "M";
        public static readonly string[] ALL_REPLACEMENTMODE = new[] {REPLACEMENTMODE_AUTOMATIC, REPLACEMENTMODE_MANUAL};
		public static readonly string LANGUAGEMODE_OPTIONAL = "O";
		public static readonly string LANGUAGEMODE_REQUIRED = "R";
		public static readonly string LANGUAGEMODE_MULTIPLE = "M";
        public static readonly string[] ALL_LANGUAGEMODE = new[] {LANGUAGEMODE_OPTIONAL, LANGUAGEMODE_REQUIRED, LANGUAGEMODE_MULTIPLE};
		public static readonly string TRANSLATIONEVOLUTION_NONE = "N";
		public static readonly string TRANSLATIONEVOLUTION_LINE = "L";
        public static readonly string[] ALL_TRANSLATIONEVOLUTION = new[] {TRANSLATIONEVOLUTION_NONE, TRANSLATIONEVOLUTION_LINE};
		public static readonly string ENCRYPTION_MANDATORY = "Y";
		public static readonly string ENCRYPTION_DEFAULT_YES = "+";
		public static readonly string ENCRYPTION_DEFAULT_NO = "-";
		public static readonly string ENCRYPTION_FORBIDDEN = "N";
        public static readonly string[] ALL_ENCRYPTION = new[] {ENCRYPTION_MANDATORY, ENCRYPTION_DEFAULT_YES, ENCRYPTION_DEFAULT_NO, ENCRYPTION_FORBIDDEN};
		/// <summary>
		/// Each DEFAULTMODE_ value pairs with an Allows* flag, such as UPLOAD with AllowsUpload.
		/// Nothing here checks that DefaultMode names an allowed source.
		/// </summary>
		public static readonly string DEFAULTMODE_UPLOAD = "U";
		public static readonly string DEFAULTMODE_BARCODE = "B";
		public static readonly string DEFAULTMODE_HYPERLINK = "H";
		public static readonly string DEFAULTMODE_SCAN_APPLET = "S";
		public static readonly string DEFAULTMODE_TEMPLATE = "T";
		public static readonly string DEFAULTMODE_EXTERNAL_STORAGE = "E";
        public static readonly string[] ALL_DEFAULTMODE = new[] {DEFAULTMODE_UPLOAD, DEFAULTMODE_BARCODE, DEFAULTMODE_HYPERLINK, DEFAULTMODE_SCAN_APPLET, DEFAULTMODE_TEMPLATE, DEFAULTMODE_EXTERNAL_STORAGE};

        [JsonProperty(PropertyName = "numberEvolution")]
		public string NumberEvolution;

        [JsonProperty(PropertyName = "replacement")]
		public string Replacement;

        [JsonProperty(PropertyName = "replacementMode")]
		public string ReplacementMode;

        [JsonProperty(PropertyName = "languageMode")]
		public string LanguageMode;

        [JsonProperty(PropertyName = "translationEvolution")]
		public string TranslationEvolution;

        /// <summary>
        /// Plain bool, so it is never null. When Json.NET builds this through the parameterless
        /// constructor, keys missing from the JSON keep the defaults set there.
        /// </summary>
        [JsonProperty(PropertyName = "mandatory")]
		public bool Mandatory;

        [JsonProperty(PropertyName = "encryption")]
		public string Encryption;

        [JsonProperty(PropertyName = "allowsInternalStorage")]
		public bool AllowsInternalStorage;

        [JsonProperty(PropertyName = "allowsUpload")]
		public bool AllowsUpload;

        [JsonProperty(PropertyName = "allowsScanApplet")]
		public bool AllowsScanApplet;

        [JsonProperty(PropertyName = "allowsDocumentTrackingBarcodes")]
		public bool AllowsDocumentTrackingBarcodes;

        [JsonProperty(PropertyName = "allowsTemplate")]
		public bool AllowsTemplate;

        [JsonProperty(PropertyName = "allowsExternalStorage")]
		public bool AllowsExternalStorage;

        [JsonProperty(PropertyName = "allowsHyperlink")]
		public bool AllowsHyperlink;

        [JsonProperty(PropertyName = "defaultMode")]
		public string DefaultMode;

        /// <summary>
        /// Nullable, yet the defaults set it to -1, so only copied or deserialized instances carry
        /// null.
        /// </summary>
        [JsonProperty(PropertyName = "bcMaxSize")]
		public long? BcMaxSize;

        [JsonProperty(PropertyName = "allowSignature")]
		public bool AllowSignature;

        /// <summary>
        /// Stays null under the defaults, even though MDCObjectTypeSignatureOptions has defaults of
        /// its own. Callers must create it before use.
        /// </summary>
        [JsonProperty(PropertyName = "signatureOptions")]
		public MDCObjectTypeSignatureOptions SignatureOptions;

        [JsonProperty(PropertyName = "allowedExtensions")]
		public IList<MCode> AllowedExtensions = new List<MCode>();
		

		public MDCObjectTypeVersionOptions() 
		{
			InitializeSpecificFields();
		}
		

		/// <summary>
		/// Scalars are copied directly. AllowedExtensions gets a new list holding the same MCode
		/// references, while SignatureOptions is cloned through its own copy constructor, which in
		/// turn clones its certificate and visible-signature objects.
		/// </summary>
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
			AllowsTemplate = toCopy.AllowsTemplate;
			AllowsExternalStorage = toCopy.AllowsExternalStorage;
			AllowsHyperlink = toCopy.AllowsHyperlink;
			DefaultMode = toCopy.DefaultMode;
			AllowedExtensions = new List<MCode>(toCopy.AllowedExtensions);
			BcMaxSize = toCopy.BcMaxSize;
			AllowSignature = toCopy.AllowSignature;
			SignatureOptions = (toCopy.SignatureOptions!=null) ? (MDCObjectTypeSignatureOptions)Activator.CreateInstance(toCopy.SignatureOptions.GetType(), toCopy.SignatureOptions) : null;
		}
		

		/// <summary>
		/// Resets every scalar option to its default but leaves SignatureOptions and
		/// AllowedExtensions as they are.
		/// </summary>
		public virtual void Initialize() 
        {
			InitializeSpecificFields();
		}
		

		/// <summary>
		/// A new instance allows internal storage, upload, scan applet and tracking barcodes but
		/// not template, external storage or hyperlink. DefaultMode is upload, matching the enabled
		/// AllowsUpload.
		/// </summary>
		private void InitializeSpecificFields() 
        {
			NumberEvolution = NUMBEREVOLUTION_LINE;
			Replacement = REPLACEMENT_NONE;
			ReplacementMode = REPLACEMENTMODE_AUTOMATIC;
			LanguageMode = LANGUAGEMODE_OPTIONAL;
			TranslationEvolution = TRANSLATIONEVOLUTION_NONE;
			Mandatory = true;
			Encryption = ENCRYPTION_DEFAULT_NO;
			AllowsInternalStorage = true;
			AllowsUpload = true;
			AllowsScanApplet = true;
			AllowsDocumentTrackingBarcodes = true;
			AllowsTemplate = false;
			AllowsExternalStorage = false;
			AllowsHyperlink = false;
			DefaultMode = DEFAULTMODE_UPLOAD;
			BcMaxSize = -1;
			AllowSignature = false;
		}
    }

	/// <summary>
	/// Placement and content of a visible signature: page, x/y coordinates, image, image position
	/// relative to the text, and how the text is computed.
	/// </summary>
	[Serializable]
	public class MDCObjectTypeVisibleSignatureOptions : IMessage 
    {
		public static readonly string IMAGEPOSITION_TOP = "TOP";
		public static readonly string IMAGEPOSITION_BOTTOM = "BOTTOM";
		public static readonly string IMAGEPOSITION_LEFT = "LEFT";
		public static readonly string IMAGEPOSITION_RIGHT = "RIGHT";
        public static readonly string[] ALL_IMAGEPOSITION = new[] {IMAGEPOSITION_TOP, IMAGEPOSITION_BOTTOM, IMAGEPOSITION_LEFT, IMAGEPOSITION_RIGHT};
		public static readonly string TEXTCOMPUTEMODE_DEFAULT = "DEF";
		public static readonly string TEXTCOMPUTEMODE_SCRIPT = "SCR";
        public static readonly string[] ALL_TEXTCOMPUTEMODE = new[] {TEXTCOMPUTEMODE_DEFAULT, TEXTCOMPUTEMODE_SCRIPT};

        /// <summary>
        /// No defaults are set for the ints, so page and coordinates start at 0.
        /// </summary>
        [JsonProperty(PropertyName = "pageLocation")]
		public int PageLocation;

        [JsonProperty(PropertyName = "xAxis")]
		public int XAxis;

        [JsonProperty(PropertyName = "yAxis")]
		public int YAxis;

        [JsonProperty(PropertyName = "image")]
		public MString Image;

        [JsonProperty(PropertyName = "imagePosition")]
		public string ImagePosition;

        [JsonProperty(PropertyName = "textComputeMode")]
		public string TextComputeMode;

        [JsonProperty(PropertyName = "computedText")]
		public string ComputedText;

		public MDCObjectTypeVisibleSignatureOptions() 
		{
			InitializeSpecificFields();
		}
		

		/// <summary>
		/// Ints and strings are copied directly. A non-null Image is rebuilt by Activator on its
		/// runtime type, which needs a constructor taking that MString.
		/// </summary>
		public MDCObjectTypeVisibleSignatureOptions(MDCObjectTypeVisibleSignatureOptions toCopy) 
        {
			PageLocation = toCopy.PageLocation;
			XAxis = toCopy.XAxis;
			YAxis = toCopy.YAxis;
			Image = (toCopy.Image!=null) ? (MString)Activator.CreateInstance(toCopy.Image.GetType(), toCopy.Image) : null;
			ImagePosition = toCopy.ImagePosition;
			TextComputeMode = toCopy.TextComputeMode;
			ComputedText = toCopy.ComputedText;
		}
		

		public virtual void Initialize() {
			InitializeSpecificFields();
		}
		

		/// <summary>
		/// Only the text mode gets a default. ImagePosition and ComputedText start null.
		/// </summary>
		private void InitializeSpecificFields() {
			TextComputeMode = TEXTCOMPUTEMODE_DEFAULT;
		}
    }

	/// <summary>
	/// WebDAV exposure of an object type: whether it appears as a file or directory, how saved
	/// files are versioned, and which object types are used for subfolders and files.
	/// </summary>
	[Serializable]
	public class MDCObjectTypeWebDAVOptions : IMessage 
    {
		public static readonly string TYPE_FILE = "F";
		public static readonly string TYPE_DIRECTORY = "D";
        public static readonly string[] ALL_TYPE = new[] {TYPE_FILE, TYPE_DIRECTORY};
		/// <summary>
		/// Versioning codes are the letters "I", "A" and "R" and share no values with the TYPE_
		/// codes.
		/// </summary>
		public static readonly string FILEVERSIONINGPOLICY_MINOR = "I";
		public static readonly string FILEVERSIONINGPOLICY_MAJOR = "A";
		public static readonly string FILEVERSIONINGPOLICY_REPLACE = "R";
        public static readonly string[] ALL_FILEVERSIONINGPOLICY = new[] {FILEVERSIONINGPOLICY_MINOR, FILEVERSIONINGPOLICY_MAJOR, FILEVERSIONINGPOLICY_REPLACE};

        [JsonProperty(PropertyName = "type")]
		public string Type;

        [JsonProperty(PropertyName = "fileVersioningPolicy")]
		public string FileVersioningPolicy;

        [JsonProperty(PropertyName = "subfolderObjectType")]
		public MCode SubfolderObjectType;

        [JsonProperty(PropertyName = "fileObjectType")]
		public MCode FileObjectType;

		public MDCObjectTypeWebDAVOptions() 
		{
			InitializeSpecificFields();
		}
		

		/// <summary>
		/// Type and policy strings are copied directly. Each non-null MCode is cloned by its
		/// runtime type, and nulls stay null.
		/// </summary>
		public MDCObjectTypeWebDAVOptions(MDCObjectTypeWebDAVOptions toCopy) 
        {
			Type = toCopy.Type;
			FileVersioningPolicy = toCopy.FileVersioningPolicy;
			SubfolderObjectType = (toCopy.SubfolderObjectType!=null) ? (MCode)Activator.CreateInstance(toCopy.SubfolderObjectType.GetType(), toCopy.SubfolderObjectType) : null;
			FileObjectType = (toCopy.FileObjectType!=null) ? (MCode)Activator.CreateInstance(toCopy.FileObjectType.GetType(), toCopy.FileObjectType) : null;
		}
		

		public virtual void Initialize() {
			InitializeSpecificFields();
		}
		

		/// <summary>
		/// Empty, so Type and FileVersioningPolicy stay null until assigned.
		/// </summary>
		private void InitializeSpecificFields() {}
    }
}
