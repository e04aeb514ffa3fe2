using System;
using TorroVan.LowLevel;
using TorroVan.Types;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
	/// <summary>
	/// Implements the SignatureCreateData message
	/// </summary>
	[System.SerializableAttribute()]
	public partial class MSignatureCreateData: MSignatureData
	{
		/// <summary>
		/// Copied by reference; strings are immutable.
		/// </summary>
		[JsonPropertyAttribute(PropertyName = "certificatePassword")]
		public string CertificatePassword;

		/// <summary>
		/// A new instance starts with an empty BinaryData rather than null.
		/// </summary>
		[JsonPropertyAttribute(PropertyName = "certificate")]
		public BinaryData Certificate = new BinaryData();

		/// <summary>
		/// Copy constructor
		/// </summary>
		/// <param name="toCopy">the instance to copy from</param>
		public MSignatureCreateData(MSignatureCreateData toCopy): base(toCopy)
		{
			// The base constructor runs first and copies the signature and base fields before this
			// line.
			CertificatePassword = toCopy.CertificatePassword;
			Certificate = toCopy.Certificate;
		}


		/// <summary>
		/// Default constructor
		/// </summary>
		public MSignatureCreateData()
		{
			// Base defaults are already set when this runs.
			InitializeSpecificFields();
		}

	    /// <summary>
        /// Sets the default field values (non-collections)
        /// </summary>
        public override void Initialize() 
        {
            // Keeps the order base first, then this class.
            base.Initialize();
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
	}
}
