/*
 * Declares one IService member that takes a task code and MWFTaskUploadData and returns an
 * MWFEventLogDetailUpload record.
 */
using TorroVan.Messages;

namespace TorroVan.Services
{
    public interface IWFNTUploadService : IService
    {
        MWFEventLogDetailUpload Upload(MCode taskId_, MWFTaskUploadData data_);
    }
}
