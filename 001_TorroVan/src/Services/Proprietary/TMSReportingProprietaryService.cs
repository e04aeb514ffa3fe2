/*
 * Implements ITMSReportingService by forwarding both of its calls to the static
 * TorroVan.Services.API.TMSReporting methods. Each call also receives the Connection captured at
 * construction as its final argument, and results are returned untouched.
 */
using TorroVan.Messages;
using TorroVan.LowLevel;

namespace TorroVan.Services.Proprietary
{
    internal class TMSReportingProprietaryService : ITMSReportingService, IService
    {
        private Connection dcc;

        public TMSReportingProprietaryService(Connection dcc)
        {
            this.dcc = dcc;
        }

        public MTMSReportingServiceInfo LoadStatus()
        {
            return TorroVan.Services.API.TMSReporting.LoadStatus(dcc);
        }

        public void TriggerReport(MTMSReportingRequest params_)
        {
            TorroVan.Services.API.TMSReporting.TriggerReport(params_, dcc);
        }
    }
}
