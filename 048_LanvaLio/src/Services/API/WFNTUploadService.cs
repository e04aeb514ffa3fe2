/*
 * Uploads data for a workflow task. Unlike the other workflow services, it sends the
 * MWFTaskUploadData as a multipart POST, keyed by the task code in {taskId}, and returns the
 * upload event log detail. Both forms send the same request.
 */
using LanvaLio.Connection;
using LanvaLio.Messages;
using System.Threading.Tasks;

namespace LanvaLio.Services.API
{
    internal sealed class WFNTUploadService: IWFNTUploadService
    {
        public WFNTUploadService(IConnection pConnection)
        {
            Connection = pConnection;
        }

        public IConnection Connection { get; }

        public MWFEventLogDetailUpload Upload(MCode pTaskId, MWFTaskUploadData pData)
        {
            return Connection.SendPostMultipart<MWFEventLogDetailUpload>("/database/code({database})/wfntupload/code({taskId})/upload", new[] { "taskId" }, new IMessage[] { pTaskId }, pData);
        }

        public Task<MWFEventLogDetailUpload> UploadAsync(MCode pTaskId, MWFTaskUploadData pData)
        {
            return Connection.SendPostMultipartAsync<MWFEventLogDetailUpload>("/database/code({database})/wfntupload/code({taskId})/upload", new[] { "taskId" }, new IMessage[] { pTaskId }, pData);
        }
    }
}
