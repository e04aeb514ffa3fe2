/*
 * Declares access to log entries and their settings. Search returns MLoggingShortData, while Load
 * returns MLoggingData for one code.
 */
using TorroVan.LowLevel;
using TorroVan.Messages;
using System.Collections.Generic;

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
