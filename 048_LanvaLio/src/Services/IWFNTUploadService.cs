/*
 * Declares Upload, in blocking and Task form, which takes a task code and upload data and returns
 * an MWFEventLogDetailUpload.
 */
using LanvaLio.Messages;
using System.Threading.Tasks;

namespace LanvaLio.Services
{
    public interface IWFNTUploadService : IService
    {
        MWFEventLogDetailUpload Upload(MCode pTaskId, MWFTaskUploadData pData);

        Task<MWFEventLogDetailUpload> UploadAsync(MCode pTaskId, MWFTaskUploadData pData);
    }
}
