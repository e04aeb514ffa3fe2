/*
 * Implements IWFNTDispatchService by forwarding Report's node token code and dispatch data, plus
 * the Connection kept from construction, to TorroVan.Services.API.WFNTDispatch.Report and
 * returning its result.
 */
using TorroVan.Messages;
using TorroVan.LowLevel;

namespace TorroVan.Services.Proprietary
{
    internal class WFNTDispatchProprietaryService : IWFNTDispatchService, IService
    {
        private Connection dcc;

        public WFNTDispatchProprietaryService(Connection dcc)
        {
            this.dcc = dcc;
        }

        public MWFEventLogDetailDispatch Report(MCode nodeTokenId_, MWFTaskDispatch data_)
        {
            return TorroVan.Services.API.WFNTDispatch.Report(nodeTokenId_, data_, dcc);
        }
    }
}
