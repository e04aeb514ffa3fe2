/*
 * Declares a WebDAV service contract: loading and saving MDatabaseWebDAVOptions, and a
 * compatibility check that returns an MBool.
 */
using TorroVan.Messages;
using TorroVan.Services;

namespace TorroVan.Services
{
    public interface IWebDAVService : IService
    {
        MDatabaseWebDAVOptions LoadConfiguration();
        void SaveConfiguration(MDatabaseWebDAVOptions webdavConfiguration_);
        MBool ValidateWebDAVCompatibility();
    }
}
