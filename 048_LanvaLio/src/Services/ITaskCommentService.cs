/*
 * Declares create, count, search, load, update and delete for task comments, each with an Async
 * twin. Create returns an MCode, the key type taken by Load, Update and Delete.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

using LanvaLio.Messages;
using TorroVan.Types;

namespace LanvaLio.Services
{
    public interface ITaskCommentService : IService
    {
        MCode Create(MTaskCommentData pComment);
        Task<MCode> CreateAsync(MTaskCommentData pComment);
        MInteger Count(MTaskCommentSearchCriteria pCriteria);
        Task<MInteger> CountAsync(MTaskCommentSearchCriteria pCriteria);
        IList<MTaskCommentInfo> Search(MTaskCommentSearchCriteria pCriteria);
        Task<IList<MTaskCommentInfo>> SearchAsync(MTaskCommentSearchCriteria pCriteria);
        MTaskCommentInfo Load(MCode pTaskcomment);
        Task<MTaskCommentInfo> LoadAsync(MCode pTaskcomment);
        /// <summary>
        /// Update reuses MTaskCommentData, the type Create takes, rather than a separate update
        /// type.
        /// </summary>
        void Update(MCode pInstance, MTaskCommentData pData);
        Task UpdateAsync(MCode pInstance, MTaskCommentData pData);
        void Delete(MCode pInstance);
        Task DeleteAsync(MCode pInstance);
    }
}
