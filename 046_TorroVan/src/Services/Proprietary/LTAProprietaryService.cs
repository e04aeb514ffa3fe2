using TorroVan.LowLevel;
using TorroVan.Messages;
using System.Collections.Generic;

namespace TorroVan.Services.Proprietary
{
    /// <summary>
    /// ILTAService implementation
    /// </summary>
    internal sealed class LTAProprietaryService : ILTAService
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="pConnection">HTTP connection</param>
        public LTAProprietaryService(ConnectionWeb pConnection)
        {
            // The connection is stored once and used by every call below, so this service always
            // targets the database that connection was set up for.
            Connection = pConnection;
        }

        /// <summary>
        /// HTTP connection
        /// </summary>
        public ConnectionWeb Connection { get; }

        /// <summary>
        /// Counts number of transfers that match the given set of search conditions
        /// </summary>
        /// <param name="pCriteria">Search criteria</param>
        /// <returns>Returns number of transfers that match the given search conditions</returns>
        public MInteger CountTransfers(MLTATransferSearchCriteria pCriteria)
        {
            // The template and the names and values arrays are matched by position. "{database}"
            // is not among the names passed here, so it is filled outside these calls. The "count"
            // format value makes this same route return a number instead of a list.
            return Connection.SendGet<MInteger>("/database/code({database})/lta/transfer", new string[0], new IMessage[0], new string[] { "format", "criteria" }, new IMessage[] { new MCode("count"), pCriteria });
        }

        /// <summary>
        /// Returns transfers that match the given set of search conditions
        /// </summary>
        /// <param name="pCriteria">Search criteria</param>
        /// <returns>Returns a list of every transfer info matching the given search conditions</returns>
        public IList<MLTATransferInfo> SearchTransfers(MLTATransferSearchCriteria pCriteria)
        {
            // Same route and criteria as CountTransfers, but the "info" format value returns the
            // matching items. Keep both calls in step when the criteria key changes.
            return Connection.SendGet<IList<MLTATransferInfo>>("/database/code({database})/lta/transfer", new string[0], new IMessage[0], new string[] { "format", "criteria" }, new IMessage[] { new MCode("info"), pCriteria });
        }

        /// <summary>
        /// Counts number of requests that match the given set of search conditions
        /// </summary>
        /// <param name="pCriteria">Search criteria</param>
        /// <returns>Returns number of requests that match the given search conditions</returns>
        public MInteger CountRequests(MLTARequestSearchCriteria pCriteria)
        {
            // Requests use their own route, separate from transfers. Only the format value
            // separates this count from SearchRequests.
            return Connection.SendGet<MInteger>("/database/code({database})/lta/request", new string[0], new IMessage[0], new string[] { "format", "criteria" }, new IMessage[] { new MCode("count"), pCriteria });
        }

        /// <summary>
        /// Returns requests that match the given set of search conditions
        /// </summary>
        /// <param name="pCriteria">Search criteria</param>
        /// <returns>Returns a list of every request info matching the given search conditions</returns>
        public IList<MLTARequestInfo> SearchRequests(MLTARequestSearchCriteria pCriteria)
        {
            // The query names and query values must stay the same length and in the same order.
            // Otherwise the criteria would be sent under the wrong key.
            return Connection.SendGet<IList<MLTARequestInfo>>("/database/code({database})/lta/request", new string[0], new IMessage[0], new string[] { "format", "criteria" }, new IMessage[] { new MCode("info"), pCriteria });
        }

        /// <summary>
        /// Retry all LTA requests
        /// </summary>
        public void RetryAllRequests()
        {
            // This call takes no identifier and sends a null body, so it acts on every request in
            // the database at once.
            Connection.SendPost<object>("/database/code({database})/lta/request/retryall", new string[0], new IMessage[0], null);
        }

        /// <summary>
        /// Cancel all LTA requests
        /// </summary>
        public void CancelAllRequests()
        {
            // Like RetryAllRequests, this has no identifier and sends a null body, so it applies
            // to every request in the database.
            Connection.SendPost<object>("/database/code({database})/lta/request/cancelall", new string[0], new IMessage[0], null);
        }

        /// <summary>
        /// Retry LTA request. Only available with LTA V2
        /// </summary>
        /// <param name="pRequest">Request identifier</param>
        public void RetryRequest(MCode pRequest)
        {
            // "request" must match the "{request}" placeholder in the template exactly. The action
            // is chosen by the path suffix, and the body is null.
            Connection.SendPost<object>("/database/code({database})/lta/request/code({request})/retry", new string[1] { "request" }, new IMessage[1] { pRequest }, null);
        }

        /// <summary>
        /// Cancel LTA request. Only available with LTA V2
        /// </summary>
        /// <param name="pRequest">Request identifier</param>
        public void CancelRequest(MCode pRequest)
        {
            // This uses the same placeholder binding as RetryRequest. Only the "/cancel" suffix
            // tells the two calls apart.
            Connection.SendPost<object>("/database/code({database})/lta/request/code({request})/cancel", new string[1] { "request" }, new IMessage[1] { pRequest }, null);
        }
    }
}
