/*
 * Declares the task type catalogue: create from MTaskTypeCreateData, count and search by
 * MTaskTypeSearchCriteria, then load, update, deactivate, reactivate and delete by MCode. Each
 * operation comes with an Async version returning a Task.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

using LanvaLio.Messages;
using TorroVan.Types;

namespace LanvaLio.Services
{
    public interface ITaskTypeService : IService
    {
        MCode Create(MTaskTypeCreateData pDefinition);
        Task<MCode> CreateAsync(MTaskTypeCreateData pDefinition);
        MInteger Count(MTaskTypeSearchCriteria pCriteria);
        Task<MInteger> CountAsync(MTaskTypeSearchCriteria pCriteria);
        /// <summary>
        /// The same criteria return either bare codes or full MTaskTypeInfo records.
        /// </summary>
        IList<MCode> SearchCode(MTaskTypeSearchCriteria pCriteria);
        Task<IList<MCode>> SearchCodeAsync(MTaskTypeSearchCriteria pCriteria);
        IList<MTaskTypeInfo> SearchInfo(MTaskTypeSearchCriteria pCriteria);
        Task<IList<MTaskTypeInfo>> SearchInfoAsync(MTaskTypeSearchCriteria pCriteria);
        MTaskTypeInfo Load(MCode pTasktype);
        Task<MTaskTypeInfo> LoadAsync(MCode pTasktype);
        /// <summary>
        /// Update takes MTaskTypeData, a different type from the MTaskTypeCreateData used by
        /// Create.
        /// </summary>
        void Update(MCode pInstance, MTaskTypeData pData);
        Task UpdateAsync(MCode pInstance, MTaskTypeData pData);
        void Desactivate(MCode pInstance);
        Task DesactivateAsync(MCode pInstance);
        void Reactivate(MCode pInstance);
        Task ReactivateAsync(MCode pInstance);
        void Delete(MCode pInstance);
        Task DeleteAsync(MCode pInstance);
    }
}
