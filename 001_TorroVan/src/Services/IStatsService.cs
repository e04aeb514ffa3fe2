/*
 * Declares report computations. Each takes a report description and returns an MCode, the type
 * IReportService takes to read progress and download a report. The monthly, yearly and two average
 * reports all share MDCObjectUsageReport as their input.
 */
using TorroVan.LowLevel;
using TorroVan.Messages;
using TorroVan.Types;

namespace TorroVan.Services
{
    public interface IStatsService : IService
    {
        MCode ComputeAuthoryListUsageReport(MAuthorityListUsageReport reportDescription_);
        MCode ComputeThesaurusConceptUsageReport(MThesaurusConceptUsageReport reportDescription_);
        MCode ComputeDCObjectCreationReport(MDCObjectProgressionUsageReport reportDescription_);
        MCode ComputeDCObjectMonthlyCreationReport(MDCObjectUsageReport reportDescription_);
        MCode ComputeDCObjectYearlyCreationReport(MDCObjectUsageReport reportDescription_);
        MCode ComputeDCObjectAverageDailyCreationReport(MDCObjectUsageReport reportDescription_);
        MCode ComputeDCObjectAverageMonthlyCreationReport(MDCObjectUsageReport reportDescription_);
        MCode ComputeTaskReport(MTaskReport reportDescription_);

    }
}
