/*
 * Forwards each statistics report request to the wrapped stats service without caching. All eight
 * methods take a report description and return the MCode the wrapped service gives back.
 */
using TorroVan.DataCache;
using TorroVan.Messages;
using TorroVan.Services;
using TorroVan.Types;

namespace TorroVan.Services.Cache
{
    public class PresentationStatsService : IStatsService , IService
    {
        private IStatsService statsService;

        public PresentationStatsService(IStatsService statsService)
        {
            this.statsService = statsService;
        }

        public TorroVan.Messages.MCode ComputeAuthoryListUsageReport(MAuthorityListUsageReport tmpparamreportDescription)
        {
            return this.statsService.ComputeAuthoryListUsageReport(tmpparamreportDescription);
        }

        /// <summary>
        /// Thesaurus concept usage has its own description type, passed through unchanged.
        /// </summary>
        public TorroVan.Messages.MCode ComputeThesaurusConceptUsageReport(MThesaurusConceptUsageReport tmpparamreportDescription)
        {
            return this.statsService.ComputeThesaurusConceptUsageReport(tmpparamreportDescription);
        }

        /// <summary>
        /// Creation takes an MDCObjectProgressionUsageReport, while the monthly, yearly and average
        /// variants below take MDCObjectUsageReport.
        /// </summary>
        public TorroVan.Messages.MCode ComputeDCObjectCreationReport(MDCObjectProgressionUsageReport tmpparamreportDescription)
        {
            return this.statsService.ComputeDCObjectCreationReport(tmpparamreportDescription);
        }

        /// <summary>
        /// Monthly and yearly differ only in which wrapped method is called; both receive the same
        /// description type.
        /// </summary>
        public TorroVan.Messages.MCode ComputeDCObjectMonthlyCreationReport(MDCObjectUsageReport tmpparamreportDescription)
        {
            return this.statsService.ComputeDCObjectMonthlyCreationReport(tmpparamreportDescription);
        }

        public TorroVan.Messages.MCode ComputeDCObjectYearlyCreationReport(MDCObjectUsageReport tmpparamreportDescription)
        {
            return this.statsService.ComputeDCObjectYearlyCreationReport(tmpparamreportDescription);
        }

        /// <summary>
        /// The average daily and average monthly reports also take MDCObjectUsageReport, so the
        /// same description can be passed to any of the four methods that use that type.
        /// </summary>
        public TorroVan.Messages.MCode ComputeDCObjectAverageDailyCreationReport(MDCObjectUsageReport tmpparamreportDescription)
        {
            return this.statsService.ComputeDCObjectAverageDailyCreationReport(tmpparamreportDescription);
        }

        public TorroVan.Messages.MCode ComputeDCObjectAverageMonthlyCreationReport(MDCObjectUsageReport tmpparamreportDescription)
        {
            return this.statsService.ComputeDCObjectAverageMonthlyCreationReport(tmpparamreportDescription);
        }

        /// <summary>
        /// The task report takes its own MTaskReport description and, like the others, relays the
        /// code from the wrapped call.
        /// </summary>
        public TorroVan.Messages.MCode ComputeTaskReport(MTaskReport tmpparamreportDescription)
        {
            return this.statsService.ComputeTaskReport(tmpparamreportDescription);
        }
    }
}
