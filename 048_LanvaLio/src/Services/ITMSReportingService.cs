/*
 * Declares a reporting service with two operations, each in blocking and Async form: loading its
 * status as MTMSReportingServiceInfo, and triggering a report from an MTMSReportingRequest, which
 * returns nothing.
 */
using System.Threading.Tasks;

using LanvaLio.Messages;
using TorroVan.Types;

namespace LanvaLio.Services{
    public interface ITMSReportingService : IService
    {
        MTMSReportingServiceInfo LoadStatus();
        Task<MTMSReportingServiceInfo> LoadStatusAsync();
        void TriggerReport(MTMSReportingRequest pParams);
        Task TriggerReportAsync(MTMSReportingRequest pParams);
    }
}
