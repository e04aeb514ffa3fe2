/*
 * Declares FillFields, in blocking and Task form, which takes a task code and field save data and
 * returns an MWFEventLogDetailFillFields.
 */
using LanvaLio.Messages;
using System.Threading.Tasks;

namespace LanvaLio.Services
{
    public interface IWFNTFillFieldsService : IService
    {
        MWFEventLogDetailFillFields FillFields(MCode pTaskId, MWFFillFieldsSaveData pData);

        Task<MWFEventLogDetailFillFields> FillFieldsAsync(MCode pTaskId, MWFFillFieldsSaveData pData);  
    }
}
