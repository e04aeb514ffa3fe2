/*
 * Implements IWFNTFillFieldsService. FillFields hands its task code, field data and the Connection
 * stored at construction to TorroVan.Services.API.WFNTFillFields.FillFields and returns what that
 * call gives back.
 */
using TorroVan.Messages;
using TorroVan.LowLevel;

namespace TorroVan.Services.Proprietary
{
    internal class WFNTFillFieldsProprietaryService : IWFNTFillFieldsService, IService
    {
        private Connection dcc;

        public WFNTFillFieldsProprietaryService(Connection dcc)
        {
            this.dcc = dcc;
        }

        public MWFEventLogDetailFillFields FillFields(MCode taskId_, MWFFillFieldsSaveData data_)
        {
            return TorroVan.Services.API.WFNTFillFields.FillFields(taskId_, data_, dcc);
        }
    }
}
