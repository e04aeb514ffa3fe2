using System;
using LanvaLio.Enums;
using Newtonsoft.Json;

namespace LanvaLio.Messages
{
    /// <summary> Information for retrieving a signature, used as value object to interact with <see cref="ISignatureFactory"></see> </summary>
    [Serializable]
    public class MSignatureInfo : MSignatureBaseData
    {
        #region Constructors

        /// <summary> Default constructor </summary>
        public MSignatureInfo()
        {
            // Sets ValidationState to Indeterminate. The DateTime fields stay at DateTime.MinValue
            // until set.
            InitializeSpecificFields();
        }

        /// <summary> Copy constructor </summary>
        public MSignatureInfo(MSignatureInfo toCopy)
            : base(toCopy)
        {
            // Keeps the runtime type of Code. A null Code stays null.
            if (toCopy.Code != null)
                Code = (MCode) Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code);
            // Both dates are value copies, so an unset source gives DateTime.MinValue here.
            SigningTime = toCopy.SigningTime;
            ValidationState = toCopy.ValidationState;
            LastValidationDate = toCopy.LastValidationDate;
            // Validation details are rebuilt through their own copy constructor rather than
            // shared.
            if (toCopy.ValidationDetails != null)
                ValidationDetails = (MSignatureValidationInfo) Activator.CreateInstance(toCopy.ValidationDetails.GetType(), toCopy.ValidationDetails);
        }

        #endregion
        
        #region Public Properties

        /// <summary> Signature code </summary>
        [JsonProperty(PropertyName = "code")]
        public MCode Code { get; set; }

        /// <summary> Signing time </summary>
        [JsonProperty(PropertyName = "signingTime")]
        public DateTime SigningTime { get; set; }

        /// <summary> Validation state </summary>
        [JsonProperty(PropertyName = "validationState")]
        public ESignatureValidationState ValidationState { get; set; }

        /// <summary> Last validation date </summary>
        [JsonProperty(PropertyName = "lastValidationDate")]
        public DateTime LastValidationDate { get; set; }

        /// <summary> Validation details </summary>
        [JsonProperty(PropertyName = "validationDetails")]
        public MSignatureValidationInfo ValidationDetails { get; set; }

        #endregion

        #region Base Overrides

        /// <inheritdoc />
        public override void Initialize()
        {
            // Base fields are reset before ValidationState.
            base.Initialize();
            InitializeSpecificFields();
        }

        #endregion

        #region Private Functions

        private void InitializeSpecificFields()
        {
            // A signature counts as Indeterminate until a validation result is stored.
            ValidationState = ESignatureValidationState.Indeterminate;
        }

        #endregion
    }
}
