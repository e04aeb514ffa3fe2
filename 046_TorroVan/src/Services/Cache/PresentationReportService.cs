/*
 * Forwards report progress queries and report downloads to the wrapped report service without
 * caching. Each GetProgressInfo call reads progress anew, and each DownloadReport fetches the data
 * again.
 */
using TorroVan;
using TorroVan.DataCache;
using TorroVan.Messages;
using TorroVan.Services;
using TorroVan.Types;

namespace TorroVan.Services.Cache
{
    public class PresentationReportService : IReportService , IService
    {
        private IReportService reportService;

        public PresentationReportService(IReportService reportService)
        {
            this.reportService = reportService;
        }

        public MReportInfo GetProgressInfo(MCode tmpthisinstance)
        {
            return this.reportService.GetProgressInfo(tmpthisinstance);
        }

        public BinaryData DownloadReport(MCode tmpthisinstance)
        {
            return this.reportService.DownloadReport(tmpthisinstance);
        }
    }
}
