/*
 * Gives read-only access to the workflow event log: the class has only Count, Search and Load, and
 * none of them changes an entry. Count and Search send the same criteria to one route and differ
 * only in the format query value. Load fetches one entry by its code.
 */
using System;

using TorroVan.Messages;

namespace TorroVan.Services.Proprietary
{
  #region Service Interface
  internal sealed class WorkflowEventLogProprietaryService:IWorkflowEventLogService
  {
    /// <summary>Constructor</summary>
    /// <param name="pConnection">Connection</param>
    public WorkflowEventLogProprietaryService(LowLevel.ConnectionWeb pConnection)
    {
      this.Connection = pConnection;
    }

    /// <summary>Connection</summary>
    public LowLevel.ConnectionWeb Connection { get; }

    /// <see cref="IWorkflowEventLogService.Count"/>
    public MInteger Count(MWFEventLogSearchCriteria pCriteria)
    {
      // The "count" format returns the number of matching entries as an MInteger, while Search
      // sends "info" on the same route to get the entries themselves.
      return Connection.SendGet<MInteger>("/database/code({database})/workfloweventlog", new String[0], new LowLevel.IMessage[0], new String[] { "format", "criteria" }
            , new LowLevel.IMessage[] { new MCode("count"), pCriteria });
    }

    /// <see cref="IWorkflowEventLogService.Search"/>
    public System.Collections.Generic.IList<MWFEventLogInfo> Search(MWFEventLogSearchCriteria pCriteria)
    {
      return Connection.SendGet<System.Collections.Generic.IList<MWFEventLogInfo>>("/database/code({database})/workfloweventlog", new String[0], new LowLevel.IMessage[0], new String[] { "format", "criteria" }
            , new LowLevel.IMessage[] { new MCode("info"), pCriteria });
    }

    /// <see cref="IWorkflowEventLogService.Load"/>
    public MWFEventLogInfo Load(MCode pWfEventLog)
    {
      // The name passed is "wfeventlog", spelled as in the route's placeholder. The entry's code
      // fills it, and no query values are sent.
      return Connection.SendGet<MWFEventLogInfo>("/database/code({database})/workfloweventlog/code({wfeventlog})", new String[] { "wfeventlog" }
            , new LowLevel.IMessage[] { pWfEventLog }, new String[0], new LowLevel.IMessage[0]);
    }
  }
  #endregion
}
