/*
 * Declares one IService member that takes a task code and an object code and returns an
 * MWFEventLogDetailCreateObject record.
 */
using TorroVan.Messages;

namespace TorroVan.Services
{
    public interface IWFNTCreateObjectService : IService
    {
        MWFEventLogDetailCreateObject Report(MCode taskId_, MCode objectId_);
    }
}
