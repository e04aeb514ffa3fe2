/*
 * Wraps the statistics endpoints of a database. Each report method POSTs its report description as
 * the request body to a path under /database/code({database})/stats and reads the reply as an
 * MCode. Every report comes as a blocking method and a Task-returning twin. Both send the same
 * path, empty path-parameter arrays and the same body through the IConnection given to the
 * constructor, so a path change must be made in both. No state is kept apart from that connection,
 * and the methods can be called in any order.
 */
using System.Threading.Tasks;
using LanvaLio.Connection;
using LanvaLio.Messages;

namespace LanvaLio.Services.API
{
	internal sealed class StatsService : IStatsService, IService
	{
		/// <summary>
		/// The connection is stored without a null check, so a null here only fails later, when a
		/// report method dereferences Connection.
		/// </summary>
		public StatsService(IConnection pConnection)
		{
			Connection = pConnection;
		}
		public IConnection Connection { get; }

		/// <summary>
		/// The two arrays after the path are paired by index as placeholder names and values. They
		/// are empty here: {database} is not listed, so this call supplies no value for it, and the
		/// path has no other placeholder.
		/// </summary>
		public MCode ComputeAuthoryListUsageReport(MAuthorityListUsageReport pReportDescription)
		{
			return Connection.SendPost<MCode>(@"/database/code({database})/stats/authoritylist/usagereport",
				new string[] {  },
				new IMessage[] {  },
				pReportDescription // body
			);
		}

		/// <summary>
		/// Same path, arrays and body as the blocking method above. The Task from SendPostAsync is
		/// returned as is rather than awaited here, so this method adds no continuation of its own.
		/// </summary>
		public Task<MCode> ComputeAuthoryListUsageReportAsync(MAuthorityListUsageReport pReportDescription)
		{
			return Connection.SendPostAsync<MCode>(@"/database/code({database})/stats/authoritylist/usagereport",
				new string[] {  },
				new IMessage[] {  },
				pReportDescription // body
			);
		}
		public MCode ComputeThesaurusConceptUsageReport(MThesaurusConceptUsageReport pReportDescription)
		{
			return Connection.SendPost<MCode>(@"/database/code({database})/stats/thesaurusconcept/usagereport",
				new string[] {  },
				new IMessage[] {  },
				pReportDescription // body
			);
		}

		public Task<MCode> ComputeThesaurusConceptUsageReportAsync(MThesaurusConceptUsageReport pReportDescription)
		{
			return Connection.SendPostAsync<MCode>(@"/database/code({database})/stats/thesaurusconcept/usagereport",
				new string[] {  },
				new IMessage[] {  },
				pReportDescription // body
			);
		}
		/// <summary>
		/// Unlike the other dcobject reports, which take MDCObjectUsageReport, this one takes
		/// MDCObjectProgressionUsageReport and posts it to the creationreport segment.
		/// </summary>
		public MCode ComputeDCObjectCreationReport(MDCObjectProgressionUsageReport pReportDescription)
		{
			return Connection.SendPost<MCode>(@"/database/code({database})/stats/dcobject/creationreport",
				new string[] {  },
				new IMessage[] {  },
				pReportDescription // body
			);
		}

		public Task<MCode> ComputeDCObjectCreationReportAsync(MDCObjectProgressionUsageReport pReportDescription)
		{
			return Connection.SendPostAsync<MCode>(@"/database/code({database})/stats/dcobject/creationreport",
				new string[] {  },
				new IMessage[] {  },
				pReportDescription // body
			);
		}
		/// <summary>
		/// The monthly, yearly, average daily and average monthly reports all take
		/// MDCObjectUsageReport. They differ only in the last path segment, so one description
		/// object can be sent to any of them.
		/// </summary>
		public MCode ComputeDCObjectMonthlyCreationReport(MDCObjectUsageReport pReportDescription)
		{
			return Connection.SendPost<MCode>(@"/database/code({database})/stats/dcobject/monthlycreationreport",
				new string[] {  },
				new IMessage[] {  },
				pReportDescription // body
			);
		}

		public Task<MCode> ComputeDCObjectMonthlyCreationReportAsync(MDCObjectUsageReport pReportDescription)
		{
			return Connection.SendPostAsync<MCode>(@"/database/code({database})/stats/dcobject/monthlycreationreport",
				new string[] {  },
				new IMessage[] {  },
				pReportDescription // body
			);
		}
		public MCode ComputeDCObjectYearlyCreationReport(MDCObjectUsageReport pReportDescription)
		{
			return Connection.SendPost<MCode>(@"/database/code({database})/stats/dcobject/yearlycreationreport",
				new string[] {  },
				new IMessage[] {  },
				pReportDescription // body
			);
		}

		public Task<MCode> ComputeDCObjectYearlyCreationReportAsync(MDCObjectUsageReport pReportDescription)
		{
			return Connection.SendPostAsync<MCode>(@"/database/code({database})/stats/dcobject/yearlycreationreport",
				new string[] {  },
				new IMessage[] {  },
				pReportDescription // body
			);
		}
		public MCode ComputeDCObjectAverageDailyCreationReport(MDCObjectUsageReport pReportDescription)
		{
			return Connection.SendPost<MCode>(@"/database/code({database})/stats/dcobject/averagedailycreationreport",
				new string[] {  },
				new IMessage[] {  },
				pReportDescription // body
			);
		}

		public Task<MCode> ComputeDCObjectAverageDailyCreationReportAsync(MDCObjectUsageReport pReportDescription)
		{
			return Connection.SendPostAsync<MCode>(@"/database/code({database})/stats/dcobject/averagedailycreationreport",
				new string[] {  },
				new IMessage[] {  },
				pReportDescription // body
			);
		}
		public MCode ComputeDCObjectAverageMonthlyCreationReport(MDCObjectUsageReport pReportDescription)
		{
			return Connection.SendPost<MCode>(@"/database/code({database})/stats/dcobject/averagemonthlycreationreport",
				new string[] {  },
				new IMessage[] {  },
				pReportDescription // body
			);
		}

		public Task<MCode> ComputeDCObjectAverageMonthlyCreationReportAsync(MDCObjectUsageReport pReportDescription)
		{
			return Connection.SendPostAsync<MCode>(@"/database/code({database})/stats/dcobject/averagemonthlycreationreport",
				new string[] {  },
				new IMessage[] {  },
				pReportDescription // body
			);
		}
		/// <summary>
		/// The task report posts to /stats/task, without the usagereport or creationreport suffix
		/// that the other paths here carry.
		/// </summary>
		public MCode ComputeTaskReport(MTaskReport pReportDescription)
		{
			return Connection.SendPost<MCode>(@"/database/code({database})/stats/task",
				new string[] {  },
				new IMessage[] {  },
				pReportDescription // body
			);
		}

		public Task<MCode> ComputeTaskReportAsync(MTaskReport pReportDescription)
		{
			return Connection.SendPostAsync<MCode>(@"/database/code({database})/stats/task",
				new string[] {  },
				new IMessage[] {  },
				pReportDescription // body
			);
		}
	}
}
