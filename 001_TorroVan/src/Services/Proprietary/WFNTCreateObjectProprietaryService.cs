/*
 * Implements IWFNTCreateObjectService with one method. Report passes both MCode arguments and the
 * Connection stored at construction to TorroVan.Services.API.WFNTCreateObject.Report and returns
 * its result.
 */
using TorroVan.Messages;
using TorroVan.LowLevel;

namespace TorroVan.Services.Proprietary
{
    internal class WFNTCreateObjectProprietaryService : IWFNTCreateObjectService, IService
    {
        private Connection dcc;

        public WFNTCreateObjectProprietaryService(Connection dcc)
        {
            this.dcc = dcc;
        }

        public MWFEventLogDetailCreateObject Report(MCode taskId_, MCode objectId_)
        {
            return TorroVan.Services.API.WFNTCreateObject.Report(taskId_, objectId_, dcc);
        }
    }
}
