/*
 * Carries a certificate's binary content alongside the base certificate info for JSON exchange. A
 * new instance starts with an empty BinaryData from the initializer, and the copy constructor
 * takes BinaryData from the source after the base copy. Initialize leaves BinaryData untouched.
 */
namespace LanvaLio.Messages
{
    using System;

    using Newtonsoft.Json;

    [Serializable]
    public class MUserSigningCertificateCreateData : MUserSigningCertificateBaseInfo
    {
        public MUserSigningCertificateCreateData() :
            base()
        {
            InitializeSpecificFields();
        }

        /// <summary>
        /// BinaryData is taken from the source, so the copy carries the source's data.
        /// </summary>
        public MUserSigningCertificateCreateData(MUserSigningCertificateCreateData toCopy) :
            base(toCopy)
        {
            BinaryData = toCopy.BinaryData;
        }

        [JsonProperty(PropertyName = "binaryData")]
        public TorroVan.Types.BinaryData BinaryData { get; set; } = new TorroVan.Types.BinaryData();

        #region Initialize

        public override void Initialize()
        {
            base.Initialize();
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }

        #endregion

    }
}
