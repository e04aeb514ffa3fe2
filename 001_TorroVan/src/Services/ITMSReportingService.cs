/*
 * Declares two calls: reading the reporting status and triggering a report with request
 * parameters.
 */
using TorroVan.LowLevel;
using TorroVan.Messages;

namespace TorroVan.Services
{
    public interface ITMSReportingService : IService
    {
        MTMSReportingServiceInfo LoadStatus();
        void TriggerReport(MTMSReportingRequest params_);
    }
}
