/*
 * Declares storage of user personalization keys: create, search, load, update and delete, each
 * with an Async twin. This interface has no Count method.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

using LanvaLio.Messages;
using TorroVan.Types;

namespace LanvaLio.Services
{
    public interface IUserPersonalizationService : IService
    {
        MCode Create(MUserPersonalizationKeyCreateData pPersonalizationKey);
        Task<MCode> CreateAsync(MUserPersonalizationKeyCreateData pPersonalizationKey);
        /// <summary>
        /// Search returns full MUserPersonalizationKeyInfo records; there is no code-only search.
        /// </summary>
        IList<MUserPersonalizationKeyInfo> Search(MUserPersonalizationKeySearchCriteria pCriteria);
        Task<IList<MUserPersonalizationKeyInfo>> SearchAsync(MUserPersonalizationKeySearchCriteria pCriteria);
        MUserPersonalizationKeyInfo Load(MCode pInstance);
        Task<MUserPersonalizationKeyInfo> LoadAsync(MCode pInstance);
        /// <summary>
        /// Update takes MUserPersonalizationKeyInfo, the same type Load returns, so a loaded key
        /// can be changed and passed back.
        /// </summary>
        void Update(MCode pInstance, MUserPersonalizationKeyInfo pData);
        Task UpdateAsync(MCode pInstance, MUserPersonalizationKeyInfo pData);
        void Delete(MCode pInstance);
        Task DeleteAsync(MCode pInstance);
    }
}
