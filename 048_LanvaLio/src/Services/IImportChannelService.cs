using System.Collections.Generic;
using System.Threading.Tasks;
using LanvaLio.Messages;
using TorroVan.Types;

namespace LanvaLio.Services
{
    /// <summary>
    /// ImportChannel service
    /// </summary>
    public interface IImportChannelService : IService
    {
        /// <summary>
        /// Create
        /// </summary>
        /// <returns>The create.</returns>
        /// <param name="pImportChannel">P import channel.</param>
        MCode Create(MImportChannelCreateData pImportChannel);
        /// <summary>
        /// Asynchronously create
        /// </summary>
        /// <returns>a task</returns>
        /// <param name="pImportChannel">P import channel.</param>
        Task<MCode> CreateAsync(MImportChannelCreateData pImportChannel);
        /// <summary>
        /// Count
        /// </summary>
        /// <returns>The count.</returns>
        /// <param name="pCriteria">P criteria.</param>
        MInteger Count(MImportChannelSearchCriteria pCriteria);
        /// <summary>
        /// Asynchronously count
        /// </summary>
        /// <returns>a task</returns>
        /// <param name="pCriteria">P criteria.</param>
        Task<MInteger> CountAsync(MImportChannelSearchCriteria pCriteria);
        /// <summary>
        /// Search
        /// </summary>
        /// <returns>The search.</returns>
        /// <param name="pCriteria">P criteria.</param>
        IList<MImportChannelInfo> Search(MImportChannelSearchCriteria pCriteria);
        /// <summary>
        /// Asynchronously search
        /// </summary>
        /// <returns>a task</returns>
        /// <param name="pCriteria">P criteria.</param>
        Task<IList<MImportChannelInfo>> SearchAsync(MImportChannelSearchCriteria pCriteria);
        /// <summary>
        /// Load
        /// </summary>
        /// <returns>The load.</returns>
        /// <param name="pImportchannel">P importchannel.</param>
        MImportChannelInfo Load(MCode pImportchannel);
        /// <summary>
        /// Asynchronously load
        /// </summary>
        /// <returns>a task</returns>
        /// <param name="pImportchannel">P importchannel.</param>
        Task<MImportChannelInfo> LoadAsync(MCode pImportchannel);
        /// <summary>
        /// Update
        /// </summary>
        /// <param name="pInstance">P instance.</param>
        /// <param name="pData">P data.</param>
        void Update(MCode pInstance, MImportChannelUpdateData pData);
        /// <summary>
        /// Asynchronously update
        /// </summary>
        /// <returns>a task</returns>
        /// <param name="pInstance">P instance.</param>
        /// <param name="pData">P data.</param>
        Task UpdateAsync(MCode pInstance, MImportChannelUpdateData pData);
        /// <summary>
        /// Desactivate
        /// </summary>
        /// <param name="pInstance">P instance.</param>
        void Desactivate(MCode pInstance);
        /// <summary>
        /// Asynchronously desactivate
        /// </summary>
        /// <returns>a task</returns>
        /// <param name="pInstance">P instance.</param>
        Task DesactivateAsync(MCode pInstance);
        /// <summary>
        /// Reactivate
        /// </summary>
        /// <param name="pInstance">P instance.</param>
        void Reactivate(MCode pInstance);
        /// <summary>
        /// Asynchronously reactivate
        /// </summary>
        /// <returns>a task</returns>
        /// <param name="pInstance">P instance.</param>
        Task ReactivateAsync(MCode pInstance);
        /// <summary>
        /// Delete
        /// </summary>
        /// <param name="pInstance">P instance.</param>
        void Delete(MCode pInstance);
        /// <summary>
        /// Asynchronously delete
        /// </summary>
        /// <returns>a task</returns>
        /// <param name="pInstance">P instance.</param>
        Task DeleteAsync(MCode pInstance);
    }
}
