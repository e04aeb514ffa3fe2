/*
 * Implements IWFNTUploadService. Upload forwards its task code, upload data and the Connection
 * kept from construction to TorroVan.Services.API.WFNTUpload.Upload and returns that call's
 * result.
 */
using TorroVan.Messages;
using TorroVan.LowLevel;

namespace TorroVan.Services.Proprietary
{
    internal class WFNTUploadProprietaryService : IWFNTUploadService, IService
    {
        private Connection dcc;

        public WFNTUploadProprietaryService(Connection dcc)
        {
            this.dcc = dcc;
        }

        public MWFEventLogDetailUpload Upload(MCode taskId_, MWFTaskUploadData data_)
        {
            return TorroVan.Services.API.WFNTUpload.Upload(taskId_, data_, dcc);
        }
    }
}
