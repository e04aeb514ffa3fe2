/*
 * Exposes report calls that each send one POST to a stats endpoint under the current database and
 * return the MCode the server replies with. Every method passes empty name and value arrays, so
 * {database} is the only placeholder in each path. The report description object is sent unchanged
 * as the request body. The methods share only the injected connection and can be called in any
 * order.
 */
using TorroVan.LowLevel;
using TorroVan.Messages;

namespace TorroVan.Services.Proprietary
{
    /// <summary>
    /// Holds no state apart from the connection, and each call is a single round trip.
    /// </summary>
    internal sealed class StatsProprietaryService : IStatsService, IService
    {
        public StatsProprietaryService(ConnectionWeb pConnection)
        {
            Connection = pConnection;
        }

        public ConnectionWeb Connection { get; }

        public MCode ComputeAuthoryListUsageReport(MAuthorityListUsageReport pReportDescription)
        {
            return Connection.SendPost<MCode>("/database/code({database})/stats/authoritylist/usagereport", new string[0], new IMessage[0], pReportDescription);
        }

        public MCode ComputeThesaurusConceptUsageReport(MThesaurusConceptUsageReport pReportDescription)
        {
            return Connection.SendPost<MCode>("/database/code({database})/stats/thesaurusconcept/usagereport", new string[0], new IMessage[0], pReportDescription);
        }

        /// <summary>
        /// Unlike the monthly, yearly and average variants below, this one takes an
        /// MDCObjectProgressionUsageReport rather than an MDCObjectUsageReport.
        /// </summary>
        public MCode ComputeDCObjectCreationReport(MDCObjectProgressionUsageReport pReportDescription)
        {
            return Connection.SendPost<MCode>("/database/code({database})/stats/dcobject/creationreport", new string[0], new IMessage[0], pReportDescription);
        }

        public MCode ComputeDCObjectMonthlyCreationReport(MDCObjectUsageReport pReportDescription)
        {
            return Connection.SendPost<MCode>("/database/code({database})/stats/dcobject/monthlycreationreport", new string[0], new IMessage[0], pReportDescription);
        }

        public MCode ComputeDCObjectYearlyCreationReport(MDCObjectUsageReport pReportDescription)
        {
            return Connection.SendPost<MCode>("/database/code({database})/stats/dcobject/yearlycreationreport", new string[0], new IMessage[0], pReportDescription);
        }

        public MCode ComputeDCObjectAverageDailyCreationReport(MDCObjectUsageReport pReportDescription)
        {
            return Connection.SendPost<MCode>("/database/code({database})/stats/dcobject/averagedailycreationreport", new string[0], new IMessage[0], pReportDescription);
        }

        public MCode ComputeDCObjectAverageMonthlyCreationReport(MDCObjectUsageReport pReportDescription)
        {
            return Connection.SendPost<MCode>("/database/code({database})/stats/dcobject/averagemonthlycreationreport", new string[0], new IMessage[0], pReportDescription);
        }

        /// <summary>
        /// Posts to the bare stats/task path, with no usagereport or creationreport suffix.
        /// </summary>
        public MCode ComputeTaskReport(MTaskReport pReportDescription)
        {
            return Connection.SendPost<MCode>("/database/code({database})/stats/task", new string[0], new IMessage[0], pReportDescription);
        }
    }
}
