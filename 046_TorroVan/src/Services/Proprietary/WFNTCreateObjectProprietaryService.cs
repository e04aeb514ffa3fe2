/*
 * Reports to the connection that a workflow task has created an object. The task's code fills the
 * {taskId} placeholder, and the object's code, itself an MCode, is posted as the body. The reply
 * is returned as the event log detail for that step.
 */
using System;

namespace TorroVan.Services.Proprietary
{
  #region Service Interface
  internal sealed class WFNTCreateObjectProprietaryService:IWFNTCreateObjectService
  {
    /// <summary>Constructor</summary>
    /// <param name="pConnection">Connection</param>
    public WFNTCreateObjectProprietaryService(LowLevel.ConnectionWeb pConnection)
    {
      this.Connection = pConnection;
    }

    /// <summary>Connection</summary>
    public LowLevel.ConnectionWeb Connection { get; }

    #region IWFNTCreateObjectService Members
    /// <see cref="IWFNTCreateObjectService.Report"/>
    public Messages.MWFEventLogDetailCreateObject Report(Messages.MCode pTaskId,Messages.MCode pObjectId)
    {
      return Connection.SendPost<Messages.MWFEventLogDetailCreateObject>("/database/code({database})/wfntcreateobject/code({taskId})/report", new String[] { "taskId" }
            , new LowLevel.IMessage[] { pTaskId }, pObjectId);
    }
    #endregion
  }
  #endregion
}
