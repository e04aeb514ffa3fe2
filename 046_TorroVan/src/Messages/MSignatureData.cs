using System;
using TorroVan.LowLevel;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
	/// <summary>
	/// Implements the SignatureData message
	/// </summary>
	[System.SerializableAttribute()]
	public partial class MSignatureData: MSignatureBaseData
	{
		// signing certificate is loaded from request payload
		public static readonly string CERTIFICATEMODE_UPLOAD = "UPL";
		// signing certificate is loaded from object type definition
		public static readonly string CERTIFICATEMODE_OBJECT_TYPE = "OTY";
		// signing certificate is loaded from user
		public static readonly string CERTIFICATEMODE_USER = "USR";
		/// <summary>
		/// All valid values for attribute CertificateMode
		/// </summary>
		public static readonly string[] ALL_CERTIFICATEMODE = { CERTIFICATEMODE_UPLOAD,CERTIFICATEMODE_OBJECT_TYPE,CERTIFICATEMODE_USER };

		/// <summary>
		/// Expected to be one of ALL_CERTIFICATEMODE. This decides where the signing certificate
		/// comes from: the upload, the object type or the user.
		/// </summary>
		[JsonPropertyAttribute(PropertyName = "certificateMode")]
		public string CertificateMode;

		/// <summary>
		/// Code of the certificate to use. The copy constructor clones it through its runtime type.
		/// </summary>
		[JsonPropertyAttribute(PropertyName = "certificateCode")]
		public MCode CertificateCode;

		/// <summary>
		/// Cloned in the copy constructor via a constructor on its runtime type that takes an
		/// instance of that type.
		/// </summary>
		[JsonPropertyAttribute(PropertyName = "visibleSignatureOption")]
		public MDCObjectTypeVisibleSignatureOptions VisibleSignatureOption;

		/// <summary>
		/// Copy constructor
		/// </summary>
		/// <param name="toCopy">the instance to copy from</param>
		public MSignatureData(MSignatureData toCopy): base(toCopy)
		{
			// The base constructor has already copied the MSignatureBaseData fields.
			CertificateMode = toCopy.CertificateMode;
			CertificateCode = toCopy.CertificateCode != null ? (MCode) Activator.CreateInstance(toCopy.CertificateCode.GetType(), toCopy.CertificateCode) : null;
			// A null option stays null. Otherwise the runtime type must offer a copy constructor
			// or Activator throws.
			VisibleSignatureOption = toCopy.VisibleSignatureOption != null ? (MDCObjectTypeVisibleSignatureOptions) Activator.CreateInstance(toCopy.VisibleSignatureOption.GetType(), toCopy.VisibleSignatureOption) : null;
		}


		/// <summary>
		/// Default constructor
		/// </summary>
		public MSignatureData()
		{
			InitializeSpecificFields();
		}

	    /// <summary>
        /// Sets the default field values (non-collections)
        /// </summary>
        public override void Initialize() 
        {
            // Keeps the order base first, then this class, so defaults from this class win.
            base.Initialize();
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
	}
}
