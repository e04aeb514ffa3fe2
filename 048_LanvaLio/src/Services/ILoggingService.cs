using System.Threading.Tasks;
using System.Collections.Generic;

using LanvaLio.Messages;

namespace LanvaLio.Services
{
    /// <summary>
    /// Logging service.
    /// </summary>
    public interface ILoggingService : IService
    {
		/// <summary>
		/// Count the specified pCriteria.
		/// </summary>
		/// <returns>The count.</returns>
		/// <param name="pCriteria">P criteria.</param>
		MInteger Count(MLoggingSearchCriteria pCriteria);

        /// <summary>
        /// Counts the asynchronous.
        /// </summary>
        /// <returns>The asynchronous.</returns>
        /// <param name="pCriteria">P criteria.</param>
        Task<MInteger> CountAsync(MLoggingSearchCriteria pCriteria);

		/// <summary>
		/// Search the specified pCriteria.
		/// </summary>
		/// <returns>The search.</returns>
		/// <param name="pCriteria">P criteria.</param>
		IList<MLoggingShortData> Search(MLoggingSearchCriteria pCriteria);

        /// <summary>
        /// Searches the asynchronous.
        /// </summary>
        /// <returns>The asynchronous.</returns>
        /// <param name="pCriteria">P criteria.</param>
        Task<IList<MLoggingShortData>> SearchAsync(MLoggingSearchCriteria pCriteria);

		/// <summary>
		/// Load the specified pLogging.
		/// </summary>
		/// <returns>The load.</returns>
		/// <param name="pLogging">P logging.</param>
		MLoggingData Load(MCode pLogging);

        /// <summary>
        /// Loads the asynchronous.
        /// </summary>
        /// <returns>The asynchronous.</returns>
        /// <param name="pLogging">P logging.</param>
        Task<MLoggingData> LoadAsync(MCode pLogging);

		/// <summary>
		/// Saves the configuration.
		/// </summary>
		/// <param name="pConfiguration">P configuration.</param>
		void SaveConfiguration(MLoggingConfiguration pConfiguration);

        /// <summary>
        /// Saves the configuration asynchronous.
        /// </summary>
        /// <param name="pConfiguration">P configuration.</param>
        Task SaveConfigurationAsync(MLoggingConfiguration pConfiguration);

		/// <summary>
		/// Loads the configuration.
		/// </summary>
		/// <returns>The configuration.</returns>
		MLoggingConfiguration LoadConfiguration();

        /// <summary>
        /// Loads the configuration asynchronous.
        /// </summary>
        Task<MLoggingConfiguration> LoadConfigurationAsync();
    }
}
