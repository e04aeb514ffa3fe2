/*
 * Adds the certificate's binary content to the user signing certificate info. BinaryData starts as
 * a new BinaryData instance. The copy constructor assigns the source's value directly rather than
 * rebuilding it through Activator, as other messages do with nested objects.
 */
using TorroVan.LowLevel;
using Newtonsoft.Json;
using System;
using TorroVan.Types;

namespace TorroVan.Messages
{
    [Serializable]
    public class MUserSigningCertificateCreateData : MUserSigningCertificateBaseInfo
    {
        public MUserSigningCertificateCreateData()
        {
            InitializeSpecificFields();
        }

        public MUserSigningCertificateCreateData (MUserSigningCertificateCreateData toCopy)
            : base(toCopy)
        {
            BinaryData = toCopy.BinaryData;
        }

        [JsonProperty(PropertyName="binaryData")]
        public BinaryData BinaryData = new BinaryData();

        public override void Initialize()
        {
            base.Initialize();
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
    }
}
