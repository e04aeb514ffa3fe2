using System;
using System.Collections.Generic;
using LanvaLio;
using LanvaLio.Connection;
using LanvaLio.Messages;
using System.Threading.Tasks;

namespace LanvaLio.Services.API
{
    /// <summary>
    /// Service wrapper for task workfloweventlog.
    /// </summary>
    internal sealed class WorkflowEventLogService : IWorkflowEventLogService
    {
        /// <summary>The connection.</summary>
        public LanvaLio.Connection.IConnection Connection { get; }

        /// <summary>
        /// Konstruktor der Klasse.
        /// Erzeugt eine Instanz des Services für Tasks vom Typ workfloweventlog.
        /// </summary>
        /// <param name="pConnection">Verbindungsobjekt.</param>
        public WorkflowEventLogService(LanvaLio.Connection.IConnection pConnection)
        {
            // The connection is stored as given. Count, Search and Load all use it.
            this.Connection = pConnection;
        }

        /// <summary>
        /// Get number of workfow event log records.
        /// </summary>
        /// <param name="pCriteria">Search criteria.</param>
        /// <returns>Number of matching records.</returns>
        public MInteger Count(MWFEventLogSearchCriteria pCriteria)
        {
            // Count and Search use the same path and differ only in the "format" query value.
            // "count" asks for a single number, which is why MInteger is the result type. Changing
            // the format value without changing the type would break reading the reply.
            return this.Connection.SendGet<MInteger>("/database/code({database})/workfloweventlog", new string[0], new IMessage[0], new string[] { "format", "criteria" }, new IMessage[] { new MCode("count"), pCriteria });
        }

        /// <summary>
        /// Get number of workfow event log records.
        /// </summary>
        /// <param name="pCriteria">Search criteria.</param>
        /// <returns>Number of matching records.</returns>
        public async Task<MInteger> CountAsync(MWFEventLogSearchCriteria pCriteria)
        {
            // This is the same request as Count. The format must stay "count" to match MInteger.
            return await this.Connection.SendGetAsync<MInteger>("/database/code({database})/workfloweventlog", new string[0], new IMessage[0], new string[] { "format", "criteria" }, new IMessage[] { new MCode("count"), pCriteria });
        }

        /// <summary>
        /// Search for matching workfloweventlog records.
        /// </summary>
        /// <param name="pCriteria">Search criteria.</param>
        /// <returns>Matching records.</returns>
        public IList<MWFEventLogInfo> Search(MWFEventLogSearchCriteria pCriteria)
        {
            // Here "info" asks for full records, so the reply is read as a list of
            // MWFEventLogInfo. The criteria travel as a query parameter because this is a GET.
            return this.Connection.SendGet<IList<MWFEventLogInfo>>("/database/code({database})/workfloweventlog", new string[0], new IMessage[0], new string[] { "format", "criteria" }, new IMessage[] { new MCode("info"), pCriteria });
        }

        /// <summary>
        /// Search for matching workfloweventlog records.
        /// </summary>
        /// <param name="pCriteria">Search criteria.</param>
        /// <returns>Matching records.</returns>
        public async Task<IList<MWFEventLogInfo>> SearchAsync(MWFEventLogSearchCriteria pCriteria)
        {
            // This is the same request as Search. The format value and the list type must change
            // together.
            return await this.Connection.SendGetAsync<IList<MWFEventLogInfo>>("/database/code({database})/workfloweventlog", new string[0], new IMessage[0], new string[] { "format", "criteria" }, new IMessage[] { new MCode("info"), pCriteria });
        }

        /// <summary>
        /// Get infos about a workfloweventlog record.
        /// </summary>
        /// <param name="pWfEventLog">Id of workfloweventlog record.</param>
        /// <returns>Information about the record.</returns>
        public MWFEventLogInfo Load(MCode pWfEventLog)
        {
            return this.Connection.SendGet<MWFEventLogInfo>("/database/code({database})/workfloweventlog/code({wfeventlog})", new string[] { "wfEventLog" }, new IMessage[] { pWfEventLog }, new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Get infos about a workfloweventlog record.
        /// </summary>
        /// <param name="pWfEventLog">Id of workfloweventlog record.</param>
        /// <returns>Information about the record.</returns>
        public async Task<MWFEventLogInfo> LoadAsync(MCode pWfEventLog)
        {
            return await this.Connection.SendGetAsync<MWFEventLogInfo>("/database/code({database})/workfloweventlog/code({wfeventlog})", new string[] { "wfEventLog" }, new IMessage[] { pWfEventLog }, new string[0], new IMessage[0]);
        }
    }
}
