using System.Threading.Tasks;
using System.Collections.Generic;

using LanvaLio.Messages;

namespace LanvaLio.Services
{
    /// <summary>
    /// Rendition settings service.
    /// </summary>
    public interface IRenditionSettingsService : IService
    {
        /// <summary>
        /// Create the specified pRenditionSettings.
        /// </summary>
        /// <returns>The create.</returns>
        /// <param name="pRenditionSettings">P rendition settings.</param>
        MCode Create(MRenditionSettingsCreateData pRenditionSettings);

        /// <summary>
        /// Creates the asynchronous.
        /// </summary>
        /// <returns>The asynchronous.</returns>
        /// <param name="pRenditionSettings">P rendition settings.</param>
        Task<MCode> CreateAsync(MRenditionSettingsCreateData pRenditionSettings);

        /// <summary>
        /// Search the specified pCriteria.
        /// </summary>
        /// <returns>The search.</returns>
        /// <param name="pCriteria">P criteria.</param>
        IList<MRenditionSettingsInfo> Search(MRenditionSettingsSearchCriteria pCriteria);

        /// <summary>
        /// Searches the asynchronous.
        /// </summary>
        /// <returns>The asynchronous.</returns>
        /// <param name="pCriteria">P criteria.</param>
        Task<IList<MRenditionSettingsInfo>> SearchAsync(MRenditionSettingsSearchCriteria pCriteria);

        /// <summary>
        /// Count the specified pCriteria.
        /// </summary>
        /// <returns>The count.</returns>
        /// <param name="pCriteria">P criteria.</param>
        MInteger Count(MRenditionSettingsSearchCriteria pCriteria);

        /// <summary>
        /// Counts the asynchronous.
        /// </summary>
        /// <returns>The asynchronous.</returns>
        /// <param name="pCriteria">P criteria.</param>
        Task<MInteger> CountAsync(MRenditionSettingsSearchCriteria pCriteria);

		/// <summary>
		/// Load the specified pRenditionsettings.
		/// </summary>
		/// <returns>The load.</returns>
		/// <param name="pRenditionsettings">P renditionsettings.</param>
		MRenditionSettingsInfo Load(MCode pRenditionsettings);

        /// <summary>
        /// Loads the asynchronous.
        /// </summary>
        /// <returns>The asynchronous.</returns>
        /// <param name="pRenditionsettings">P renditionsettings.</param>
        Task<MRenditionSettingsInfo> LoadAsync(MCode pRenditionsettings);

		/// <summary>
		/// Update the specified pInstance and pRenditionSettingsData.
		/// </summary>
		/// <param name="pInstance">P instance.</param>
		/// <param name="pRenditionSettingsData">P rendition settings data.</param>
		void Update(MCode pInstance, MRenditionSettingsData pRenditionSettingsData);

        /// <summary>
        /// Updates the asynchronous.
        /// </summary>
        /// <returns>The asynchronous.</returns>
        /// <param name="pInstance">P instance.</param>
        /// <param name="pRenditionSettingsData">P rendition settings data.</param>
        Task UpdateAsync(MCode pInstance, MRenditionSettingsData pRenditionSettingsData);

		/// <summary>
		/// Desactivate the specified pInstance.
		/// </summary>
		/// <param name="pInstance">P instance.</param>
		void Desactivate(MCode pInstance);

        /// <summary>
        /// Desactivates the asynchronous.
        /// </summary>
        /// <returns>The asynchronous.</returns>
        /// <param name="pInstance">P instance.</param>
        Task DesactivateAsync(MCode pInstance);

		/// <summary>
		/// Reactivate the specified pInstance.
		/// </summary>
		/// <param name="pInstance">P instance.</param>
		void Reactivate(MCode pInstance);

        /// <summary>
        /// Reactivates the asynchronous.
        /// </summary>
        /// <returns>The asynchronous.</returns>
        /// <param name="pInstance">P instance.</param>
        Task ReactivateAsync(MCode pInstance);

		/// <summary>
		/// Delete the specified pInstance.
		/// </summary>
		/// <param name="pInstance">P instance.</param>
		void Delete(MCode pInstance);

        /// <summary>
        /// Deletes the asynchronous.
        /// </summary>
        /// <returns>The asynchronous.</returns>
        /// <param name="pInstance">P instance.</param>
        Task DeleteAsync(MCode pInstance);

    }
}
