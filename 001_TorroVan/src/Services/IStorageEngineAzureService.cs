/*
 * Declares a load and store pair for MAzureConfiguration settings.
 */
using TorroVan.LowLevel;
using TorroVan.Messages;

namespace TorroVan.Services
{
    public interface IStorageEngineAzureService : IService
    {
        MAzureConfiguration LoadConfiguration();
        void StoreConfiguration(MAzureConfiguration configuration_);
    }
}
