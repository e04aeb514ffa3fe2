/*
 * Each computation takes a report description and returns an MCode rather than the report itself.
 * Four of them take the same MDCObjectUsageReport, so the description type alone does not tell
 * them apart; the method chosen does.
 */
using System.ServiceModel;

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
