/*
 * Declares one IService member that takes a task code and an MWFTaskSign message and returns an
 * MWFEventLogDetailSign record.
 */
using TorroVan.Messages;

namespace TorroVan.Services
{
    public interface IWFNTSignService : IService
    {
        MWFEventLogDetailSign Sign(MCode taskId_, MWFTaskSign data_);
    }
}
