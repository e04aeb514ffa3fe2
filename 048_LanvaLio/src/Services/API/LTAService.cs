using System.Collections.Generic;
using System.Threading.Tasks;
using LanvaLio.Connection;
using LanvaLio.Exceptions;
using LanvaLio.Messages;
using NLog;
using Newtonsoft.Json;

namespace LanvaLio.Services.API
{
    /// <summary>
    /// LTA Service.
    /// </summary>
    sealed class LTAService : ILTAService, IService
    {
        /// <summary>
        /// Construct an instance of this object using the given connection.
        /// </summary>
        /// <param name="pConnection">The connection.</param>
        public LTAService(IConnection pConnection)
        {
            // The connection is stored unchecked and is used by every transfer and request call.
            Connection = pConnection;
        }

        /// <summary>
        /// The connection to the server.
        /// </summary>
        public IConnection Connection { get; }

        /// <summary>
        /// Count transfers by criteria.
        /// </summary>
        /// <param name="pCriteria">The criteria.</param>
        /// <returns>The number of matching transfers.</returns>
        public MInteger CountTransfers(MLTATransferSearchCriteria pCriteria)
        {
            // Transfers and requests are separate subpaths under "/lta". Format "count" returns a
            // number, and the query arrays are paired by position.
            return Connection.SendGet<MInteger>("/database/code({database})/lta/transfer",
                new string[0], new IMessage[0],
                new string[] { "format", "criteria" },
                new IMessage[] { new MCode("count"), pCriteria });
        }

        /// <summary>
        /// Count transfers by criteria.
        /// </summary>
        /// <param name="pCriteria">The criteria.</param>
        /// <returns>The number of matching transfers.</returns>
        public Task<MInteger> CountTransfersAsync(MLTATransferSearchCriteria pCriteria)
        {
            // This shares the route with SearchTransfersAsync; only the format code differs.
            return Connection.SendGetAsync<MInteger>("/database/code({database})/lta/transfer",
                new string[0], new IMessage[0],
                new string[] { "format", "criteria" },
                new IMessage[] { new MCode("count"), pCriteria });
        }

        /// <summary>
        /// Search transfers by criteria.
        /// </summary>
        /// <param name="pCriteria">The criteria.</param>
        /// <returns>The matching transfers.</returns>
        public IList<MLTATransferInfo> SearchTransfers(MLTATransferSearchCriteria pCriteria)
        {
            // Format "info" returns transfer entries for the same criteria that CountTransfers
            // accepts.
            return Connection.SendGet<IList<MLTATransferInfo>>("/database/code({database})/lta/transfer",
                new string[0], new IMessage[0],
                new string[] { "format", "criteria" },
                new IMessage[] { new MCode("info"), pCriteria });
        }

        /// <summary>
        /// Search transfers by criteria.
        /// </summary>
        /// <param name="pCriteria">The criteria.</param>
        /// <returns>The matching transfers.</returns>
        public Task<IList<MLTATransferInfo>> SearchTransfersAsync(MLTATransferSearchCriteria pCriteria)
        {
            // The query arrays must keep the order "format" then "criteria".
            return Connection.SendGetAsync<IList<MLTATransferInfo>>("/database/code({database})/lta/transfer",
                new string[0], new IMessage[0],
                new string[] { "format", "criteria" },
                new IMessage[] { new MCode("info"), pCriteria });
        }

        /// <summary>
        /// Count requests by criteria.
        /// </summary>
        /// <param name="pCriteria">The criteria.</param>
        /// <returns>The number of matching requests.</returns>
        public MInteger CountRequests(MLTARequestSearchCriteria pCriteria)
        {
            // This uses the request subpath instead of the transfer subpath, with
            // MLTARequestSearchCriteria as the filter type.
            return Connection.SendGet<MInteger>("/database/code({database})/lta/request",
                new string[0], new IMessage[0],
                new string[] { "format", "criteria" },
                new IMessage[] { new MCode("count"), pCriteria });
        }

        /// <summary>
        /// Count requests by criteria.
        /// </summary>
        /// <param name="pCriteria">The criteria.</param>
        /// <returns>The number of matching requests.</returns>
        public Task<MInteger> CountRequestsAsync(MLTARequestSearchCriteria pCriteria)
        {
            // This shares the route with SearchRequestsAsync; the format code selects a count.
            return Connection.SendGetAsync<MInteger>("/database/code({database})/lta/request",
                new string[0], new IMessage[0],
                new string[] { "format", "criteria" },
                new IMessage[] { new MCode("count"), pCriteria });
        }

