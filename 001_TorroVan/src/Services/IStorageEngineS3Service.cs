/*
 * Declares a load and store pair for MS3Configuration settings.
 */
using TorroVan.LowLevel;
using TorroVan.Messages;

namespace TorroVan.Services
{
    public interface IStorageEngineS3Service : IService
    {
        MS3Configuration LoadConfiguration();
        void StoreConfiguration(MS3Configuration configuration_);
    }
}
