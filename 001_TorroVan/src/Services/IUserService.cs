/*
 * Declares user account operations behind IService. Members without tmpthisinstance cover
 * creation, criteria counts and searches, loading by code or for the current user, and the shared
 * users configuration. Members taking an MCode tmpthisinstance first cover updates,
 * ChangePassword, license, photo, Unlock and signing certificates.
 */
using System.Collections.Generic;
using TorroVan.Messages;
using TorroVan.Types;

namespace TorroVan.Services
{
    public interface IUserService : IService
    {
        /// <summary>
        /// PrepareCreate takes and returns the same MUserCreateData type that Create accepts, so
        /// its result can be passed straight to Create.
        /// </summary>
        MUserCreateData PrepareCreate(MUserCreateData definition_);
        MCode Create(MUserCreateData user_);
        MInteger Count(MUserSearchCriteria criteria_);
        IList<MCode> SearchCode(MUserSearchCriteria criteria_);
        IList<MUserShortInfo> SearchShortInfo(MUserSearchCriteria criteria_);
        IList<MUserInfo> SearchInfo(MUserSearchCriteria criteria_);
        MBool Test(MCode user_);
        MUserInfo Load(MCode user_);
        /// <summary>
        /// LoadCurrentUser takes no code, so the caller does not name the user it returns.
        /// </summary>
        MUserInfo LoadCurrentUser();
        MUsersConfiguration LoadConfiguration();
        void SaveConfiguration(MUsersConfiguration usersConfiguration_);
        MIndexModelInfo UpdateIndexModelBasedOnContext(MUserContextUpdateIndexModelData data_);
        MCode CallSearchOnlabelScript();
        void Update(MCode tmpthisinstance, MUserUpdateData data_);
        void UpdateIndexCard(MCode tmpthisinstance, MIndexCard card_);
        void UpdateLicenseType(MCode tmpthisinstance, MString licenseType_);
        void UpdatePhoto(MCode tmpthisinstance, MUserPhotoInfo photo_);
        void ChangePassword(MCode tmpthisinstance, MPasswordChange passwordChange_);
        void InvalidLicense(MCode tmpthisinstance);
        void Desactivate(MCode tmpthisinstance);
        void Reactivate(MCode tmpthisinstance);
        void Delete(MCode tmpthisinstance);
        void Unlock(MCode tmpthisinstance);
        /// <summary>
        /// Adding a certificate returns its MUserSigningCertificateBaseInfo;
        /// DownloadSigningCertificate and RemoveSigningCertificate then take a separate MCode
        /// certificateCode_ alongside tmpthisinstance.
        /// </summary>
        MUserSigningCertificateBaseInfo AddSigningCertificate(MCode tmpthisinstance, MUserSigningCertificateCreateData certificate_);
        BinaryData DownloadSigningCertificate(MCode tmpthisinstance, MCode certificateCode_);
        void RemoveSigningCertificate(MCode tmpthisinstance, MCode certificateCode_);
        BinaryData LoadPhoto(MCode tmpthisinstance);
    }
}