        /// <summary>
        /// Search requests by criteria.
        /// </summary>
        /// <param name="pCriteria">The criteria.</param>
        /// <returns>The matching requests.</returns>
        public IList<MLTARequestInfo> SearchRequests(MLTARequestSearchCriteria pCriteria)
        {
            // Format "info" returns request entries that match the criteria.
            return Connection.SendGet<IList<MLTARequestInfo>>("/database/code({database})/lta/request",
                new string[0], new IMessage[0],
                new string[] { "format", "criteria" },
                new IMessage[] { new MCode("info"), pCriteria });
        }

        /// <summary>
        /// Search requests by criteria.
        /// </summary>
        /// <param name="pCriteria">The criteria.</param>
        /// <returns>The matching requests.</returns>
        public Task<IList<MLTARequestInfo>> SearchRequestsAsync(MLTARequestSearchCriteria pCriteria)
        {
            // The two query arrays must stay aligned by position.
            return Connection.SendGetAsync<IList<MLTARequestInfo>>("/database/code({database})/lta/request",
                new string[0], new IMessage[0],
                new string[] { "format", "criteria" },
                new IMessage[] { new MCode("info"), pCriteria });
        }

        /// <summary>
        /// Retry all failed requests.
        /// </summary>
        public void RetryAllRequests()
        {
            // This acts on every request at once, with no code and a null body. Which requests
            // qualify is decided by the server.
            Connection.SendPost<object>("/database/code({database})/lta/request/retryall",
                new string[0], new IMessage[0],
                null);
        }

        /// <summary>
        /// Retry all failed requests.
        /// </summary>
        public Task RetryAllRequestsAsync()
        {
            // This is the same request as RetryAllRequests, returned as a task.
            return Connection.SendPostAsync<object>("/database/code({database})/lta/request/retryall",
                new string[0], new IMessage[0],
                null);
        }

        /// <summary>
        /// Cancel all pending requests.
        /// </summary>
        public void CancelAllRequests()
        {
            // This is a bulk cancel on the "cancelall" path with a null body and no selection
            // argument.
            Connection.SendPost<object>("/database/code({database})/lta/request/cancelall",
                new string[0], new IMessage[0],
                null);
        }

        /// <summary>
        /// Cancel all pending requests.
        /// </summary>
        public Task CancelAllRequestsAsync()
        {
            // This is the same request as CancelAllRequests, returned as a task.
            return Connection.SendPostAsync<object>("/database/code({database})/lta/request/cancelall",
                new string[0], new IMessage[0],
                null);
        }

        /// <summary>
        /// Retry failed request.
        /// </summary>
        /// <param name="pRequest">Request code.</param>
        public void RetryRequest(MCode pRequest)
        {
            // The "request" name fills the {request} placeholder, so only this request is retried.
            Connection.SendPost<object>("/database/code({database})/lta/request/code({request})/retry",
                new string[] { "request" }, new IMessage[] { pRequest },
                null);
        }

        /// <summary>
        /// Retry failed request.
        /// </summary>
        /// <param name="pRequest">Request code.</param>
        public Task RetryRequestAsync(MCode pRequest)
        {
            // This is the same request as RetryRequest, returned as a task.
            return Connection.SendPostAsync<object>("/database/code({database})/lta/request/code({request})/retry",
                new string[] { "request" }, new IMessage[] { pRequest },
                null);
        }

        /// <summary>
        /// Cancel request.
        /// </summary>
        /// <param name="pRequest">Request code.</param>
        public void CancelRequest(MCode pRequest)
        {
            // This is a per-request cancel through the "cancel" action segment with a null body.
            Connection.SendPost<object>("/database/code({database})/lta/request/code({request})/cancel",
                new string[] { "request" }, new IMessage[] { pRequest },
                null);
        }

        /// <summary>
        /// Cancel request.
        /// </summary>
        /// <param name="pRequest">Request code.</param>
        public Task CancelRequestAsync(MCode pRequest)
        {
            // This is the same request as CancelRequest, returned as a task.
            return Connection.SendPostAsync<object>("/database/code({database})/lta/request/code({request})/cancel",
                new string[] { "request" }, new IMessage[] { pRequest },
                null);
        }
    }
}
