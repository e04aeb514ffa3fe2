/*
 * Declares rendition request handling. Count and Search share one criteria type, retry and cancel
 * act on all requests or on one by code, and configuration has a load and save pair.
 */
using TorroVan.LowLevel;
using TorroVan.Messages;
using System.Collections.Generic;

namespace TorroVan.Services
{
    public interface IRenditionRequestService : IService
    {
        MInteger Count(MRenditionRequestSearchCriteria criteria_);
        IList<MRenditionRequestInfo> Search(MRenditionRequestSearchCriteria criteria_);
        void RetryAll();
        void CancelAll();
        MRenditionRequestConfiguration LoadConfiguration();
        void SaveConfiguration(MRenditionRequestConfiguration configuration_);
        void Retry(MCode tmpthisinstance);
        void Cancel(MCode tmpthisinstance);
    }
}
