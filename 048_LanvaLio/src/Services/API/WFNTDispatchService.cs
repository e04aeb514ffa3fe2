/*
 * Posts dispatch data for a workflow node token and returns the resulting dispatch event log
 * detail. Both forms send the same path, parameters and body.
 */
using LanvaLio.Connection;
using LanvaLio.Messages;
using System.Threading.Tasks;

namespace LanvaLio.Services.API
{
    internal sealed class WFNTDispatchService: IWFNTDispatchService
    {
        public WFNTDispatchService(IConnection pConnection)
        {
            Connection = pConnection;
        }

        public IConnection Connection { get; }

        /// <summary>
        /// Unlike the task-based services, the path key here is a node token code, placed in the
        /// {nodeTokenId} segment.
        /// </summary>
        public MWFEventLogDetailDispatch Report(MCode pNodeTokenId, MWFTaskDispatch pData)
        {
            return Connection.SendPost<MWFEventLogDetailDispatch>("/database/code({database})/wfntdispatch/code({nodeTokenId})/report", new[] { "nodeTokenId" }, new IMessage[] { pNodeTokenId }, pData);
        }

        public Task<MWFEventLogDetailDispatch> ReportAsync(MCode pNodeTokenId, MWFTaskDispatch pData)
        {
            return Connection.SendPostAsync<MWFEventLogDetailDispatch>("/database/code({database})/wfntdispatch/code({nodeTokenId})/report", new[] { "nodeTokenId" }, new IMessage[] { pNodeTokenId }, pData);
        }
    }
}
