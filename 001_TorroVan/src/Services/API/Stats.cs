/*
 * Requests statistics reports from the stats routes, one static method per report. Each method
 * sends the caller's report description as a POST body and returns the MCode the service replies
 * with. None of these routes has a placeholder besides {database}, so every name and value array
 * here is empty.
 */
using TorroVan.Messages;
using TorroVan.LowLevel;

namespace TorroVan.Services.API
{
	public class Stats
	{
		/// <summary>
		/// The constructor is private, which keeps this static-only class from being instantiated.
		/// </summary>
		private Stats()
		{

		}

		public static MCode ComputeAuthoryListUsageReport(MAuthorityListUsageReport reportDescription_, Connection connection_)
		{
			return connection_.SendPost<MCode>("/database/code({database})/stats/authoritylist/usagereport", new string[0], new IMessage[0], reportDescription_);
		}

		public static MCode ComputeThesaurusConceptUsageReport(MThesaurusConceptUsageReport reportDescription_, Connection connection_)
		{
			return connection_.SendPost<MCode>("/database/code({database})/stats/thesaurusconcept/usagereport", new string[0], new IMessage[0], reportDescription_);
		}

		public static MCode ComputeDCObjectCreationReport(MDCObjectProgressionUsageReport reportDescription_, Connection connection_)
		{
			// Unlike the monthly, yearly and average variants that follow, this creation report
			// takes an MDCObjectProgressionUsageReport instead of an MDCObjectUsageReport.
			return connection_.SendPost<MCode>("/database/code({database})/stats/dcobject/creationreport", new string[0], new IMessage[0], reportDescription_);
		}

		public static MCode ComputeDCObjectMonthlyCreationReport(MDCObjectUsageReport reportDescription_, Connection connection_)
		{
			// The monthly, yearly, average daily and average monthly reports take the same
			// MDCObjectUsageReport type. They differ only in the final route segment.
			return connection_.SendPost<MCode>("/database/code({database})/stats/dcobject/monthlycreationreport", new string[0], new IMessage[0], reportDescription_);
		}

		public static MCode ComputeDCObjectYearlyCreationReport(MDCObjectUsageReport reportDescription_, Connection connection_)
		{
			return connection_.SendPost<MCode>("/database/code({database})/stats/dcobject/yearlycreationreport", new string[0], new IMessage[0], reportDescription_);
		}

		public static MCode ComputeDCObjectAverageDailyCreationReport(MDCObjectUsageReport reportDescription_, Connection connection_)
		{
			return connection_.SendPost<MCode>("/database/code({database})/stats/dcobject/averagedailycreationreport", new string[0], new IMessage[0], reportDescription_);
		}

		public static MCode ComputeDCObjectAverageMonthlyCreationReport(MDCObjectUsageReport reportDescription_, Connection connection_)
		{
			return connection_.SendPost<MCode>("/database/code({database})/stats/dcobject/averagemonthlycreationreport", new string[0], new IMessage[0], reportDescription_);
		}

		public static MCode ComputeTaskReport(MTaskReport reportDescription_, Connection connection_)
		{
			// Task reports use the bare /stats/task route, with no report-kind segment after it.
			return connection_.SendPost<MCode>("/database/code({database})/stats/task", new string[0], new IMessage[0], reportDescription_);
		}
	}
}
