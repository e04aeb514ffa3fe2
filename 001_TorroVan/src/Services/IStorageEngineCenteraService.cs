/*
 * Declares one load and store pair for the MCenteraConfiguration settings.
 */
using TorroVan.LowLevel;
using TorroVan.Messages;

namespace TorroVan.Services
{
    public interface IStorageEngineCenteraService : IService
    {
        MCenteraConfiguration LoadConfiguration();
        void StoreConfiguration(MCenteraConfiguration configuration_);
    }
}
