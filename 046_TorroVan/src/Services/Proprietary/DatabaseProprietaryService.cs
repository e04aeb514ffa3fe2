using System.Collections.Generic;
using TorroVan.LowLevel;
using TorroVan.Messages;

namespace TorroVan.Services.Proprietary
{
    /// <summary>
    /// Proprietary implementation of <see cref="IDatabaseService"/>
    /// </summary>
    internal sealed class DatabaseProprietaryService : IDatabaseService
    {
        /// <summary>
        /// Constructor of <see cref="DatabaseProprietaryService"/>
        /// </summary>
        /// <param name="pConnection">Connection exclusively used by this service</param>
        public DatabaseProprietaryService(ConnectionWeb pConnection)
        {
            // Unlike the other services, this one binds "{database}" itself on item routes, while
            // collection routes have no database placeholder at all.
            Connection = pConnection;
        }

        /// <summary>
        /// Connection exclusively used by this service
        /// </summary>
        public ConnectionWeb Connection { get; }

        #region IDatabaseService Members

        /// <summary>
        /// Count databases with search criteria
        /// </summary>
        /// <param name="pCriteria">Criteria of databases to count</param>
        /// <returns>Count result</returns>
        public MInteger Count(MDatabaseSearchCriteria pCriteria)
        {
            // Databases are counted on the root "/database" route, so no database code is needed.
            return Connection.SendGet<MInteger>("/database", new string[0], new IMessage[0], new[] { "format", "criteria" }, new IMessage[] { new MCode("count"), pCriteria });
        }

        /// <summary>
        /// Search databases with search criteria
        /// </summary>
        /// <param name="pCriteria">Criteria of databases to search</param>
        /// <returns>Corresponding databases</returns>
        public IList<MDatabaseInfo> Search(MDatabaseSearchCriteria pCriteria)
        {
            // The format code "info" returns the shorter database info on the same route.
            return Connection.SendGet<IList<MDatabaseInfo>>("/database", new string[0], new IMessage[0], new[] { "format", "criteria" }, new IMessage[] { new MCode("info"), pCriteria });
        }

        /// <summary>
        /// Search databases with search criteria
        /// </summary>
        /// <param name="pCriteria">Criteria of databases to search</param>
        /// <returns>Corresponding databases with full information</returns>
        public IList<MDatabaseFullInfo> SearchFullInfo(MDatabaseSearchCriteria pCriteria)
        {
            // The format code "fullinfo" selects the full-info form, and it is the only call here
            // that asks for it.
            return Connection.SendGet<IList<MDatabaseFullInfo>>("/database", new string[0], new IMessage[0], new[] { "format", "criteria" },
                new IMessage[] { new MCode("fullinfo"), pCriteria });
        }

