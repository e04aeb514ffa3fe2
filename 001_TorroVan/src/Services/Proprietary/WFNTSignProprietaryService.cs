/*
 * Implements IWFNTSignService by passing Sign's task code, sign data and the stored Connection to
 * TorroVan.Services.API.WFNTSign.Sign and returning its result unchanged.
 */
using TorroVan.Messages;
using TorroVan.LowLevel;

namespace TorroVan.Services.Proprietary
{
    internal class WFNTSignProprietaryService : IWFNTSignService, IService
    {
        private Connection dcc;

        public WFNTSignProprietaryService(Connection dcc)
        {
            this.dcc = dcc;
        }

        public MWFEventLogDetailSign Sign(MCode taskId_, MWFTaskSign data_)
        {
            return TorroVan.Services.API.WFNTSign.Sign(taskId_, data_, dcc);
        }
    }
}
