/*
 * Saves field values for a workflow task. The task code goes into {taskId}, the
 * MWFFillFieldsSaveData is the plain POST body, and the reply is a fill-fields event log detail.
 * The blocking and async methods send identical requests.
 */
using LanvaLio.Connection;
using LanvaLio.Messages;
using System.Threading.Tasks;

namespace LanvaLio.Services.API
{
    internal sealed class WFNTFillFieldsService: IWFNTFillFieldsService
    {
        public WFNTFillFieldsService(IConnection pConnection)
        {
            Connection = pConnection;
        }

        public IConnection Connection { get; }

        public MWFEventLogDetailFillFields FillFields(MCode pTaskId, MWFFillFieldsSaveData pData)
        {
            return Connection.SendPost<MWFEventLogDetailFillFields>("/database/code({database})/wfntfillfields/code({taskId})/fillfields", new[] { "taskId" }, new IMessage[] { pTaskId }, pData);
        }

        public Task<MWFEventLogDetailFillFields> FillFieldsAsync(MCode pTaskId, MWFFillFieldsSaveData pData)
        {
            return Connection.SendPostAsync<MWFEventLogDetailFillFields>("/database/code({database})/wfntfillfields/code({taskId})/fillfields", new[] { "taskId" }, new IMessage[] { pTaskId }, pData);
        }
    }
}
