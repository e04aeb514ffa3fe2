/*
 * Passes every logging call straight to the wrapped logging service with no caching. Counts,
 * searches, single-entry loads and the configuration read and write all return what the wrapped
 * service returns, and its exceptions reach the caller unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Collections.Concurrent;

using TorroVan;
using TorroVan.DataCache;
using TorroVan.Messages;
using TorroVan.Security;
using TorroVan.Services;
using TorroVan.Types;

namespace TorroVan.Services.Cache
{
    public class PresentationLoggingService : ILoggingService , IService
    {
        private ILoggingService loggingService;

        public PresentationLoggingService(ILoggingService loggingService)
        {
            this.loggingService = loggingService;
        }

        public MInteger Count(MLoggingSearchCriteria tmpparamcriteria)
        {
            return loggingService.Count(tmpparamcriteria);
        }

        public IList<MLoggingShortData> Search(MLoggingSearchCriteria tmpparamcriteria)
        {
            return loggingService.Search(tmpparamcriteria);
        }

        /// <summary>
        /// Entries are fetched from the wrapped service on every call.
        /// </summary>
        public MLoggingData Load(MCode tmpparamid)
        {
            return loggingService.Load(tmpparamid);
        }

        /// <summary>
        /// Nothing here holds a copy of the configuration, so the next LoadConfiguration asks the
        /// wrapped service again.
        /// </summary>
        public void SaveConfiguration(MLoggingConfiguration tmpparamconfiguration)
        {
            loggingService.SaveConfiguration(tmpparamconfiguration);
        }

        public MLoggingConfiguration LoadConfiguration()
        {
            return loggingService.LoadConfiguration();
        }

    }
}
