using System.Threading.Tasks;
using System.Collections.Generic;

using LanvaLio.Messages;

namespace LanvaLio.Services
{
    /// <summary>
    /// IndexModel service
    /// </summary>
    public interface IIndexModelService : IService
    {
        /// <summary>
        /// Create
        /// </summary>
        /// <returns>The create.</returns>
        /// <param name="pDefinition">P definition.</param>
        MCode Create(MIndexModelCreateData pDefinition);
        /// <summary>
        /// Asynchronously create
        /// </summary>
        /// <returns>a task</returns>
        /// <param name="pDefinition">P definition.</param>
        Task<MCode> CreateAsync(MIndexModelCreateData pDefinition);
        /// <summary>
        /// Load IndexModel, return object detail
        /// </summary>
        /// <returns>The load.</returns>
        /// <param name="pIndexmodel">P indexmodel.</param>
        MIndexModelInfo Load(MCode pIndexmodel);
        /// <summary>
        /// Asynchronously load
        /// </summary>
        /// <returns>a task of object detail</returns>
        /// <param name="pIndexmodel">P indexmodel.</param>
        Task<MIndexModelInfo> LoadAsync(MCode pIndexmodel);
        /// <summary>
        /// Count IndexModel
        /// </summary>
        /// <returns>The count.</returns>
        /// <param name="pCriteria">P criteria.</param>
        MInteger Count(MIndexModelSearchCriteria pCriteria);
        /// <summary>
        /// Asynchronously count
        /// </summary>
        /// <returns>count</returns>
        /// <param name="pCriteria">P criteria.</param>
        Task<MInteger> CountAsync(MIndexModelSearchCriteria pCriteria);
        /// <summary>
        /// Search with search criteria, return collection of object id
        /// </summary>
        /// <returns>The search identifier.</returns>
        /// <param name="pCriteria">P criteria.</param>
        IList<MCode> SearchId(MIndexModelSearchCriteria pCriteria);
        /// <summary>
        /// Asynchronously search with search criteria, return collection of object id
        /// </summary>
        /// <returns>a task</returns>
        /// <param name="pCriteria">P criteria.</param>
        Task<IList<MCode>> SearchIdAsync(MIndexModelSearchCriteria pCriteria);
        /// <summary>
        /// Search with search criteria, return collection of object detail
        /// </summary>
        /// <returns>The search with criteria.</returns>
        /// <param name="pCriteria">P criteria.</param>
        IList<MIndexModelInfo> SearchWithCriteria(MIndexModelSearchCriteria pCriteria);
        /// <summary>
        /// Asynchronously search with search criteria, return collection of object detail
        /// </summary>
        /// <returns>a task</returns>
        /// <param name="pCriteria">P criteria.</param>
        Task<IList<MIndexModelInfo>> SearchWithCriteriaAsync(MIndexModelSearchCriteria pCriteria);
        /// <summary>
        /// Search all without any criteria, return collection of object detail
        /// </summary>
        /// <returns>The search.</returns>
        IList<MIndexModelInfo> Search();
        /// <summary>
        /// Asynchronously search all without any criteria, return collection of object detail
        /// </summary>
        /// <returns>a task</returns>
        Task<IList<MIndexModelInfo>> SearchAsync();
        /// <summary>
        /// Update IndexModel
        /// </summary>
        /// <param name="pInstance">P instance.</param>
        /// <param name="pModel">P model.</param>
        void Update(MCode pInstance, MIndexModelData pModel);
        /// <summary>
        /// Asynchronously update
        /// </summary>
        /// <returns>a task</returns>
        /// <param name="pInstance">P instance.</param>
        /// <param name="pModel">P model.</param>
        Task UpdateAsync(MCode pInstance, MIndexModelData pModel);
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
