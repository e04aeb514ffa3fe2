using System.Threading.Tasks;
using System.Collections.Generic;

using LanvaLio.Messages;

namespace LanvaLio.Services
{
    /// <summary>
    /// Retention definition service
    /// </summary>
    public interface IRetentionDefinitionService : IService
    {
        /// <summary>
        /// Create a new retention definition
        /// </summary>
        /// <param name="pDefinition">new retention definition</param>
        /// <returns>code of the new retention definition</returns>
        MCode Create(MRetentionDefinitionCreateData pDefinition);

        /// <summary>
        /// Asynchronously create a new retention definition
        /// </summary>
        /// <param name="pDefinition">new retention definition</param>
        /// <returns>a task of the code of the new retention definition</returns>
        Task<MCode> CreateAsync(MRetentionDefinitionCreateData pDefinition);

        /// <summary>
        /// Search retention definitions based on the given search criteria
        /// </summary>
        /// <returns>The search.</returns>
        /// <param name="pSearchCriteria">search retention definition criteria</param>
        IList<MRetentionDefinitionInfo> Search(MRetentionDefinitionSearchCriteria pSearchCriteria);

        /// <summary>
        /// Asynchronously search Retention Definitions based on the given criteria
        /// </summary>
        /// <returns>a task of search criteria</returns>
        /// <param name="pSearchCriteria">search retention definition criteria</param>
        Task<IList<MRetentionDefinitionInfo>> SearchAsync(MRetentionDefinitionSearchCriteria pSearchCriteria);

        /// <summary>
        /// Count the number of retention definitions which satisfie the given search criteria
        /// </summary>
        /// <returns>The count.</returns>
        /// <param name="pSearchCriteria">search retention definition criteria</param>
        MInteger Count(MRetentionDefinitionSearchCriteria pSearchCriteria);

        /// <summary>
        /// Asynchronously count the number of retention definitions wich satisfie the given search criteria
        /// </summary>
        /// <returns>a task which count</returns>
        /// <param name="pSearchCriteria">search retention definition criteria</param>
        Task<MInteger> CountAsync(MRetentionDefinitionSearchCriteria pSearchCriteria);

        /// <summary>
        /// Load retention definition
        /// </summary>
        /// <param name="pRetentiondefinition">retention definition code</param>
        /// <returns>retention definition information</returns>
        MRetentionDefinitionInfo Load(MCode pRetentiondefinition);

        /// <summary>
        /// Asynchronously load retention definition
        /// </summary>
        /// <param name="pRetentiondefinition">retention definition code</param>
        /// <returns>a task of retention definition information</returns>
        Task<MRetentionDefinitionInfo> LoadAsync(MCode pRetentiondefinition);

        /// <summary>
        /// Change the options of a retention definition.
        /// </summary>
        /// <param name="pInstance">retention definition</param>
        /// <param name="pDefinition">new data</param>
        void Update(MCode pInstance, MRetentionDefinitionUpdateData pDefinition);

        /// <summary>
        /// Asynchronously change the options of a retention definition
        /// </summary>
        /// <param name="pInstance">retention definition code</param>
        /// <param name="pDefinition">new definition</param>
        /// <returns>a task which update the retention definition</returns>
        Task UpdateAsync(MCode pInstance, MRetentionDefinitionUpdateData pDefinition);

        /// <summary>
        /// Desactivate a retention definition
        /// </summary>
        /// <param name="pInstance">retention definition code</param>
        void Desactivate(MCode pInstance);

        /// <summary>
        /// asynchronously Desactivate a retention definition
        /// </summary>
        /// <param name="pInstance">retention definition code</param>
        /// <returns>a task </returns>
        Task DesactivateAsync(MCode pInstance);

        /// <summary>
        /// Reactivate a retention definition
        /// </summary>
        /// <param name="pInstance">retention definition code</param>
        void Reactivate(MCode pInstance);

        /// <summary>
        /// Asynchronously reactivate a retention definition
        /// </summary>
        /// <param name="pInstance">retention definition code</param>
        /// <returns>a task </returns>
        Task ReactivateAsync(MCode pInstance);

        /// <summary>
        /// Delete a retention definition
        /// </summary>
        /// <param name="pInstance">retention definition code</param>
        void Delete(MCode pInstance);

        /// <summary>
        /// Asynchronously delete a retention definition
        /// </summary>
        /// <param name="pInstance">retention definition code</param>
        /// <returns>a task which delete the retention definition</returns>
        Task DeleteAsync(MCode pInstance);

    }
}
