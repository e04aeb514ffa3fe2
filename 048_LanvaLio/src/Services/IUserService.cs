/*
 * Declares the user service contract. It covers preparing and creating users, counting and
 * searching them with one MUserSearchCriteria at three levels of detail, and loading a single user
 * or the calling one. It also covers reading and saving a users configuration, plus per-user
 * operations. Every operation exists as a blocking method and a Task-returning twin with the same
 * parameters, so an implementation has to keep each pair in step. Because the interface extends
 * IService, any type bound to it also meets that base contract.
 */
using LanvaLio.Messages;
using TorroVan.Types;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanvaLio.Services
{
    public interface IUserService : IService
    {
        /// <summary>
        /// Takes and returns the same MUserCreateData type, so its result can be passed straight to
        /// Create; whether it returns the same object or a new one is left to the implementation.
        /// </summary>
        MUserCreateData PrepareCreate(MUserCreateData pDefinition);

        Task<MUserCreateData> PrepareCreateAsync(MUserCreateData pDefinition);

        /// <summary>
        /// Returns an MCode for the new user, the same type that every method in the instance
        /// region below takes as pInstance.
        /// </summary>
        MCode Create( MUserCreateData pUser);

        Task<MCode> CreateAsync( MUserCreateData pUser);

        /// <summary>
        /// Count and the three Search methods share one criteria type, so a single criteria object
        /// can size a result before fetching codes, short info or full info.
        /// </summary>
        MInteger Count( MUserSearchCriteria pCriteria);

        Task<MInteger> CountAsync( MUserSearchCriteria pCriteria);

        IList<MCode> SearchCode( MUserSearchCriteria pCriteria);

        Task<IList<MCode>> SearchCodeAsync( MUserSearchCriteria pCriteria);

        IList<MUserShortInfo> SearchShortInfo( MUserSearchCriteria pCriteria);

        Task<IList<MUserShortInfo>> SearchShortInfoAsync( MUserSearchCriteria pCriteria);

        IList<MUserInfo> SearchInfo( MUserSearchCriteria pCriteria);

        Task<IList<MUserInfo>> SearchInfoAsync( MUserSearchCriteria pCriteria);

        MBool Test( MCode pUser);

        Task<MBool> TestAsync( MCode pUser);

        MUserInfo Load( MCode pUser);

        Task<MUserInfo> LoadAsync( MCode pUser);

        /// <summary>
        /// Takes no user code, so the user it returns is chosen by the calling context rather than
        /// by an argument.
        /// </summary>
        MUserInfo LoadCurrentUser();

        Task<MUserInfo> LoadCurrentUserAsync();

        
        MUsersConfiguration LoadConfiguration();

        Task<MUsersConfiguration> LoadConfigurationAsync();
         
        void SaveConfiguration( MUsersConfiguration pUsersConfiguration);
         
        Task SaveConfigurationAsync( MUsersConfiguration pUsersConfiguration);

        MIndexModelInfo UpdateIndexModelBasedOnContext(MUserContextUpdateIndexModelData pData);

        Task<MIndexModelInfo> UpdateIndexModelBasedOnContextAsync(MUserContextUpdateIndexModelData pData);

        MCode CallSearchOnlabelScript();

        Task<MCode> CallSearchOnlabelScriptAsync();

        #region Instance methods  

        /// <summary>
        /// Each method in this region takes the target user's MCode first, as pInstance;
        /// certificate methods add the certificate's own MCode after it.
        /// </summary>
        void Update( MCode pInstance, MUserUpdateData pData);

        Task UpdateAsync( MCode pInstance, MUserUpdateData pData);

        void UpdateIndexCard( MCode pInstance, MIndexCard pCard);

        Task UpdateIndexCardAsync( MCode pInstance, MIndexCard pCard);

        void UpdateLicenseType( MCode pInstance, MString pLicenseType);

        Task UpdateLicenseTypeAsync( MCode pInstance, MString pLicenseType);

        void UpdatePhoto( MCode pInstance, MUserPhotoInfo pPhoto);

        Task UpdatePhotoAsync( MCode pInstance, MUserPhotoInfo pPhoto);

        void ChangePassword( MCode pInstance, MPasswordChange pPasswordChange);

        Task ChangePasswordAsync( MCode pInstance, MPasswordChange pPasswordChange);

        void InvalidLicense( MCode pInstance);

        Task InvalidLicenseAsync( MCode pInstance);

        void Desactivate( MCode pInstance);

        Task DesactivateAsync( MCode pInstance);

        void Reactivate( MCode pInstance);

        Task ReactivateAsync( MCode pInstance);

        void Delete( MCode pInstance);

        Task DeleteAsync( MCode pInstance);

        void Unlock( MCode pInstance);

        Task UnlockAsync( MCode pInstance);

        MUserSigningCertificateBaseInfo AddSigningCertificate( MCode pInstance, MUserSigningCertificateCreateData pCertificate);

        Task<MUserSigningCertificateBaseInfo> AddSigningCertificateAsync( MCode pInstance, MUserSigningCertificateCreateData pCertificate);

        /// <summary>
        /// Returns the certificate as in-memory BinaryData, while the ToFile variant takes a
        /// destination path and returns nothing; LoadPhoto and LoadPhotoToFile split the same way.
        /// </summary>
        BinaryData DownloadSigningCertificate( MCode pInstance, MCode pCertificateCode);

        Task<BinaryData> DownloadSigningCertificateAsync( MCode pInstance, MCode pCertificateCode);

        void DownloadSigningCertificateToFile( MCode pInstance, MCode pCertificateCode, string pDestinationFile);

        Task DownloadSigningCertificateToFileAsync( MCode pInstance, MCode pCertificateCode, string pDestinationFile);

        void RemoveSigningCertificate( MCode pInstance, MCode pCertificateCode);

        Task RemoveSigningCertificateAsync( MCode pInstance, MCode pCertificateCode);

        BinaryData LoadPhoto( MCode pInstance);

        Task<BinaryData> LoadPhotoAsync( MCode pInstance);

        void LoadPhotoToFile( MCode pInstance, string pDestinationFile);

        Task LoadPhotoToFileAsync( MCode pInstance, string pDestinationFile);  

        #endregion      
    }
}
