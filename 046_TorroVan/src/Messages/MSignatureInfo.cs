/*
 * Holds one signature's recorded state on top of the fields inherited from MSignatureBaseData: its
 * own code, signing time, validation state and date, and an optional nested
 * MSignatureValidationInfo. The default constructor and Initialize both end in
 * InitializeSpecificFields, so a new or reset instance starts as indeterminate. The copy
 * constructor lets the base copy its fields first, then takes each field here from the source
 * instead of applying that default.
 */
using System;
using TorroVan.LowLevel;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
	/// <summary>
	/// Implements the SignatureInfo message
	/// </summary>
	[System.SerializableAttribute()]
	public partial class MSignatureInfo: MSignatureBaseData
	{
		/// <summary>
		/// These three codes are the only values listed in ALL_VALIDATIONSTATE.
		/// </summary>
		public static readonly string VALIDATIONSTATE_VALID = "V";
		public static readonly string VALIDATIONSTATE_INVALID = "I";
		public static readonly string VALIDATIONSTATE_INDETERMINATE = "U";
		/// <summary>
		/// All valid values for attribute ValidationState
		/// </summary>
		public static readonly string[] ALL_VALIDATIONSTATE = { VALIDATIONSTATE_VALID,VALIDATIONSTATE_INVALID,VALIDATIONSTATE_INDETERMINATE };

		[JsonPropertyAttribute(PropertyName = "code")]
		public MCode Code;

		[JsonPropertyAttribute(PropertyName = "signingTime")]
		public DateTime SigningTime;

		[JsonPropertyAttribute(PropertyName = "validationState")]
		public string ValidationState;

		[JsonPropertyAttribute(PropertyName = "lastValidationDate")]
		public DateTime LastValidationDate;

		[JsonPropertyAttribute(PropertyName = "validationDetails")]
		public MSignatureValidationInfo ValidationDetails;

		/// <summary>
		/// Copy constructor
		/// </summary>
		/// <param name="toCopy">the instance to copy from</param>
		public MSignatureInfo(MSignatureInfo toCopy): base(toCopy)
		{
			// A null code stays null; otherwise Activator builds a new instance of the source's
			// runtime type from the source, so a derived code type stays derived.
			Code = toCopy.Code != null ? (MCode) Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code) : null;
			SigningTime = toCopy.SigningTime;
			ValidationState = toCopy.ValidationState;
			LastValidationDate = toCopy.LastValidationDate;
			ValidationDetails = toCopy.ValidationDetails != null ? (MSignatureValidationInfo) Activator.CreateInstance(toCopy.ValidationDetails.GetType(), toCopy.ValidationDetails) : null;
		}


		/// <summary>
		/// Default constructor
		/// </summary>
		public MSignatureInfo()
		{
			InitializeSpecificFields();
		}

	    /// <summary>
        /// Sets the default field values (non-collections)
        /// </summary>
        public override void Initialize() 
        {
            base.Initialize();
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
			// Runs after base.Initialize, so a reset ends in the indeterminate state. JSON without
			// validationState also keeps it, since Newtonsoft.Json starts from the default
			// constructor.
			ValidationState = VALIDATIONSTATE_INDETERMINATE;
        }
	}
}
