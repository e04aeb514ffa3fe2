/*
 * Declares no fields of its own over the signing certificate base info. The copy constructor and
 * Initialize defer to the base, and InitializeSpecificFields is empty.
 */
using TorroVan.LowLevel;
using Newtonsoft.Json;
using System;

namespace TorroVan.Messages
{
    [Serializable]
    public class MUserSigningCertificateBaseInfo : MSigningCertificateBaseInfo
    {
        public MUserSigningCertificateBaseInfo()
        {
            InitializeSpecificFields();
        }

        public MUserSigningCertificateBaseInfo (MUserSigningCertificateBaseInfo toCopy)
            : base(toCopy)
        {
        }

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
