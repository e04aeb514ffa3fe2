using System;
using LanvaLio.Enums;
using Newtonsoft.Json;

// ReSharper disable RedundantArgumentDefaultValue
namespace LanvaLio.Messages
{
    /// <summary> Data required to create and add a digital signature to the object, passed on to an <see cref="ISignatureFactory"></see> </summary>
    [Serializable]
    public class MSignatureData : MSignatureBaseData
    {
        #region Constructors

        /// <summary> Default constructor </summary>
        public MSignatureData()
        {
            // Base signature data is initialized before this line.
            InitializeSpecificFields();
        }

        /// <summary> Copy constructor </summary>
        public MSignatureData(MSignatureData toCopy)
            : base(toCopy)
        {
            // A null CertificateMode stays null.
            CertificateMode = toCopy.CertificateMode;
            // CertificateCode and VisibleSignatureOption are rebuilt through their runtime types'
            // copy constructors. Null fields stay null.
            if (toCopy.CertificateCode != null)
                CertificateCode = (MCode) Activator.CreateInstance(toCopy.CertificateCode.GetType(), toCopy.CertificateCode);
            if (toCopy.VisibleSignatureOption != null)
                VisibleSignatureOption = (MDCObjectTypeVisibleSignatureOptions) Activator.CreateInstance(toCopy.VisibleSignatureOption.GetType(), toCopy.VisibleSignatureOption);
        }

        #endregion
        
        #region Public Properties

        /// <summary> do not use </summary>
        [JsonProperty(PropertyName = "certificateMode")]
        public ESignatureCertificateMode? CertificateMode { get; set; }

        /// <summary> do not use </summary>
        [JsonProperty(PropertyName = "certificateCode")]
        public MCode CertificateCode { get; set; }

        /// <summary> Parameters for creating a PDF signature </summary>
        [JsonProperty(PropertyName = "visibleSignatureOption")]
        public MDCObjectTypeVisibleSignatureOptions VisibleSignatureOption { get; set; }



        #endregion

        #region Base Overrides

        /// <inheritdoc />
        public override void Initialize()
        {
            // Base fields are reset first.
            base.Initialize();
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
