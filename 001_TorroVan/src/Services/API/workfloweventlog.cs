/*
 * Wraps three server calls for workflow event log entries as static methods, each handing one
 * request to the supplied connection and returning the parsed reply. Count and Search use the same
 * collection path and criteria and differ only in the format query value. Load addresses one entry
 * by putting its code into the path.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Net.Http;
using TorroVan.LowLevel;
using TorroVan.Types;
using TorroVan.Services;
namespace TorroVan.Services.API
{
	/// <summary>
	/// WorkflowEventLog REST service.
	/// </summary>
	public class WorkflowEventLog
	{
		/// <summary>
		/// Private, so the class is never instantiated; each member is static and needs only the
		/// connection passed to it.
		/// </summary>
		private WorkflowEventLog()
		{
		}

		///
		/// <summary>
		/// Count the WorkflowEventLog(s) which satisfy the given criteria.
		/// </summary>
		public static TorroVan.Messages.MInteger Count( TorroVan.Messages.MWFEventLogSearchCriteria criteria_, TorroVan.LowLevel.Connection connection_)
		{
			// The format value count makes the reply a single integer rather than a list, and the
			// criteria go as a second query value.
			return connection_.SendGet<TorroVan.Messages.MInteger>("/database/code({database})/workfloweventlog", new string[] {}, new TorroVan.LowLevel.IMessage[] {}, new string[] {"format", "criteria"}, new TorroVan.LowLevel.IMessage[] {new TorroVan.Messages.MCode("count"), criteria_});
		}

		///
		/// <summary>
		/// Search by criteria for WorkflowEventLog.
		/// </summary>
		public static System.Collections.Generic.IList<TorroVan.Messages.MWFEventLogInfo> Search( TorroVan.Messages.MWFEventLogSearchCriteria criteria_, TorroVan.LowLevel.Connection connection_)
		{
			return connection_.SendGet<System.Collections.Generic.IList<TorroVan.Messages.MWFEventLogInfo>>("/database/code({database})/workfloweventlog", new string[] {}, new TorroVan.LowLevel.IMessage[] {}, new string[] {"format", "criteria"}, new TorroVan.LowLevel.IMessage[] {new TorroVan.Messages.MCode("info"), criteria_});
		}

		///
		/// <summary>
		/// Load an single WorkflowEventLog.
		/// </summary>
		public static TorroVan.Messages.MWFEventLogInfo Load( TorroVan.Messages.MCode wfEventLog_, TorroVan.LowLevel.Connection connection_)
		{
			// The name wfeventlog fills the placeholder of the same name in the path template, and
			// empty query arrays mean no query values are sent.
			return connection_.SendGet<TorroVan.Messages.MWFEventLogInfo>("/database/code({database})/workfloweventlog/code({wfeventlog})", new string[] {"wfeventlog"}, new TorroVan.LowLevel.IMessage[] {wfEventLog_}, new string[] {}, new TorroVan.LowLevel.IMessage[] {});
		}
	}
}
