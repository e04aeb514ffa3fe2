using System.Collections.Generic;
using LanvaLio.Messages;
using MString = LanvaLio.Messages.MString;

namespace LanvaLio.Services
{
    #region Service Interface

    /// <summary>
    /// Interface of type 'APSuiteMasterData'
    /// </summary>
    public interface IAPSuiteMasterDataService : IService
    {
        /// <summary>
        /// Loads the current APSuite masterdata settings
        /// </summary>
        /// <returns>The APSuite masterdata settings</returns>
        MAPSuiteMasterDataSettings LoadMasterDataSettings();

        /// <summary>
        /// Loads the current APSuite masterdata settings
        /// </summary>
        /// <returns>The APSuite masterdata settings</returns>
        System.Threading.Tasks.Task<MAPSuiteMasterDataSettings> LoadMasterDataSettingsAsync();

        /// <summary>
        /// Saves the APSuite masterdata settings
        /// </summary>
        /// <param name="pMasterDataSettings">Settings to update to</param>
        void SaveMasterDataSettings(MAPSuiteMasterDataSettings pMasterDataSettings);

        /// <summary>
        /// Saves the APSuite masterdata settings
        /// </summary>
        /// <param name="pMasterDataSettings">Settings to update to</param>
        System.Threading.Tasks.Task SaveMasterDataSettingsAsync(MAPSuiteMasterDataSettings pMasterDataSettings);

        /// <summary>
        /// Upload a MasterData-Information to the masterdata database
        /// </summary>
        /// <param name="pData">MasterData to upload</param>
        void UploadMasterDataTable(MAPSuiteMasterDataTableUploadData pData);

        /// <summary>
        /// Upload a MasterData-Information to the masterdata database
        /// </summary>
        /// <param name="pData">MasterData to upload</param>
        System.Threading.Tasks.Task UploadMasterDataTableAsync(MAPSuiteMasterDataTableUploadData pData);
        
        /// <summary>
        /// Get the Columns of the APSUITE_CREDITOR System table
        /// </summary>
        System.Collections.Generic.IList<LanvaLio.Messages.MString> GetCreditorTableColumns();
        
        /// <summary>
        /// Get the Columns of the APSUITE_CREDITOR System table
        /// </summary>
        System.Threading.Tasks.Task<System.Collections.Generic.IList<LanvaLio.Messages.MString>> GetCreditorTableColumnsAsync();
        
        /// <summary>
        /// Get the Columns of the User Masterdata Tables
        /// </summary>
        System.Collections.Generic.IList<LanvaLio.Messages.MString> GetTableDataTableColumns();
        
        /// <summary>
        /// Get the Columns of the User Masterdata Tables
        /// </summary>
        System.Threading.Tasks.Task<System.Collections.Generic.IList<LanvaLio.Messages.MString>> GetTableDataTableColumnsAsync();

        /// <summary>
        /// Create a masterdata upload config-entry
        /// </summary>
        /// <param name="pData">Masterdata upload config-information to create</param>
        MCode CreateUploadConfig(MAPSuiteMasterDataTableUploadConfig pData);

        /// <summary>
        /// Create a masterdata upload config-entry
        /// </summary>
        /// <param name="pData">Masterdata upload config-information to create</param>
        System.Threading.Tasks.Task<MCode> CreateUploadConfigAsync(MAPSuiteMasterDataTableUploadConfig pData);

        /// <summary>
        /// Load a masterdata upload config by its unique identifier
        /// </summary>
        /// <param name="pConfig">Masterdata upload config identifier</param>
        MAPSuiteMasterDataTableUploadConfig LoadUploadConfig(MCode pConfig);

        /// <summary>
        /// Load a masterdata upload config by its unique identifier
        /// </summary>
        /// <param name="pConfig">Masterdata upload config identifier</param>
        System.Threading.Tasks.Task<MAPSuiteMasterDataTableUploadConfig> LoadUploadConfigAsync(MCode pConfig);

        /// <summary>
        /// Updates a masterdata upload config by its unique identifier
        /// </summary>
        /// <param name="pConfig">Masterdata upload config identifier</param>
        /// <param name="pData">Masterdata upload config data</param>
        void UpdateUploadConfig(MCode pConfig, MAPSuiteMasterDataTableUploadConfig pData);

        /// <summary>
        /// Updates a masterdata upload config by its unique identifier
        /// </summary>
        /// <param name="pConfig">Masterdata upload config identifier</param>
        /// <param name="pData">Masterdata upload config data</param>
        System.Threading.Tasks.Task UpdateUploadConfigAsync(MCode pConfig, MAPSuiteMasterDataTableUploadConfig pData);

        /// <summary>
        /// Deletes an masterdata upload config by its unique identifier
        /// </summary>
        /// <param name="pConfig">Masterdata upload config identifier</param>
        void DeleteUploadConfig(MCode pConfig);

        /// <summary>
        /// Deletes an masterdata upload config by its unique identifier
        /// </summary>
        /// <param name="pConfig">Masterdata upload config identifier</param>
        System.Threading.Tasks.Task DeleteUploadConfigAsync(MCode pConfig);

        /// <summary>
        /// Searches for masterdata upload config instances matching the specified criteria
        /// </summary>
        /// <param name="pCriteria">Search criteria</param>
        IList<MAPSuiteMasterDataTableUploadConfig> SearchMasterDataUploadConfig(MAPSuiteMasterDataTableUploadConfigSearchCriteria pCriteria);

        /// <summary>
        /// Searches for masterdata upload config instances matching the specified criteria
        /// </summary>
        /// <param name="pCriteria">Search criteria</param>
        System.Threading.Tasks.Task<IList<MAPSuiteMasterDataTableUploadConfig>> SearchMasterDataUploadConfigAsync(MAPSuiteMasterDataTableUploadConfigSearchCriteria pCriteria);
    }

    #endregion
}
