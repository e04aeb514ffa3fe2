/*
 * Declares two IService members that each take a single task code and answer with an MBool.
 */
using TorroVan.Messages;

namespace TorroVan.Services
{
    public interface IWFNTVerifyService : IService
    {
        MBool TryToCompleteTask(MCode taskId_);
        MBool CreateVerifyTask(MCode task_);
    }
}
