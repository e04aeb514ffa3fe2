/*
 * Declares storage engine administration: counting and searching by MStorageEngineSearchCriteria,
 * loading one engine by MCode, switching its activation state, and reading, replacing or deleting
 * its MEngineConfiguration. Every operation has a synchronous form and an Async form returning a
 * Task of the same result.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

using LanvaLio.Messages;
using TorroVan.Types;

namespace LanvaLio.Services{
    public interface IStorageEnginesService : IService
    {
        MInteger Count(MStorageEngineSearchCriteria pCriteria);
        Task<MInteger> CountAsync(MStorageEngineSearchCriteria pCriteria);
        /// <summary>
        /// The same criteria can yield bare MCode values or full MStorageEngineInfo records; the
        /// codes have the type that Load and the instance methods below take.
        /// </summary>
        IList<MCode> SearchCode(MStorageEngineSearchCriteria pCriteria);
        Task<IList<MCode>> SearchCodeAsync(MStorageEngineSearchCriteria pCriteria);
        IList<MStorageEngineInfo> SearchInfo(MStorageEngineSearchCriteria pCriteria);
        Task<IList<MStorageEngineInfo>> SearchInfoAsync(MStorageEngineSearchCriteria pCriteria);
        MStorageEngineInfo Load(MCode pStorageengines);
        Task<MStorageEngineInfo> LoadAsync(MCode pStorageengines);
        /// <summary>
        /// ActivateReadOnly, Desactivate and Reactivate take only the instance code and return
        /// nothing, so the resulting state is not handed back to the caller.
        /// </summary>
        void ActivateReadOnly(MCode pInstance);
        Task ActivateReadOnlyAsync(MCode pInstance);
        void Desactivate(MCode pInstance);
        Task DesactivateAsync(MCode pInstance);
        void Reactivate(MCode pInstance);
        Task ReactivateAsync(MCode pInstance);
        MEngineConfiguration LoadConfiguration(MCode pInstance);
        Task<MEngineConfiguration> LoadConfigurationAsync(MCode pInstance);
        /// <summary>
        /// UpdateConfiguration takes a whole MEngineConfiguration, the type LoadConfiguration
        /// returns, so a loaded configuration can be edited and passed back.
        /// </summary>
        void UpdateConfiguration(MCode pInstance, MEngineConfiguration pConfiguration);
        Task UpdateConfigurationAsync(MCode pInstance, MEngineConfiguration pConfiguration);
        void DeleteConfiguration(MCode pInstance);
        Task DeleteConfigurationAsync(MCode pInstance);
    }
}
