/*
 * Declares the user service contract, extending IService. It covers preparing and creating users,
 * counting and searching at three detail levels, and loading one user or the current one. It also
 * reads and saves the users configuration, and offers per-user operations on profile, password,
 * license, state, photo and signing certificates, each keyed by an MCode.
 */
using System.Collections.Generic;
using TorroVan.Messages;
using TorroVan.Services;
using TorroVan.Types;

namespace TorroVan.Services
{
    public interface IUserService : IService
    {
        /// <summary>
        /// Takes and returns an MUserCreateData, so its result has the same type that Create
        /// accepts.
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
        /// Unlike Load, it takes no MCode, so the caller does not choose which user is returned.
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
        MUserSigningCertificateBaseInfo AddSigningCertificate(MCode tmpthisinstance, MUserSigningCertificateCreateData certificate_);
        /// <summary>
        /// Takes a second MCode to pick which of the user's certificates is returned as BinaryData.
        /// </summary>
        BinaryData DownloadSigningCertificate(MCode tmpthisinstance, MCode certificateCode_);
        void RemoveSigningCertificate(MCode tmpthisinstance, MCode certificateCode_);
        BinaryData LoadPhoto(MCode tmpthisinstance);
    }
}
