/*
 * Declares the lifecycle contract for DC object classes. Create returns the new class's MCode, and
 * Load, Update, Desactivate, Reactivate and Delete take a code to address one class. Search and
 * Count take the same criteria type, and every operation has a Task-returning async twin.
 */
using System.Collections.Generic;
using LanvaLio.Messages;
using System.Threading.Tasks;

namespace LanvaLio.Services
{
    public interface IDCObjectClassService : IService
    {
        MCode Create(MDCObjectClassCreateData pData);

        Task<MCode> CreateAsync(MDCObjectClassCreateData pData);

        IList<MDCObjectClassInfo> Search(MDCObjectClassSearchCriteria pCriteria);

        Task<IList<MDCObjectClassInfo>> SearchAsync(MDCObjectClassSearchCriteria pCriteria);

        /// <summary>
        /// Returns an MInteger for the same MDCObjectClassSearchCriteria that Search takes, so a
        /// count can be taken without fetching the list.
        /// </summary>
        MInteger Count(MDCObjectClassSearchCriteria pCriteria);

        Task<MInteger> CountAsync(MDCObjectClassSearchCriteria pCriteria);

        MDCObjectClassInfo Load(MCode pDcobjectclass);

        Task<MDCObjectClassInfo> LoadAsync(MCode pDcobjectclass);

        void Update(MCode pInstance, MDCObjectClassUpdateData pData);

        Task UpdateAsync(MCode pInstance, MDCObjectClassUpdateData pData);

        /// <summary>
        /// Reactivate, below, takes the same code, so a deactivated class can be reactivated.
        /// </summary>
        void Desactivate(MCode pInstance);

        Task DesactivateAsync(MCode pInstance);

        void Reactivate(MCode pInstance);

        Task ReactivateAsync(MCode pInstance);

        void Delete(MCode pInstance);

        Task DeleteAsync(MCode pInstance);

    }
}
