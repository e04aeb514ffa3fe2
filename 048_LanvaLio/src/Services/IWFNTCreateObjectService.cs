/*
 * Declares Report, in blocking and Task form, which takes a task code and an object code and
 * returns an MWFEventLogDetailCreateObject.
 */
using LanvaLio.Messages;
using System.Threading.Tasks;

namespace LanvaLio.Services
{
    public interface IWFNTCreateObjectService : IService
    {
        MWFEventLogDetailCreateObject Report( MCode pTaskId,  MCode pObjectId);

        Task<MWFEventLogDetailCreateObject> ReportAsync( MCode pTaskId,  MCode pObjectId);  
    }
}
