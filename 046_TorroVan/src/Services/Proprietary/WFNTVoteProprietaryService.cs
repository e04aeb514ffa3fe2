/*
 * Records a vote on an active workflow task. The vote data is posted to a route named by the
 * task's code. The reply is read as Object and dropped, so the caller gets nothing back.
 */
using System;

using TorroVan.Messages;

namespace TorroVan.Services.Proprietary
{
  #region Service Interface
  internal sealed class WFNTVoteProprietaryService:IWFNTVoteService
  {
    /// <summary>Constructor</summary>
    /// <param name="pConnection">Connection</param>
    public WFNTVoteProprietaryService(LowLevel.ConnectionWeb pConnection)
    {
      this.Connection = pConnection;
    }

    /// <summary>Connection</summary>
    public LowLevel.ConnectionWeb Connection { get; }

    /// <see cref="IWFNTVoteService.Vote"/>
    public void Vote(MCode pActiveTaskId,MWFNTVoteData pData)
    {
      Connection.SendPost<Object>("/database/code({database})/wfntvote/code({activeTaskId})/vote", new String[] { "activeTaskId" }
            , new LowLevel.IMessage[] { pActiveTaskId }, pData);
    }
  }
  #endregion
}
