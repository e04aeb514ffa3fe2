/*
 * Declares a report-computing service. Each report kind has a blocking method and an Async twin
 * that returns the same MCode wrapped in a Task. Every method takes one report-description message
 * and returns an MCode rather than the report data itself.
 */
using System.Threading.Tasks;

using LanvaLio.Messages;
using TorroVan.Types;

namespace LanvaLio.Services
{
    public interface IStatsService : IService
    {
        /// <summary>
        /// Authority-list and thesaurus-concept reports each take their own description type,
        /// unlike the DC object reports below.
        /// </summary>
        MCode ComputeAuthoryListUsageReport(MAuthorityListUsageReport pReportDescription);
        Task<MCode> ComputeAuthoryListUsageReportAsync(MAuthorityListUsageReport pReportDescription);
        MCode ComputeThesaurusConceptUsageReport(MThesaurusConceptUsageReport pReportDescription);
        Task<MCode> ComputeThesaurusConceptUsageReportAsync(MThesaurusConceptUsageReport pReportDescription);
        /// <summary>
        /// The creation report takes MDCObjectProgressionUsageReport. The monthly, yearly and both
        /// average reports that follow all take MDCObjectUsageReport, so one description object
        /// fits any of those four.
        /// </summary>
        MCode ComputeDCObjectCreationReport(MDCObjectProgressionUsageReport pReportDescription);
        Task<MCode> ComputeDCObjectCreationReportAsync(MDCObjectProgressionUsageReport pReportDescription);
        MCode ComputeDCObjectMonthlyCreationReport(MDCObjectUsageReport pReportDescription);
        Task<MCode> ComputeDCObjectMonthlyCreationReportAsync(MDCObjectUsageReport pReportDescription);
        MCode ComputeDCObjectYearlyCreationReport(MDCObjectUsageReport pReportDescription);
        Task<MCode> ComputeDCObjectYearlyCreationReportAsync(MDCObjectUsageReport pReportDescription);
        MCode ComputeDCObjectAverageDailyCreationReport(MDCObjectUsageReport pReportDescription);
        Task<MCode> ComputeDCObjectAverageDailyCreationReportAsync(MDCObjectUsageReport pReportDescription);
        MCode ComputeDCObjectAverageMonthlyCreationReport(MDCObjectUsageReport pReportDescription);
        Task<MCode> ComputeDCObjectAverageMonthlyCreationReportAsync(MDCObjectUsageReport pReportDescription);
        /// <summary>
        /// Task reports take their own MTaskReport description and, like the others, yield an
        /// MCode.
        /// </summary>
        MCode ComputeTaskReport(MTaskReport pReportDescription);
        Task<MCode> ComputeTaskReportAsync(MTaskReport pReportDescription);
    }
}
