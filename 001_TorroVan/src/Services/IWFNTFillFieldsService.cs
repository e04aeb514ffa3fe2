/*
 * Declares one IService member that takes a task code and MWFFillFieldsSaveData and returns an
 * MWFEventLogDetailFillFields record.
 */
using TorroVan.Messages;

namespace TorroVan.Services
{
    public interface IWFNTFillFieldsService : IService
    {
        MWFEventLogDetailFillFields FillFields(MCode taskId_, MWFFillFieldsSaveData data_);
    }
}
