/*
 * Static wrappers that turn each import-job operation into one call on the passed Connection. Each
 * call gets a route template under /database/code({database})/import, plus arrays of placeholder
 * names and their values, and for reads, arrays of query parameter names and their values. Names
 * and values pair by index, so each pair of arrays must keep the same length and order. Jobs are
 * addressed by an MCode and runs by a second MCode nested under the job. Count and search calls
 * share a route and differ only in the format value sent, and no argument here supplies
 * {database}.
 */
using System;
using System.Collections.Generic;
using TorroVan.LowLevel;
using TorroVan.Messages;
using TorroVan.Types;

namespace TorroVan.Services.API
{
	public class Import
	{
		/// <summary>
		/// The constructor is private and every member is static, so the class is never
		/// instantiated outside itself.
		/// </summary>
		private Import()
		{
		}

		public static MCode Create(MImportJobCreateData job_, Connection connection_)
		{
			return connection_.SendPost<MCode>("/database/code({database})/import", new String[] {}, new IMessage[] {}, job_);
		}

		public static MInteger CountJobs(MImportJobSearchCriteria criteria_, Connection connection_)
		{
			// Uses the same route and criteria as SearchJobs; only the "format" value "count"
			// differs, asking for a number instead of the job list.
			return connection_.SendGet<MInteger>("/database/code({database})/import", new String[] {}, new IMessage[] {}, new String[] {"format", "criteria"}, new IMessage[] {new MCode("count"), criteria_});
		}

		public static IList<MImportJobInfo> SearchJobs(MImportJobSearchCriteria criteria_, Connection connection_)
		{
			return connection_.SendGet<IList<MImportJobInfo>>("/database/code({database})/import", new String[] {}, new IMessage[] {}, new String[] {"format", "criteria"}, new IMessage[] {new MCode("info"), criteria_});
		}

		public static MImportJobInfo Load(MCode import_, Connection connection_)
		{
			// The single name "import" binds import_ to {import}, and the empty query arrays send
			// no format, unlike the count and search calls.
			return connection_.SendGet<MImportJobInfo>("/database/code({database})/import/code({import})", new String[] {"import"}, new IMessage[] {import_}, new String[] {}, new IMessage[] {});
		}

		public static MInteger CountRuns(MImportJobRunSearchCriteria criteria_, Connection connection_)
		{
			return connection_.SendGet<MInteger>("/database/code({database})/import/run", new String[] {}, new IMessage[] {}, new String[] {"format", "criteria"}, new IMessage[] {new MCode("count"), criteria_});
		}

		public static IList<MImportJobRunInfo> SearchRuns(MImportJobRunSearchCriteria criteria_, Connection connection_)
		{
			return connection_.SendGet<IList<MImportJobRunInfo>>("/database/code({database})/import/run", new String[] {}, new IMessage[] {}, new String[] {"format", "criteria"}, new IMessage[] {new MCode("info"), criteria_});
		}

		public static void Run(MCode import_, Connection connection_)
		{
			// The body is null because the route alone names the action, and the result of
			// SendPost is not used.
			connection_.SendPost<object>("/database/code({database})/import/code({import})/run", new String[] {"import"}, new IMessage[] {import_}, null);
		}

		public static void Update(MCode import_, MImportJobUpdateData job_, Connection connection_)
		{
			connection_.SendPost<object>("/database/code({database})/import/code({import})", new String[] {"import"}, new IMessage[] {import_}, job_);
		}

		public static void Desactivate(MCode import_, Connection connection_)
		{
			connection_.SendPost<object>("/database/code({database})/import/code({import})/desactivate", new String[] {"import"}, new IMessage[] {import_}, null);
		}

		public static void Reactivate(MCode import_, Connection connection_)
		{
			connection_.SendPost<object>("/database/code({database})/import/code({import})/reactivate", new String[] {"import"}, new IMessage[] {import_}, null);
		}

		public static void Delete(MCode import_, Connection connection_)
		{
			connection_.SendDelete<object>("/database/code({database})/import/code({import})", new String[] {"import"}, new IMessage[] {import_});
		}

		public static void CleanAllRuns(MCode import_, Connection connection_)
		{
			// Unlike CleanRun, the route stops at /run with no {run} segment, so it addresses the
			// run collection of one job rather than a single run.
			connection_.SendDelete<object>("/database/code({database})/import/code({import})/run", new String[] {"import"}, new IMessage[] {import_});
		}

		public static void CleanRun(MCode import_, MCode run_, Connection connection_)
		{
			// Names and values pair by position, "import" with import_ and "run" with run_;
			// swapping either array's order would fill the wrong placeholder.
			connection_.SendDelete<object>("/database/code({database})/import/code({import})/run/code({run})", new String[] {"import", "run"}, new IMessage[] {import_, run_});
		}

		public static BinaryData DownloadRunLog(MCode import_, MCode run_, Connection connection_)
		{
			return connection_.SendGet<BinaryData>("/database/code({database})/import/code({import})/run/code({run})/log", new String[] {"import", "run"}, new IMessage[] {import_, run_}, new String[] {}, new IMessage[] {});
		}

		public static MLong GetRunLogSize(MCode import_, MCode run_, Connection connection_)
		{
			// Uses the same run route as DownloadRunLog but ends in /size instead of /log, and
			// returns an MLong rather than BinaryData.
			return connection_.SendGet<MLong>("/database/code({database})/import/code({import})/run/code({run})/size", new String[] {"import", "run"}, new IMessage[] {import_, run_}, new String[] {}, new IMessage[] {});
		}
	}
}
