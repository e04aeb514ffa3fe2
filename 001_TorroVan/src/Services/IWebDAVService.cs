/*
 * Declares a load and save pair for MDatabaseWebDAVOptions behind IService, plus a compatibility
 * check that answers with an MBool.
 */
using TorroVan.Messages;

namespace TorroVan.Services
{
    public interface IWebDAVService : IService
    {
        MDatabaseWebDAVOptions LoadConfiguration();
        void SaveConfiguration(MDatabaseWebDAVOptions webdavConfiguration_);
        MBool ValidateWebDAVCompatibility();
    }
}
