/*
 * Implements IUserService by forwarding every method to the same-named static method of
 * TorroVan.Services.API.User, then returning the API result unchanged. Callers' arguments go first
 * and the Connection saved at construction goes last. The methods fall into three groups: lookups
 * and searches that take criteria or an MCode, calls with no argument besides the connection such
 * as LoadCurrentUser and LoadConfiguration, and per-instance operations whose first argument is
 * tmpthisinstance. No state other than the connection is kept, so any ordering between calls is
 * set by the API layer, not here.
 */
using TorroVan.Messages;
using TorroVan.Types;
using TorroVan.LowLevel;

namespace TorroVan.Services.Proprietary
{
    internal class UserProprietaryService : IUserService, IService
    {
        /// <summary>
        /// Set only in the constructor and shared by every call below.
        /// </summary>
        private Connection dcc;

        public UserProprietaryService(Connection dcc)
        {
            this.dcc = dcc;
        }

        /// <summary>
        /// PrepareCreate takes and returns MUserCreateData, the same type Create accepts, so its
        /// result can be handed straight to Create.
        /// </summary>
        public MUserCreateData PrepareCreate(MUserCreateData definition_)
        {
            return TorroVan.Services.API.User.PrepareCreate(definition_, dcc);
        }

        public MCode Create(MUserCreateData user_)
        {
            return TorroVan.Services.API.User.Create(user_, dcc);
        }

        public MInteger Count(MUserSearchCriteria criteria_)
        {
            return TorroVan.Services.API.User.Count(criteria_, dcc);
        }

        /// <summary>
        /// Count and the three Search methods share MUserSearchCriteria; they differ in whether
        /// codes, short info or full info come back.
        /// </summary>
        public System.Collections.Generic.IList<MCode> SearchCode(MUserSearchCriteria criteria_)
        {
            return TorroVan.Services.API.User.SearchCode(criteria_, dcc);
        }

        public System.Collections.Generic.IList<MUserShortInfo> SearchShortInfo(MUserSearchCriteria criteria_)
        {
            return TorroVan.Services.API.User.SearchShortInfo(criteria_, dcc);
        }

        public System.Collections.Generic.IList<MUserInfo> SearchInfo(MUserSearchCriteria criteria_)
        {
            return TorroVan.Services.API.User.SearchInfo(criteria_, dcc);
        }

        public MBool Test(MCode user_)
        {
            return TorroVan.Services.API.User.Test(user_, dcc);
        }

        public MUserInfo Load(MCode user_)
        {
            return TorroVan.Services.API.User.Load(user_, dcc);
        }

        /// <summary>
        /// Takes no arguments, so the only input passed on is the stored connection.
        /// </summary>
        public MUserInfo LoadCurrentUser()
        {
            return TorroVan.Services.API.User.LoadCurrentUser(dcc);
        }

        /// <summary>
        /// LoadConfiguration and SaveConfiguration use the same MUsersConfiguration type, so a
        /// loaded value can be modified and passed back.
        /// </summary>
        public MUsersConfiguration LoadConfiguration()
        {
            return TorroVan.Services.API.User.LoadConfiguration(dcc);
        }

        public void SaveConfiguration(MUsersConfiguration usersConfiguration_)
        {
            TorroVan.Services.API.User.SaveConfiguration(usersConfiguration_, dcc);
        }

        public MIndexModelInfo UpdateIndexModelBasedOnContext(MUserContextUpdateIndexModelData data_)
        {
            return TorroVan.Services.API.User.UpdateIndexModelBasedOnContext(data_, dcc);
        }

        /// <summary>
        /// Like LoadCurrentUser, this passes only the connection and returns an MCode from the API.
        /// </summary>
        public MCode CallSearchOnlabelScript()
        {
            return TorroVan.Services.API.User.CallSearchOnlabelScript(dcc);
        }

        public void Update(MCode tmpthisinstance, MUserUpdateData data_)
        {
            TorroVan.Services.API.User.Update(tmpthisinstance, data_, dcc);
        }

        public void UpdateIndexCard(MCode tmpthisinstance, MIndexCard card_)
        {
            TorroVan.Services.API.User.UpdateIndexCard(tmpthisinstance, card_, dcc);
        }

        public void UpdateLicenseType(MCode tmpthisinstance, MString licenseType_)
        {
            TorroVan.Services.API.User.UpdateLicenseType(tmpthisinstance, licenseType_, dcc);
        }

        public void UpdatePhoto(MCode tmpthisinstance, MUserPhotoInfo photo_)
        {
            TorroVan.Services.API.User.UpdatePhoto(tmpthisinstance, photo_, dcc);
        }

        /// <summary>
        /// The MPasswordChange value is handed to the API without being inspected or kept here.
        /// </summary>
        public void ChangePassword(MCode tmpthisinstance, MPasswordChange passwordChange_)
        {
            TorroVan.Services.API.User.ChangePassword(tmpthisinstance, passwordChange_, dcc);
        }

        public void InvalidLicense(MCode tmpthisinstance)
        {
            TorroVan.Services.API.User.InvalidLicense(tmpthisinstance, dcc);
        }

        public void Desactivate(MCode tmpthisinstance)
        {
            TorroVan.Services.API.User.Desactivate(tmpthisinstance, dcc);
        }

        public void Reactivate(MCode tmpthisinstance)
        {
            TorroVan.Services.API.User.Reactivate(tmpthisinstance, dcc);
        }

        public void Delete(MCode tmpthisinstance)
        {
            TorroVan.Services.API.User.Delete(tmpthisinstance, dcc);
        }

        public void Unlock(MCode tmpthisinstance)
        {
            TorroVan.Services.API.User.Unlock(tmpthisinstance, dcc);
        }

        public MUserSigningCertificateBaseInfo AddSigningCertificate(MCode tmpthisinstance, MUserSigningCertificateCreateData certificate_)
        {
            return TorroVan.Services.API.User.AddSigningCertificate(tmpthisinstance, certificate_, dcc);
        }

        /// <summary>
        /// DownloadSigningCertificate and RemoveSigningCertificate identify the certificate by a
        /// second MCode next to tmpthisinstance.
        /// </summary>
        public BinaryData DownloadSigningCertificate(MCode tmpthisinstance, MCode certificateCode_)
        {
            return TorroVan.Services.API.User.DownloadSigningCertificate(tmpthisinstance, certificateCode_, dcc);
        }

        public void RemoveSigningCertificate(MCode tmpthisinstance, MCode certificateCode_)
        {
            TorroVan.Services.API.User.RemoveSigningCertificate(tmpthisinstance, certificateCode_, dcc);
        }

        /// <summary>
        /// Returns BinaryData straight from the API, like DownloadSigningCertificate; UpdatePhoto
        /// instead takes an MUserPhotoInfo.
        /// </summary>
        public BinaryData LoadPhoto(MCode tmpthisinstance)
        {
            return TorroVan.Services.API.User.LoadPhoto(tmpthisinstance, dcc);
        }
    }
}
