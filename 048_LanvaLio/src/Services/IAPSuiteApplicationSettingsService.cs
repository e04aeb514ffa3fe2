using System.Collections.Generic;

using LanvaLio.Messages;

namespace LanvaLio.Services
{
    #region Service Interface

    /// <summary>
    /// Interface of type 'APSuiteApplicationSettings'
    /// </summary>
    public interface IAPSuiteApplicationSettingsService : IService
    {
        /// <summary>
        /// Create the given APSuiteApplicationSettings
        /// </summary>
        /// <param name="pSettings">APSuiteApplicationSettings to create</param>
        MCode Create(MAPSuiteApplicationSettings pSettings);

        /// <summary>
        /// Create the given APSuiteApplicationSettings
        /// </summary>
        /// <param name="pSettings">APSuiteApplicationSettings to create</param>
        System.Threading.Tasks.Task<MCode> CreateAsync(MAPSuiteApplicationSettings pSettings);
        
        /// <summary>
        /// Count APSuiteApplicationSettings corresponding to the given search criteria
        /// </summary>
        /// <param name="pCriteria">Search criteria</param>
        MInteger Count(MAPSuiteApplicationSettingsSearchCriteria pCriteria);

        /// <summary>
        /// Count APSuiteApplicationSettings corresponding to the given search criteria
        /// </summary>
        /// <param name="pCriteria">Search criteria</param>
        System.Threading.Tasks.Task<MInteger> CountAsync(MAPSuiteApplicationSettingsSearchCriteria pCriteria);

        /// <summary>
        /// Search for APSuiteApplicationSettings corresponding to the given search criteria
        /// </summary>
        /// <param name="pCriteria">Search criteria</param>
        IList<MAPSuiteApplicationSettings> Search(MAPSuiteApplicationSettingsSearchCriteria pCriteria);

        /// <summary>
        /// Search for APSuiteApplicationSettings corresponding to the given search criteria
        /// </summary>
        /// <param name="pCriteria">Search criteria</param>
        System.Threading.Tasks.Task<IList<MAPSuiteApplicationSettings>> SearchAsync(MAPSuiteApplicationSettingsSearchCriteria pCriteria);

        /// <summary>
        /// Load an APSuiteApplicationSettings by its unique identifier
        /// </summary>
        /// <param name="pSettings">APSuiteApplicationSettings identifier</param>
        MAPSuiteApplicationSettings Load(MCode pSettings);

        /// <summary>
        /// Load an APSuiteApplicationSettings by its unique identifier
        /// </summary>
        /// <param name="pSettings">APSuiteApplicationSettings identifier</param>
        System.Threading.Tasks.Task<MAPSuiteApplicationSettings> LoadAsync(MCode pSettings);

        /// <summary>
        /// Deletes an APSuiteApplicationSettings by its unique identifier
        /// </summary>
        /// <param name="pInstance">APSuiteApplicationSettings identifier</param>
        void Delete(MCode pInstance);

        /// <summary>
        /// Deletes an APSuiteApplicationSettings by its unique identifier
        /// </summary>
        /// <param name="pInstance">APSuiteApplicationSettings identifier</param>
        System.Threading.Tasks.Task DeleteAsync(MCode pInstance);

        /// <summary>
        /// Updates a APSuiteApplicationSettingsInfo with the given data
        /// </summary>
        /// <param name="pInstance">The unique identifier of the APSuiteApplicationSettingsInfo instance to update</param>
        /// <param name="pData">The new update data</param>
        void Update(MCode pInstance, MAPSuiteApplicationSettingsData pData);

        /// <summary>
        /// Updates a APSuiteApplicationSettingsInfo with the given data
        /// </summary>
        /// <param name="pInstance">The unique identifier of the APSuiteApplicationSettingsInfo instance to update</param>
        /// <param name="pData">The new update data</param>
        System.Threading.Tasks.Task UpdateAsync(MCode pInstance, MAPSuiteApplicationSettingsData pData);
    }

    #endregion
}
