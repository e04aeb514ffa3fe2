using System;
using TorroVan.Types;
using Newtonsoft.Json;

// ReSharper disable RedundantArgumentDefaultValue
namespace LanvaLio.Messages
{
    /// <summary> Data required to create a batch of signatures, passed on to an <see cref="ISignatureFactory"></see> </summary>
    [Serializable]
    public class MSignatureBatchCreateData : MSignatureBatchData
    {
        #region Constructors

        /// <summary> Default constructor </summary>
        public MSignatureBatchCreateData()
        {
            // Certificate already starts as an empty BinaryData from its initializer.
            InitializeSpecificFields();
        }

        /// <summary> Copy constructor </summary>
        public MSignatureBatchCreateData(MSignatureBatchCreateData toCopy)
            : base(toCopy)
        {
            // The password string is copied into the new object, so clear both instances if it
            // must not linger.
            Certificate = toCopy.Certificate;
            CertificatePassword = toCopy.CertificatePassword;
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
            // Batch signature data is reset first.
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
