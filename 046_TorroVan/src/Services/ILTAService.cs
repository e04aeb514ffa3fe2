/*
 * LTA transfers can only be counted and searched here. Requests can also be retried or cancelled,
 * either all together or one at a time by MCode.
 */
using System.Collections.Generic;
using System.ServiceModel;

using TorroVan.Messages;

namespace TorroVan.Services
{
    public interface ILTAService : IService
    {
        MInteger CountTransfers(MLTATransferSearchCriteria criteria_);
        IList<MLTATransferInfo> SearchTransfers(MLTATransferSearchCriteria criteria_);

        MInteger CountRequests(MLTARequestSearchCriteria criteria_);
        IList<MLTARequestInfo> SearchRequests(MLTARequestSearchCriteria criteria_);

        void RetryAllRequests();
        void CancelAllRequests();
        void RetryRequest(MCode request_);
        void CancelRequest(MCode request_);
    }
}
