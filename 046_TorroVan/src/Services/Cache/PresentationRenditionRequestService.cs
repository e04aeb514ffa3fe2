/*
 * Forwards every rendition request call to the wrapped service without caching anything. This
 * covers the lookups (Count, Load, Search), the per-request and bulk actions Retry, Cancel,
 * RetryAll and CancelAll, and the configuration load and save. Because nothing is held here,
 * request states seen through Load or Search come from the wrapped service on each call.
 */
using System;
using System.Collections.Generic;

using TorroVan;
using TorroVan.DataCache;
using TorroVan.Messages;
using TorroVan.Services;
using TorroVan.Types;

namespace TorroVan.Services.Cache
{
    public class PresentationRenditionRequestService : IRenditionRequestService , IService
    {
        private IRenditionRequestService renditionRequestService;

        public PresentationRenditionRequestService(IRenditionRequestService renditionRequestService)
        {
            this.renditionRequestService = renditionRequestService;
        }

        public MInteger Count(MRenditionRequestSearchCriteria tmpparamcriteria)
        {
            return this.renditionRequestService.Count(tmpparamcriteria);
        }

        public MRenditionRequestInfo Load(MCode renditionrequest)
        {
            return this.renditionRequestService.Load(renditionrequest);
        }

        public IList<MRenditionRequestInfo> Search(MRenditionRequestSearchCriteria tmpparamcriteria)
        {
            return this.renditionRequestService.Search(tmpparamcriteria);
        }

        /// <summary>
        /// RetryAll and CancelAll take no code, so the wrapped service alone decides which requests
        /// they cover.
        /// </summary>
        public void RetryAll()
        {
            this.renditionRequestService.RetryAll();
        }

        public void CancelAll()
        {
            this.renditionRequestService.CancelAll();
        }

        /// <summary>
        /// Retry and Cancel act through the single code given, passed on as is.
        /// </summary>
        public void Retry(MCode tmpthisinstance)
        {
            this.renditionRequestService.Retry(tmpthisinstance);
        }

        public void Cancel(MCode tmpthisinstance)
        {
            this.renditionRequestService.Cancel(tmpthisinstance);
        }

        public MRenditionRequestConfiguration LoadConfiguration()
        {
            return this.renditionRequestService.LoadConfiguration();
        }

        public void SaveConfiguration(MRenditionRequestConfiguration tmpparamconfig)
        {
            this.renditionRequestService.SaveConfiguration(tmpparamconfig);
        }
    }
}
