/*
 * Reports that an object was created for a workflow task. The task code fills the {taskId}
 * segment, the created object's MCode is sent as the POST body, and the reply is an
 * MWFEventLogDetailCreateObject. The blocking and Task-returning forms send identical requests.
 */
using LanvaLio.Connection;
using LanvaLio.Messages;
using System.Threading.Tasks;

namespace LanvaLio.Services.API
{
    internal sealed class WFNTCreateObjectService: IWFNTCreateObjectService
    {
        public WFNTCreateObjectService(IConnection pConnection)
        {
            Connection = pConnection;
        }

        public IConnection Connection { get; }

        public MWFEventLogDetailCreateObject Report(MCode pTaskId, MCode pObjectId)
        {
            return Connection.SendPost<MWFEventLogDetailCreateObject>("/database/code({database})/wfntcreateobject/code({taskId})/report", new[] { "taskId" }, new IMessage[] { pTaskId }, pObjectId);
        }

        public Task<MWFEventLogDetailCreateObject> ReportAsync(MCode pTaskId, MCode pObjectId)
        {
            return Connection.SendPostAsync<MWFEventLogDetailCreateObject>("/database/code({database})/wfntcreateobject/code({taskId})/report", new[] { "taskId" }, new IMessage[] { pTaskId }, pObjectId);
        }
    }
}
