/*
 * Declares two operations that each take a single task code and return an MBool, each in blocking
 * and Task form.
 */
using LanvaLio.Messages;
using System.Threading.Tasks;

namespace LanvaLio.Services
{
    public interface IWFNTVerifyService : IService
    {
        MBool TryToCompleteTask(MCode pTaskId);

        Task<MBool> TryToCompleteTaskAsync(MCode pTaskId);

        MBool CreateVerifyTask(MCode pTask);

        Task<MBool> CreateVerifyTaskAsync(MCode pTask);
    }
}
