using System;
using LanvaLio.Enums;
using Newtonsoft.Json;

// ReSharper disable RedundantArgumentDefaultValue
namespace LanvaLio.Messages
{
    /// <summary> Information for validating a signature, used as value object to interact with <see cref="ISignatureFactory"></see> </summary>
    [Serializable]
    public class MSignatureValidationInfo : IMessage
    {
        #region Constructors

        /// <summary> Default constructor </summary>
        public MSignatureValidationInfo()
        {
            // Status and the two dates start at their type defaults; for the dates that is
            // DateTime.MinValue.
            InitializeSpecificFields();
        }

        /// <summary> Copy constructor </summary>
        public MSignatureValidationInfo(MSignatureValidationInfo toCopy)
        {
            // Keeps the runtime type of Id. A null Id stays null.
            if (toCopy.Id != null)
                Id = (MCode) Activator.CreateInstance(toCopy.Id.GetType(), toCopy.Id);
            // The rest are enum, DateTime or string values, so plain assignment gives an
            // independent copy.
            Status = toCopy.Status;
            SignedBy = toCopy.SignedBy;
            SignatureTime = toCopy.SignatureTime;
            Format = toCopy.Format;
            Indication = toCopy.Indication;
            ValidationDate = toCopy.ValidationDate;
            DetailedMessage = toCopy.DetailedMessage;
            DiagnosticData = toCopy.DiagnosticData;
        }

        #endregion
        
        #region Public Properties

        /// <summary> Signature identifier </summary>
        [JsonProperty(PropertyName = "id")]
        public MCode Id { get; set; }

        /// <summary> Result status </summary>
        [JsonProperty(PropertyName = "status")]
        public ESignatureValidationStatus Status { get; set; }

        /// <summary> The signer </summary>
        [JsonProperty(PropertyName = "signedBy")]
        public String SignedBy { get; set; }

        /// <summary> The signature time </summary>
        [JsonProperty(PropertyName = "signatureTime")]
        public DateTime SignatureTime { get; set; }

        /// <summary> The signature format </summary>
        [JsonProperty(PropertyName = "format")]
        public String Format { get; set; }

        /// <summary> The signature indication </summary>
        [JsonProperty(PropertyName = "indication")]
        public String Indication { get; set; }

        /// <summary> Validation date </summary>
        [JsonProperty(PropertyName = "validationDate")]
        public DateTime ValidationDate { get; set; }

        /// <summary> Detailed message </summary>
        [JsonProperty(PropertyName = "detailedMessage")]
        public String DetailedMessage { get; set; }

        /// <summary> Diagnostic data </summary>
        [JsonProperty(PropertyName = "diagnosticData")]
        public String DiagnosticData { get; set; }

        #endregion

        #region Base Overrides

        /// <inheritdoc />
        public virtual void Initialize()
        {
            // Nothing here resets existing values.
            InitializeSpecificFields();
        }

        #endregion

        #region Private Functions

        /// <summary>
        /// Nothing to set at this level.
        /// </summary>
        private void InitializeSpecificFields()
        {

        }

        #endregion
    }
}
