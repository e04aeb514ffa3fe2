/*
 * Rendition requests are counted, searched and loaded, and can be retried or cancelled all at once
 * or singly by MCode. A configuration object is loaded and saved alongside them.
 */
using System.Collections.Generic;
using System.ServiceModel;

using TorroVan.Messages;

namespace TorroVan.Services
{
    public interface IRenditionRequestService : IService
    {
        MInteger Count(MRenditionRequestSearchCriteria criteria_);
        MRenditionRequestInfo Load(MCode renditionrequest_);
        IList<MRenditionRequestInfo> Search(MRenditionRequestSearchCriteria criteria_);
        void RetryAll();
        void CancelAll();
        MRenditionRequestConfiguration LoadConfiguration();
        void SaveConfiguration(MRenditionRequestConfiguration configuration_);

        void Retry(MCode tmpthisinstance);
        void Cancel(MCode tmpthisinstance);
    }
}
