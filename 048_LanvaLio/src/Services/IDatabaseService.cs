using LanvaLio.Messages;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanvaLio.Services
{
	/// <summary>
	/// Database services
	/// </summary>
	public interface IDatabaseService : IService
	{
		#region "Synchronous methods"
		#region "Searches"
		/// <summary>
		/// Get the count of databases
		/// </summary>
		/// <param name="pCriteria">Search criteria</param>
		/// <returns>The count</returns>
		MInteger Count(MDatabaseSearchCriteria pCriteria);
		/// <summary>
		/// Returns a list of database infos
		/// </summary>
		/// <param name="pCriteria">Search criteria</param>
		/// <returns>The list of database infos</returns>
		IList<MDatabaseInfo> Search(MDatabaseSearchCriteria pCriteria);
		/// <summary>
		/// Returns a list of database full infos
		/// </summary>
		/// <param name="pCriteria">Search criteria</param>
		/// <returns>The list of database full infos</returns>
		IList<MDatabaseFullInfo> SearchFullInfo(MDatabaseSearchCriteria pCriteria);
		#endregion
		#region "Load"

		/// <summary>
		/// Loads a database information by its identifier
		/// </summary>
		/// <param name="pDatabase">Identifier of the database</param>
		/// <returns>The database information</returns>
		MDatabaseInfo Load(MCode pDatabase);
		#endregion
		#region "Creation"
		/// <summary>
		/// Registers a new database
		/// </summary>
		/// <param name="pData">Database to register data</param>
		/// <returns>Identifier of database to register</returns>
		MCode Register(MDatabaseCreateData pData);
		#endregion
		#region "Update"
		/// <summary>
		/// Updates a database
		/// </summary>
		/// <param name="pInstance">Identifier of the database in which updates</param>
		/// <param name="pData">New data of the updated database</param>
		void Update(MCode pInstance, MDatabaseData pData);
		#endregion
		#region "Reactivation"
		/// <summary>
		/// Reactivate an archived database
		/// </summary>
		/// <param name="pInstance">Identifier of the database to reactivate</param>
		void Reactivate(MCode pInstance);
		#endregion
		#region "Desactivation"
		/// <summary>
		/// Desactivates a database
		/// </summary>
		/// <param name="pInstance">Identifier of the database to desactivate</param>
		void Desactivate(MCode pInstance);
		#endregion
		#region "Unregistration"
		/// <summary>
		/// Unregisters a database
		/// </summary>
		/// <param name="pInstance">The identifier of the database to unregister</param>
		void Unregister(MCode pInstance);
		#endregion
		#region "Languages"
		/// <summary>
		/// Adds a language to a database
		/// </summary>
		/// <param name="pInstance"> The language will be added to the database with this identifier</param>
		/// <param name="pLanguageToAdd">The infos of the language to add</param>
		void AddLanguage(MCode pInstance, MDatabaseLanguageToAdd pLanguageToAdd);
		
		/// <summary>
		/// Updates a language of a database
		/// </summary>
		/// <param name="pInstance">The identifier of the databse</param>
		/// <param name="pLanguageToUpdate">The new infos of the language</param>
		void UpdateLanguage(MCode pInstance, MDatabaseLanguageToUpdate pLanguageToUpdate);
		
		/// <summary>
		/// Deletes a language to a database
		/// </summary>
		/// <param name="pInstance"> The identifier of the database</param>
		/// <param name="pLanguageToDelete">The language to delete</param>
		void DeleteLanguage(MCode pInstance, MDatabaseLanguage pLanguageToDelete);
		#endregion
		#region "Config"
		/// <summary>
		/// Installs the configuration in default storage area of a database
		/// </summary>
		/// <param name="pInstance">The identifier of the database</param>
		/// <param name="pInstallOptions">The install options</param>
		void Install(MCode pInstance, MDatabaseConfigurationInstallOptions pInstallOptions);
		
		/// <summary>
		/// Upgrades a database
		/// </summary>
		/// <param name="pInstance">The identifier of the database to upgrade</param>
		void Upgrade(MCode pInstance);
		#endregion

		#endregion
		#region "Asynchronous methods"
		#region "Searches"
		/// <summary>
		/// Get the count of databases
		/// </summary>
		/// <param name="pCriteria">Search criteria</param>
		/// <returns>The count</returns>
		Task<MInteger> CountAsync(MDatabaseSearchCriteria pCriteria);
		/// <summary>
		/// Returns a list of database infos
		/// </summary>
		/// <param name="pCriteria">Search criteria</param>
		/// <returns>The list of database infos</returns>
		Task<IList<MDatabaseInfo>> SearchAsync(MDatabaseSearchCriteria pCriteria);
		/// <summary>
		/// Returns a list of database full infos
		/// </summary>
		/// <param name="pCriteria">Search criteria</param>
		/// <returns>The list of database full infos</returns>
		Task<IList<MDatabaseFullInfo>> SearchFullInfoAsync(MDatabaseSearchCriteria pCriteria);
		#endregion
		#region "Load"

		/// <summary>
		/// Loads asynchronously a database information by its identifier
		/// </summary>
		/// <param name="pDatabase">Identifier of the database</param>
		/// <returns>The database information</returns>
		Task<MDatabaseInfo> LoadAsync(MCode pDatabase);
		#endregion
		#region "Creation"
		/// <summary>
		/// Registers asynchronously a new database
		/// </summary>
		/// <param name="pData">Database to register data</param>
		/// <returns>Identifier of database to register</returns>
		Task<MCode> RegisterAsync(MDatabaseCreateData pData);
		#endregion
		#region "Update"
		/// <summary>
		/// Updates asynchronously a database
		/// </summary>
		/// <param name="pInstance">Identifier of the database in which updates</param>
		/// <param name="pData">New data of the updated database</param>
		Task UpdateAsync(MCode pInstance, MDatabaseData pData);
		#endregion
		#region "Reactivation"
		/// <summary>
		/// Reactivates asynchronously an archived database
		/// </summary>
		/// <param name="pInstance">Identifier of the database to reactivate</param>
		Task ReactivateAsync(MCode pInstance);
		#endregion
		#region "Desactivation"
		/// <summary>
		/// Desactivates asynchronously a database
		/// </summary>
		/// <param name="pInstance">Identifier of the database to desactivate</param>
		Task DesactivateAsync(MCode pInstance);
		#endregion
		#region "Unregistration"
		/// <summary>
		/// Unregisters a database
		/// </summary>
		/// <param name="pInstance">The identifier of the database to unregister</param>
		Task UnregisterAsync(MCode pInstance);
		#endregion
		#region "Languages"
		/// <summary>
		/// Adds asynchronously a language to a database
		/// </summary>
		/// <param name="pInstance"> The language will be added to the database with this identifier</param>
		/// <param name="pLanguageToAdd">The infos of the language to add</param>
		Task AddLanguageAsync(MCode pInstance, MDatabaseLanguageToAdd pLanguageToAdd);
		
		/// <summary>
		/// Updates asynchronously a language of a database
		/// </summary>
		/// <param name="pInstance">The identifier of the databse</param>
		/// <param name="pLanguageToUpdate">The new infos of the language</param>
		Task UpdateLanguageAsync(MCode pInstance, MDatabaseLanguageToUpdate pLanguageToUpdate);
		
		/// <summary>
		/// Deletes asynchronously a language to a database
		/// </summary>
		/// <param name="pInstance"> The identifier of the database</param>
		/// <param name="pLanguageToDelete">The language to delete</param>
		Task DeleteLanguageAsync(MCode pInstance, MDatabaseLanguage pLanguageToDelete);
		#endregion
		#region "Config"
		/// <summary>
		/// Installs asynchronously the configuration in default storage area of a database
		/// </summary>
		/// <param name="pInstance">The identifier of the database</param>
		/// <param name="pInstallOptions">The install options</param>
		Task InstallAsync(MCode pInstance, MDatabaseConfigurationInstallOptions pInstallOptions);
		
		/// <summary>
		/// Upgrades asynchronously a database
		/// </summary>
		/// <param name="pInstance">The identifier of the database to upgrade</param>
		Task UpgradeAsync(MCode pInstance);
		#endregion
		#endregion
	}
}
