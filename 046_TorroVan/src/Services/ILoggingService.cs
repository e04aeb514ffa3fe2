/*
 * Search returns short data for log entries, and Load returns the full MLoggingData for one code.
 * The logging configuration is saved and reloaded as a single object.
 */
using System.Collections.Generic;
using System.ServiceModel;

using TorroVan.Messages;

namespace TorroVan.Services
{
    public interface ILoggingService : IService
    {
        MInteger Count(MLoggingSearchCriteria criteria_);
        IList<MLoggingShortData> Search(MLoggingSearchCriteria criteria_);
        MLoggingData Load(MCode logging_);
        
        void SaveConfiguration(MLoggingConfiguration configuration_);
        MLoggingConfiguration LoadConfiguration();
    }
}
