/*
 * Signs one workflow task. The task's code fills the {taskId} placeholder and the MWFTaskSign data
 * is posted to the sign segment. The connection's reply is returned as the event log detail for
 * the signature.
 */
using System;

namespace TorroVan.Services.Proprietary
{
  #region Service Interface
  internal sealed class WFNTSignProprietaryService:IWFNTSignService
  {
    /// <summary>Constructor</summary>
    /// <param name="pConnection">Connection</param>
    public WFNTSignProprietaryService(LowLevel.ConnectionWeb pConnection)
    {
      this.Connection = pConnection;
    }

    /// <summary>Connection</summary>
    public LowLevel.ConnectionWeb Connection { get; }

    #region IWFNTSignService Members
    /// <see cref="IWFNTSignService.Sign"/>
    public Messages.MWFEventLogDetailSign Sign(Messages.MCode pTaskId, Messages.MWFTaskSign pData)
    {
      return Connection.SendPost<Messages.MWFEventLogDetailSign>("/database/code({database})/wfntsign/code({taskId})/sign", new String[] { "taskId" }
            , new LowLevel.IMessage[] { pTaskId }, pData);
    }
    #endregion
  }
  #endregion
}
