using System.Threading.Tasks;
using System.Collections.Generic;

using LanvaLio.Messages;

namespace LanvaLio.Services
{
    /// <summary>
    /// Life cycle service.
    /// </summary>
    public interface ILifeCycleService : IService
    {
        /// <summary>
        /// Create the specified pLifeCycle.
        /// </summary>
        /// <param name="pLifeCycle">P life cycle.</param>
        void Create(MFSM pLifeCycle);

        /// <summary>
        /// Createed the asynchronous.
        /// </summary>
        /// <returns>The asynchronous.</returns>
        /// <param name="pLifeCycle">P life cycle.</param>
        Task CreateAsync(MFSM pLifeCycle);

        /// <summary>
        /// Count the specified pCriteria.
        /// </summary>
        /// <returns>The count.</returns>
        /// <param name="pCriteria">P criteria.</param>
        MInteger Count(MLifeCycleSearchCriteria pCriteria);

        /// <summary>
        /// Counts the asynchronous.
        /// </summary>
        /// <returns>The asynchronous.</returns>
        /// <param name="pCriteria">P criteria.</param>
        Task<MInteger> CountAsync(MLifeCycleSearchCriteria pCriteria);

        /// <summary>
        /// Search the specified pCriteria.
        /// </summary>
        /// <returns>The search.</returns>
        /// <param name="pCriteria">P criteria.</param>
        IList<MLifeCycleInfo> Search(MLifeCycleSearchCriteria pCriteria);

        /// <summary>
        /// Searches the asynchronous.
        /// </summary>
        /// <returns>The asynchronous.</returns>
        /// <param name="pCriteria">P criteria.</param>
        Task<IList<MLifeCycleInfo>> SearchAsync(MLifeCycleSearchCriteria pCriteria);


        /// <summary>
        /// Load the specified pLifecycle.
        /// </summary>
        /// <returns>The load.</returns>
        /// <param name="pLifecycle">P lifecycle.</param>
        MLifeCycleInfo Load(MCode pLifecycle);

        /// <summary>
        /// Loads the asynchronous.
        /// </summary>
        /// <returns>The asynchronous.</returns>
        /// <param name="pLifecycle">P lifecycle.</param>
        Task<MLifeCycleInfo> LoadAsync(MCode pLifecycle);

        /// <summary>
        /// Update the specified pInstance and pData.
        /// </summary>
        /// <param name="pInstance">P instance.</param>
        /// <param name="pData">P data.</param>
        void Update(MCode pInstance, MFSM pData);

        /// <summary>
        /// Updates the asynchronous.
        /// </summary>
        /// <returns>The asynchronous.</returns>
        /// <param name="pInstance">P instance.</param>
        /// <param name="pData">P data.</param>
        Task UpdateAsync(MCode pInstance, MFSM pData);

        /// <summary>
        /// Desactivate the specified pInstance.
        /// </summary>
        /// <param name="pInstance">P instance.</param>
        void Desactivate(MCode pInstance);

        /// <summary>
        /// Desactivates the asynchronous.
        /// </summary>
        /// <returns>The asynchronous.</returns>
        /// <param name="pInstance">P instance.</param>
        Task DesactivateAsync(MCode pInstance);

        /// <summary>
        /// Reactivate the specified pInstance.
        /// </summary>
        /// <param name="pInstance">P instance.</param>
        void Reactivate(MCode pInstance);

        /// <summary>
        /// Reactivates the asynchronous.
        /// </summary>
        /// <returns>The asynchronous.</returns>
        /// <param name="pInstance">P instance.</param>
        Task ReactivateAsync(MCode pInstance);

        /// <summary>
        /// Delete the specified pInstance.
        /// </summary>
        /// <param name="pInstance">P instance.</param>
        void Delete(MCode pInstance);

        /// <summary>
        /// Deletes the asynchronous.
        /// </summary>
        /// <returns>The asynchronous.</returns>
        /// <param name="pInstance">P instance.</param>
        Task DeleteAsync(MCode pInstance);

    }
}
