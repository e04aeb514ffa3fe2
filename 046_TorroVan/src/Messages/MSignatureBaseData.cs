using System;
using TorroVan.LowLevel;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
	/// <summary>
	/// Implements the SignatureBaseData message
	/// </summary>
	[System.SerializableAttribute()]
	public partial class MSignatureBaseData: IMessage
	{
		// signature format
		public static readonly string FORMAT_XADES = "X";
		// signature format
		public static readonly string FORMAT_PADES = "P";
		/// <summary>
		/// All valid values for attribute Format
		/// </summary>
		public static readonly string[] ALL_FORMAT = { FORMAT_XADES,FORMAT_PADES };
		// baseline B
		public static readonly string LEVEL_BASELINE_B = "BB";
		// baseline T
		public static readonly string LEVEL_BASELINE_T = "BT";
		// long term without manifest
		public static readonly string LEVEL_LT = "LT";
		// long term with manifest
		public static readonly string LEVEL_LTA = "LTA";
		/// <summary>
		/// All valid values for attribute Level
		/// </summary>
		public static readonly string[] ALL_LEVEL = { LEVEL_BASELINE_B,LEVEL_BASELINE_T,LEVEL_LT,LEVEL_LTA };
		// key stored on a PKCS11 token
		public static readonly string TOKENTYPE_P11 = "P11";
		// key stored within a PKCS12 token
		public static readonly string TOKENTYPE_P12 = "P12";
		// key stored within a JKS token
		public static readonly string TOKENTYPE_JKS = "JKS";
		/// <summary>
		/// All valid values for attribute TokenType
		/// </summary>
		public static readonly string[] ALL_TOKENTYPE = { TOKENTYPE_P11,TOKENTYPE_P12,TOKENTYPE_JKS };

		/// <summary>
		/// Code of the service provider the signature belongs to. The copy constructor clones it
		/// through its runtime type, so subclasses of MCode keep their type.
		/// </summary>
		[JsonPropertyAttribute(PropertyName = "provider")]
		public MCode Provider;

		[JsonPropertyAttribute(PropertyName = "object")]
		public MCode Object;

		[JsonPropertyAttribute(PropertyName = "version")]
		public MCode Version;

		[JsonPropertyAttribute(PropertyName = "rendition")]
		public MCode Rendition;

		[JsonPropertyAttribute(PropertyName = "user")]
		public MCode User;

		[JsonPropertyAttribute(PropertyName = "signer")]
		public string Signer;

		/// <summary>
		/// Expected to be one of ALL_FORMAT ("X" or "P"). Nothing in this class enforces it.
		/// </summary>
		[JsonPropertyAttribute(PropertyName = "format")]
		public string Format;

		/// <summary>
		/// Expected to be one of ALL_LEVEL. Nothing in this class enforces it.
		/// </summary>
		[JsonPropertyAttribute(PropertyName = "level")]
		public string Level;

		[JsonPropertyAttribute(PropertyName = "digestAlgorithm")]
		public string DigestAlgorithm;

		/// <summary>
		/// Expected to be one of ALL_TOKENTYPE. Nothing in this class enforces it.
		/// </summary>
		[JsonPropertyAttribute(PropertyName = "tokenType")]
		public string TokenType;

		/// <summary>
		/// Default constructor
		/// </summary>
		public MSignatureBaseData()
		{
			// Calls the private initializer, not the virtual Initialize, so a subclass override
			// does not run before the subclass constructor body.
			InitializeSpecificFields();
		}

		/// <summary>
		/// Copy constructor
		/// </summary>
		/// <param name="toCopy">the instance to copy from</param>
		public MSignatureBaseData(MSignatureBaseData toCopy)
		{
			// Each MCode is cloned with Activator.CreateInstance on its runtime type, so that type
			// needs a public constructor taking an instance of itself. A null source field stays
			// null.
			Provider = toCopy.Provider != null ? (MCode) Activator.CreateInstance(toCopy.Provider.GetType(), toCopy.Provider) : null;
			Object = toCopy.Object != null ? (MCode) Activator.CreateInstance(toCopy.Object.GetType(), toCopy.Object) : null;
			Version = toCopy.Version != null ? (MCode) Activator.CreateInstance(toCopy.Version.GetType(), toCopy.Version) : null;
			Rendition = toCopy.Rendition != null ? (MCode) Activator.CreateInstance(toCopy.Rendition.GetType(), toCopy.Rendition) : null;
			User = toCopy.User != null ? (MCode) Activator.CreateInstance(toCopy.User.GetType(), toCopy.User) : null;
			// Strings are immutable, so sharing the reference is an independent copy.
			Signer = toCopy.Signer;
			Format = toCopy.Format;
			Level = toCopy.Level;
			DigestAlgorithm = toCopy.DigestAlgorithm;
			TokenType = toCopy.TokenType;
		}

	    /// <summary>
        /// Sets the default field values (non-collections)
        /// </summary>
        public virtual void Initialize() 
        {
            InitializeSpecificFields();
        }

        /// <summary>
        /// No field defaults here; the code lists are only reference values.
        /// </summary>
        private void InitializeSpecificFields()
        {
        }
	}
}
