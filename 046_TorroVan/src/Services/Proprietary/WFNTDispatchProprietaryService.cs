/*
 * Sends a dispatch report for one workflow node token. The token's code fills the {nodeTokenId}
 * placeholder and the MWFTaskDispatch data is posted as the body. The connection's reply is
 * returned as the event log detail for that dispatch.
 */
using System;

namespace TorroVan.Services.Proprietary
{
  #region Service Interface
  internal sealed class WFNTDispatchProprietaryService:IWFNTDispatchService
  {
    /// <summary>Constructor</summary>
    /// <param name="pConnection">Connection</param>
    public WFNTDispatchProprietaryService(LowLevel.ConnectionWeb pConnection)
    {
      this.Connection = pConnection;
    }

    /// <summary>Connection</summary>
    public LowLevel.ConnectionWeb Connection { get; }

    #region IWFNTDispatchService Members
    /// <see cref="IWFNTDispatchService.Report"/>
    public Messages.MWFEventLogDetailDispatch Report(Messages.MCode pNodeTokenId, Messages.MWFTaskDispatch pData)
    {
      return Connection.SendPost<Messages.MWFEventLogDetailDispatch>("/database/code({database})/wfntdispatch/code({nodeTokenId})/report", new String[] { "nodeTokenId" }
            , new LowLevel.IMessage[] { pNodeTokenId }, pData);
    }
    #endregion
  }
  #endregion
}
