using System.Threading.Tasks;
using System.Collections.Generic;

using LanvaLio.Messages;

namespace LanvaLio.Services
{
    /// <summary>
    /// L T A service.
    /// </summary>
    public interface ILTAService : IService
    {
		/// <summary>
		/// Counts the transfers.
		/// </summary>
		/// <returns>The transfers.</returns>
		/// <param name="pCriteria">P criteria.</param>
		MInteger CountTransfers(MLTATransferSearchCriteria pCriteria);

        /// <summary>
        /// Counts the transfers asynchronous.
        /// </summary>
        /// <returns>The transfers asynchronous.</returns>
        /// <param name="pCriteria">P criteria.</param>
        Task<MInteger> CountTransfersAsync(MLTATransferSearchCriteria pCriteria);

		/// <summary>
		/// Searches the transfers.
		/// </summary>
		/// <returns>The transfers.</returns>
		/// <param name="pCriteria">P criteria.</param>
		IList<MLTATransferInfo> SearchTransfers(MLTATransferSearchCriteria pCriteria);

        /// <summary>
        /// Searches the transfers asynchronous.
        /// </summary>
        /// <returns>The transfers asynchronous.</returns>
        /// <param name="pCriteria">P criteria.</param>
        Task<IList<MLTATransferInfo>> SearchTransfersAsync(MLTATransferSearchCriteria pCriteria);

		/// <summary>
		/// Counts the requests.
		/// </summary>
		/// <returns>The requests.</returns>
		/// <param name="pCriteria">P criteria.</param>
		MInteger CountRequests(MLTARequestSearchCriteria pCriteria);

        /// <summary>
        /// Counts the requests asynchronous.
        /// </summary>
        /// <returns>The requests asynchronous.</returns>
        /// <param name="pCriteria">P criteria.</param>
        Task<MInteger> CountRequestsAsync(MLTARequestSearchCriteria pCriteria);

		/// <summary>
		/// Searches the requests.
		/// </summary>
		/// <returns>The requests.</returns>
		/// <param name="pCriteria">P criteria.</param>
		IList<MLTARequestInfo> SearchRequests(MLTARequestSearchCriteria pCriteria);

        /// <summary>
        /// Searches the requests.
        /// </summary>
        /// <returns>The requests asynchronous.</returns>
        /// <param name="pCriteria">P criteria.</param>
        Task<IList<MLTARequestInfo>> SearchRequestsAsync(MLTARequestSearchCriteria pCriteria);

		/// <summary>
		/// Retries all requests.
		/// </summary>
		void RetryAllRequests();

        /// <summary>
        /// Retries all requests asynchronous.
        /// </summary>
        Task RetryAllRequestsAsync();

		/// <summary>
		/// Cancels all requests.
		/// </summary>
		void CancelAllRequests();

        /// <summary>
        /// Cancels all requests asynchronous.
        /// </summary>
        Task CancelAllRequestsAsync();

		/// <summary>
		/// Retries the request.
		/// </summary>
		/// <param name="pRequest">P request.</param>
		void RetryRequest(MCode pRequest);

        /// <summary>
        /// Retries the request asynchronous.
        /// </summary>
        /// <param name="pRequest">P request.</param>
        Task RetryRequestAsync(MCode pRequest);

		/// <summary>
		/// Cancels the request.
		/// </summary>
		/// <param name="pRequest">P request.</param>
		void CancelRequest(MCode pRequest);

        /// <summary>
        /// Cancels the request asynchronous.
        /// </summary>
        /// <param name="pRequest">P request.</param>
        Task CancelRequestAsync(MCode pRequest);
    }
}
