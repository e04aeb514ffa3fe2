using System;
using TorroVan.Types;
using Newtonsoft.Json;

// ReSharper disable RedundantArgumentDefaultValue
namespace LanvaLio.Messages
{
    /// <summary> Data required to create and add a digital signature the object, passed on to an <see cref="ISignatureFactory"></see> </summary>
    [Serializable]
    public class MSignatureCreateData : MSignatureData
    {
        #region Constructors

        /// <summary> Default constructor </summary>
        public MSignatureCreateData()
        {
            // Certificate already starts as an empty BinaryData from its initializer.
            InitializeSpecificFields();
        }

        /// <summary> Copy constructor </summary>
        public MSignatureCreateData(MSignatureCreateData toCopy)
            : base(toCopy)
        {
            // The password string is copied into the new object as well.
            CertificatePassword = toCopy.CertificatePassword;
            Certificate = toCopy.Certificate;
        }

        #endregion
        
        #region Public Properties

        /// <summary> Certificate </summary>
        [JsonProperty(PropertyName = "certificate")]
        public BinaryData Certificate { get; set; } = new BinaryData();

        /// <summary> Certificate password. Almost every certificate format is password-protected. </summary>
        [JsonProperty(PropertyName = "certificatePassword")]
        public String CertificatePassword { get; set; }
        #endregion

        #region Base Overrides

        /// <inheritdoc />
        public override void Initialize()
        {
            // Shared signature data is reset first.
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