        /// <summary>
        /// Load a database by his code
        /// </summary>
        /// <param name="pDatabase">Code of database to load</param>
        /// <returns>Corresponding database</returns>
        public MDatabaseInfo Load(MCode pDatabase)
        {
            // Here the caller's code fills "{database}" explicitly rather than leaving it to the
            // connection.
            return Connection.SendGet<MDatabaseInfo>("/database/code({database})", new[] { "database" }, new IMessage[] { pDatabase }, new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Register a database
        /// </summary>
        /// <param name="pData">Database data of database to register</param>
        /// <returns>Code of database registered</returns>
        public MCode Register(MDatabaseCreateData pData)
        {
            // Registration posts to a fixed "register" route, since no code exists yet to put in
            // the path.
            return Connection.SendPost<MCode>("/database/register", new string[0], new IMessage[0], pData);
        }

        /// <summary>
        /// Load startup page of database
        /// </summary>
        /// <returns>Startup page config of database</returns>
        public MString GetStartupPage()
        {
            // This read is not scoped to a database code, unlike the startup page configuration
            // section.
            return Connection.SendGet<MString>("/database/startuppage", new string[0], new IMessage[0], new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Get version of a database
        /// </summary>
        /// <param name="pDatabase">Code of database</param>
        /// <returns>Version of database</returns>
        public MInteger GetDatabaseVersion(MCode pDatabase)
        {
            // The version is read for the database named by the given code.
            return Connection.SendGet<MInteger>("/database/code({database})/version", new[] { "database" }, new IMessage[] { pDatabase }, new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Update a database
        /// </summary>
        /// <param name="pDatabase">Code of database to update</param>
        /// <param name="pData">Database data of database to update</param>
        public void Update(MCode pDatabase, MDatabaseData pData)
        {
            Connection.SendPost<object>("/database/code({database})", new[] { "database" }, new IMessage[] { pDatabase }, pData);
        }

        /// <summary>
        /// Reactivate a database
        /// </summary>
        /// <param name="pDatabase">Code of database to reactivate</param>
        public void Reactivate(MCode pDatabase)
        {
            // Reactivation is a POST with a null body, so the action is carried only by the route.
            Connection.SendPost<object>("/database/code({database})/reactivate", new[] { "database" }, new IMessage[] { pDatabase }, null);
        }

        /// <summary>
        /// Desactivate a database
        /// </summary>
        /// <param name="pDatabase">Code of database to desactivate</param>
        public void Desactivate(MCode pDatabase)
        {
            // Desactivate is the counterpart of Reactivate, also sent with no body.
            Connection.SendPost<object>("/database/code({database})/desactivate", new[] { "database" }, new IMessage[] { pDatabase }, null);
        }

        /// <summary>
        /// Unregister a database
        /// </summary>
        /// <param name="pDatabase">Code of database to unregister</param>
        public void Unregister(MCode pDatabase)
        {
            // Unregister is sent as a POST to an action route, not as a DELETE.
            Connection.SendPost<object>("/database/code({database})/unregister", new[] { "database" }, new IMessage[] { pDatabase }, null);
        }

        /// <summary>
        /// Add a language
        /// </summary>
        /// <param name="pDatabase">Code of database in which add language</param>
        /// <param name="pLanguageToAdd">Language to add and its labels</param>
        public void AddLanguage(MCode pDatabase, MDatabaseLanguageToAdd pLanguageToAdd)
        {
            // The languages are changed through action routes under the database code, all sent as
            // POST.
            Connection.SendPost<object>("/database/code({database})/addlanguage", new[] { "database" }, new IMessage[] { pDatabase }, pLanguageToAdd);
        }

        /// <summary>
        /// Update label for a language
        /// </summary>
        /// <param name="pDatabase">Code of database</param>
        /// <param name="pLanguageToUpdate">Data to update language</param>
        public void UpdateLanguage(MCode pDatabase, MDatabaseLanguageToUpdate pLanguageToUpdate)
        {
            Connection.SendPost<object>("/database/code({database})/updatelanguage", new[] { "database" }, new IMessage[] { pDatabase }, pLanguageToUpdate);
        }

        /// <summary>
        /// Delete a language
        /// </summary>
        /// <param name="pDatabase">Code of database</param>
        /// <param name="pLanguageToDelete">Code of language to delete</param>
        public void DeleteLanguage(MCode pDatabase, MDatabaseLanguage pLanguageToDelete)
        {
            // Deletion also uses POST, because the language to delete travels in the body.
            Connection.SendPost<object>("/database/code({database})/deletelanguage", new[] { "database" }, new IMessage[] { pDatabase }, pLanguageToDelete);
        }

        /// <summary>
        /// Install a database
        /// </summary>
        /// <param name="pDatabase">Code of database to install</param>
        /// <param name="pInstallOptions">Data for installation</param>        
        public void Install(MCode pDatabase, MDatabaseConfigurationInstallOptions pInstallOptions)
        {
            // The install options are sent in the body of the request.
            Connection.SendPost<object>("/database/code({database})/install", new[] { "database" }, new IMessage[] { pDatabase }, pInstallOptions);
        }

        /// <summary>
        /// Upgrade a database
        /// </summary>
        /// <param name="pDatabase">Code of database to upgrade</param>
        public void Upgrade(MCode pDatabase)
        {
            // Upgrade takes no body, so only the database code tells the server what to act on.
            Connection.SendPost<object>("/database/code({database})/upgrade", new[] { "database" }, new IMessage[] { pDatabase }, null);
        }
        #endregion
    }
}
