/*
 * Declares user group management: create, count, three levels of search, load, update, deactivate,
 * reactivate and delete. Each has a blocking and an Async form, and every call after Create
 * identifies the group by MCode.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

using LanvaLio.Messages;
using TorroVan.Types;

namespace LanvaLio.Services
{
    public interface IUserGroupService : IService
    {
        MCode Create(MUserGroupCreateData pDefinition);
        Task<MCode> CreateAsync(MUserGroupCreateData pDefinition);
        MInteger Count(MUserGroupSearchCriteria pCriteria);
        Task<MInteger> CountAsync(MUserGroupSearchCriteria pCriteria);
        /// <summary>
        /// One criteria type feeds three searches returning codes, MUserGroupShortInfo or
        /// MUserGroupInfo, so callers can choose how much data to fetch per group.
        /// </summary>
        IList<MCode> SearchCode(MUserGroupSearchCriteria pCriteria);
        Task<IList<MCode>> SearchCodeAsync(MUserGroupSearchCriteria pCriteria);
        IList<MUserGroupShortInfo> SearchShortInfo(MUserGroupSearchCriteria pCriteria);
        Task<IList<MUserGroupShortInfo>> SearchShortInfoAsync(MUserGroupSearchCriteria pCriteria);
        IList<MUserGroupInfo> SearchInfo(MUserGroupSearchCriteria pCriteria);
        Task<IList<MUserGroupInfo>> SearchInfoAsync(MUserGroupSearchCriteria pCriteria);
        MUserGroupInfo Load(MCode pUsergroup);
        Task<MUserGroupInfo> LoadAsync(MCode pUsergroup);
        /// <summary>
        /// Update takes MUserGroupUpdateData, distinct from the MUserGroupCreateData used by
        /// Create.
        /// </summary>
        void Update(MCode pInstance, MUserGroupUpdateData pData);
        Task UpdateAsync(MCode pInstance, MUserGroupUpdateData pData);
        /// <summary>
        /// Desactivate and Reactivate take only the group code and return nothing.
        /// </summary>
        void Desactivate(MCode pInstance);
        Task DesactivateAsync(MCode pInstance);
        void Reactivate(MCode pInstance);
        Task ReactivateAsync(MCode pInstance);
        void Delete(MCode pInstance);
        Task DeleteAsync(MCode pInstance);
    }
}
