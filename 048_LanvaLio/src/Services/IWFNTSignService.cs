/*
 * Declares Sign, in blocking and Task form, which takes a task code and MWFTaskSign data and
 * returns an MWFEventLogDetailSign.
 */
using LanvaLio.Messages;
using System.Threading.Tasks;

namespace LanvaLio.Services
{
    public interface IWFNTSignService : IService
    { 
        MWFEventLogDetailSign Sign(MCode pTaskId, MWFTaskSign pData);

        Task<MWFEventLogDetailSign> SignAsync(MCode pTaskId, MWFTaskSign pData);
    }
}
