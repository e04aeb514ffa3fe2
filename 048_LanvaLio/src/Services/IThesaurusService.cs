/*
 * Declares thesaurus management: create, count, two search levels, load, update, deactivate,
 * reactivate and delete, each with an Async version returning a Task. Create returns an MCode, the
 * type every instance-level call takes.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

using LanvaLio.Messages;
using TorroVan.Types;

namespace LanvaLio.Services
{
    public interface IThesaurusService : IService
    {
        MCode Create(MThesaurusCreateData pThesaurus);
        Task<MCode> CreateAsync(MThesaurusCreateData pThesaurus);
        MInteger Count(MThesaurusSearchCriteria pCriteria);
        Task<MInteger> CountAsync(MThesaurusSearchCriteria pCriteria);
        /// <summary>
        /// SearchShortInfo and Search take the same criteria and differ only in returning
        /// MThesaurusShortInfo or MThesaurusInfo.
        /// </summary>
        IList<MThesaurusShortInfo> SearchShortInfo(MThesaurusSearchCriteria pCriteria);
        Task<IList<MThesaurusShortInfo>> SearchShortInfoAsync(MThesaurusSearchCriteria pCriteria);
        IList<MThesaurusInfo> Search(MThesaurusSearchCriteria pCriteria);
        Task<IList<MThesaurusInfo>> SearchAsync(MThesaurusSearchCriteria pCriteria);
        MThesaurusInfo Load(MCode pThesaurus);
        Task<MThesaurusInfo> LoadAsync(MCode pThesaurus);
        /// <summary>
        /// Update uses MThesaurusData, separate from the MThesaurusCreateData taken by Create.
        /// </summary>
        void Update(MCode pInstance, MThesaurusData pData);
        Task UpdateAsync(MCode pInstance, MThesaurusData pData);
        void Desactivate(MCode pInstance);
        Task DesactivateAsync(MCode pInstance);
        void Reactivate(MCode pInstance);
        Task ReactivateAsync(MCode pInstance);
        void Delete(MCode pInstance);
        Task DeleteAsync(MCode pInstance);
    }
}
