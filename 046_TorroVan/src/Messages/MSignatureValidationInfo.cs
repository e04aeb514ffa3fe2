/*
 * Holds the result of validating one signature: a status code, the signer, signature and
 * validation times, format, indication, and free-text detail and diagnostic strings. It derives
 * from no message class, so Initialize is virtual here and only runs the empty
 * InitializeSpecificFields. The copy constructor copies each field by value and rebuilds Id as a
 * new instance of its runtime type.
 */
using System;
using TorroVan.LowLevel;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
	/// <summary>
	/// Implements the SignatureValidationInfo message
	/// </summary>
	[System.SerializableAttribute()]
	public partial class MSignatureValidationInfo: IMessage
	{
		/// <summary>
		/// These are the same three strings as MSignatureInfo's VALIDATIONSTATE constants, so a
		/// Status can be compared directly with that state. Unlike there, Status gets no default
		/// and stays null until set.
		/// </summary>
		public static readonly string STATUS_VALID = "V";
		public static readonly string STATUS_INVALID = "I";
		public static readonly string STATUS_INDETERMINATE = "U";
		/// <summary>
		/// All valid values for attribute Status
		/// </summary>
		public static readonly string[] ALL_STATUS = { STATUS_VALID,STATUS_INVALID,STATUS_INDETERMINATE };

		[JsonPropertyAttribute(PropertyName = "id")]
		public MCode Id;

		[JsonPropertyAttribute(PropertyName = "status")]
		public string Status;

		[JsonPropertyAttribute(PropertyName = "signedBy")]
		public string SignedBy;

		/// <summary>
		/// SignatureTime and ValidationDate are non-nullable, so unset ones hold DateTime.MinValue
		/// and are still serialized.
		/// </summary>
		[JsonPropertyAttribute(PropertyName = "signatureTime")]
		public DateTime SignatureTime;

		[JsonPropertyAttribute(PropertyName = "format")]
		public string Format;

		[JsonPropertyAttribute(PropertyName = "indication")]
		public string Indication;

		[JsonPropertyAttribute(PropertyName = "validationDate")]
		public DateTime ValidationDate;

		[JsonPropertyAttribute(PropertyName = "detailedMessage")]
		public string DetailedMessage;

		[JsonPropertyAttribute(PropertyName = "diagnosticData")]
		public string DiagnosticData;

		/// <summary>
		/// Copy constructor
		/// </summary>
		/// <param name="toCopy">the instance to copy from</param>
		public MSignatureValidationInfo(MSignatureValidationInfo toCopy)
		{
			Id = toCopy.Id != null ? (MCode) Activator.CreateInstance(toCopy.Id.GetType(), toCopy.Id) : null;
			Status = toCopy.Status;
			SignedBy = toCopy.SignedBy;
			SignatureTime = toCopy.SignatureTime;
			Format = toCopy.Format;
			Indication = toCopy.Indication;
			ValidationDate = toCopy.ValidationDate;
			DetailedMessage = toCopy.DetailedMessage;
			DiagnosticData = toCopy.DiagnosticData;
		}


		/// <summary>
		/// Default constructor
		/// </summary>
		public MSignatureValidationInfo()
		{
			InitializeSpecificFields();
		}

	    /// <summary>
        /// Sets the default field values (non-collections)
        /// </summary>
        public virtual void Initialize() 
        {
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
	}
}
