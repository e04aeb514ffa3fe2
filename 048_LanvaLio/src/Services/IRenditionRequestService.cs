using System.Threading.Tasks;
using System.Collections.Generic;

using LanvaLio.Messages;

namespace LanvaLio.Services
{
    /// <summary>
    /// Rendition request service.
    /// </summary>
    public interface IRenditionRequestService : IService
    {
        /// <summary>
        /// Count the specified pCriteria.
        /// </summary>
        /// <returns>The count.</returns>
        /// <param name="pCriteria">P criteria.</param>
        MInteger Count(MRenditionRequestSearchCriteria pCriteria);

        /// <summary>
        /// Counts the asynchronous.
        /// </summary>
        /// <returns>The asynchronous.</returns>
        /// <param name="pCriteria">P criteria.</param>
        Task<MInteger> CountAsync(MRenditionRequestSearchCriteria pCriteria);

		/// <summary>
		/// Load the specified pRenditionrequest.
		/// </summary>
		/// <returns>The load.</returns>
		/// <param name="pRenditionrequest">P renditionrequest.</param>
		MRenditionRequestInfo Load(MCode pRenditionrequest);
        
        /// <summary>
        /// Loads the asynchronous.
        /// </summary>
        /// <returns>The asynchronous.</returns>
        /// <param name="pRenditionrequest">P renditionrequest.</param>
        Task<MRenditionRequestInfo> LoadAsync(MCode pRenditionrequest);

		/// <summary>
		/// Search the specified pCriteria.
		/// </summary>
		/// <returns>The search.</returns>
		/// <param name="pCriteria">P criteria.</param>
		IList<MRenditionRequestInfo> Search(MRenditionRequestSearchCriteria pCriteria);
        
        /// <summary>
        /// Searches the asynchronous.
        /// </summary>
        /// <returns>The asynchronous.</returns>
        /// <param name="pCriteria">P criteria.</param>
        Task<IList<MRenditionRequestInfo>> SearchAsync(MRenditionRequestSearchCriteria pCriteria);

		/// <summary>
		/// Retries all.
		/// </summary>
		void RetryAll();

        /// <summary>
        /// Retries all asynchronous.
        /// </summary>
        Task RetryAllAsync();

		/// <summary>
		/// Cancels all.
		/// </summary>
		void CancelAll();

        /// <summary>
        /// Cancels all asynchronous.
        /// </summary>
        Task CancelAllAsync();

		/// <summary>
		/// Loads the configuration.
		/// </summary>
		/// <returns>The configuration.</returns>
		MRenditionRequestConfiguration LoadConfiguration();

        /// <summary>
        /// Loads the configuration asynchronous.
        /// </summary>
        Task<MRenditionRequestConfiguration> LoadConfigurationAsync();

		/// <summary>
		/// Saves the configuration.
		/// </summary>
		/// <param name="pConfiguration">P configuration.</param>
		void SaveConfiguration(MRenditionRequestConfiguration pConfiguration);

        /// <summary>
        /// Saves the configuration asynchronous.
        /// </summary>
        /// <param name="pConfiguration">P configuration.</param>
        Task SaveConfigurationAsync(MRenditionRequestConfiguration pConfiguration);

		/// <summary>
		/// Retry the specified pInstance.
		/// </summary>
		/// <param name="pInstance">P instance.</param>
		void Retry(MCode pInstance);

        /// <summary>
        /// Retries the asynchronous.
        /// </summary>
        /// <param name="pInstance">P instance.</param>
        Task RetryAsync(MCode pInstance);

		/// <summary>
		/// Cancel the specified pInstance.
		/// </summary>
		/// <param name="pInstance">P instance.</param>
		void Cancel(MCode pInstance);

        /// <summary>
        /// Cancels the asynchronous.
        /// </summary>
        /// <param name="pInstance">P instance.</param>
        Task CancelAsync(MCode pInstance);
    }
}
