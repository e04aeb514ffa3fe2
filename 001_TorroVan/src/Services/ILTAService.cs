/*
 * Transfers and requests each have a Count and Search pair over their own criteria type. Requests
 * can be retried or cancelled one at a time by MCode, or all at once.
 */
using TorroVan.LowLevel;
using TorroVan.Messages;
using System.Collections.Generic;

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
