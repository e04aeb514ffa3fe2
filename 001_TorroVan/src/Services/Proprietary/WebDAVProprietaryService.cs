/*
 * Implements IWebDAVService by forwarding each method to the same-named static method of
 * TorroVan.Services.API.WebDAV, with the stored Connection as the last argument. LoadConfiguration
 * and SaveConfiguration share MDatabaseWebDAVOptions, so a loaded value can be changed and saved
 * back.
 */
using TorroVan.Messages;
using TorroVan.LowLevel;

namespace TorroVan.Services.Proprietary
{
    internal class WebDAVProprietaryService : IWebDAVService, IService
    {
        private Connection dcc;

        public WebDAVProprietaryService(Connection dcc)
        {
            this.dcc = dcc;
        }

        public MDatabaseWebDAVOptions LoadConfiguration()
        {
            return TorroVan.Services.API.WebDAV.LoadConfiguration(dcc);
        }

        public void SaveConfiguration(MDatabaseWebDAVOptions webdavConfiguration_)
        {
            TorroVan.Services.API.WebDAV.SaveConfiguration(webdavConfiguration_, dcc);
        }

        public MBool ValidateWebDAVCompatibility()
        {
            return TorroVan.Services.API.WebDAV.ValidateWebDAVCompatibility(dcc);
        }
    }
}
