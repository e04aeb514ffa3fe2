/*
 * Adds no fields to MSigningCertificateBaseInfo. Both constructors and Initialize pass straight to
 * the base, and its own initializer is empty, so its data and behaviour are the base class's under
 * a separate type.
 */
namespace LanvaLio.Messages
{
    using System;

    [Serializable]
    public class MUserSigningCertificateBaseInfo : MSigningCertificateBaseInfo
    {
        public MUserSigningCertificateBaseInfo() :
            base()
        {
            InitializeSpecificFields();
        }

        public MUserSigningCertificateBaseInfo(MUserSigningCertificateBaseInfo toCopy) :
            base(toCopy)
        {
        }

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
