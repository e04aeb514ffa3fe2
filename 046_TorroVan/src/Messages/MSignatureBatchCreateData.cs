using System;
using TorroVan.LowLevel;
using TorroVan.Types;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
	/// <summary>
	/// Implements the SignatureBatchCreateData message
	/// </summary>
	[System.SerializableAttribute()]
	public partial class MSignatureBatchCreateData: MSignatureBatchData
	{
		/// <summary>
		/// Copied as a plain string reference by the copy constructor.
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
		public MSignatureBatchCreateData(MSignatureBatchCreateData toCopy): base(toCopy)
		{
			// The base constructor runs first and copies the batch, signature and base fields
			// before this line.
			CertificatePassword = toCopy.CertificatePassword;
			Certificate = toCopy.Certificate;
		}


		/// <summary>
		/// Default constructor
		/// </summary>
		public MSignatureBatchCreateData()
		{
			// Base constructors have already applied their own defaults by this point.
			InitializeSpecificFields();
		}

	    /// <summary>
        /// Sets the default field values (non-collections)
        /// </summary>
        public override void Initialize() 
        {
            // The base runs first, so any default set here would override one set by a base class.
            base.Initialize();
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
	}
}
