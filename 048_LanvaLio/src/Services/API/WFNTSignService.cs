/*
 * Signs a workflow task by posting MWFTaskSign data to the task's sign path and returns the sign
 * event log detail. The async method mirrors the blocking one argument for argument.
 */
using LanvaLio.Connection;
using LanvaLio.Messages;
using System.Threading.Tasks;

namespace LanvaLio.Services.API
{
    internal sealed class WFNTSignService: IWFNTSignService
    {
        public WFNTSignService(IConnection pConnection)
        {
            Connection = pConnection;
        }

        public IConnection Connection { get; }

        /// <summary>
        /// The body goes as a plain POST, not multipart.
        /// </summary>
        public MWFEventLogDetailSign Sign(MCode pTaskId, MWFTaskSign pData)
        {
            return Connection.SendPost<MWFEventLogDetailSign>("/database/code({database})/wfntsign/code({taskId})/sign", new[] { "taskId" }, new IMessage[] { pTaskId }, pData);
        }

        public Task<MWFEventLogDetailSign> SignAsync(MCode pTaskId, MWFTaskSign pData)
        {
            return Connection.SendPostAsync<MWFEventLogDetailSign>("/database/code({database})/wfntsign/code({taskId})/sign", new[] { "taskId" }, new IMessage[] { pTaskId }, pData);
        }
    }
}
