using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using TorroVan.Types;
using TorroVan.Messages;

namespace TorroVan.Services
{
    /// <summary>
    /// Contract for databases of the current DCArchiv: search, register and unregister, activation,
    /// languages, install and upgrade. SearchFullInfo differs from Search by adding connection
    /// fields, so it exposes more than Search under the same "Search" right. Install and Upgrade go
    /// through the database management service. Update and Desactivate are documented as requiring
    /// no right, while Reactivate requires "Databases Activation".
    /// </summary>
    public interface IDatabaseService : IService
    {
        #region Search
        /// <summary>
        /// Count databases matching the supplied filter.
        ///
        /// This service requires right "Search".
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        /// <returns>The number of DC databases</returns>
        MInteger Count(MDatabaseSearchCriteria criteria_);

        /// <summary>
        /// List the databases matching the supplied filter.
        /// This service requires right "Search".
        /// This service is compatible with v6.5.x.
        /// </summary>
        /// <returns>A list of databases</returns>
        IList<MDatabaseInfo> Search(MDatabaseSearchCriteria criteria_);

        /// <summary>
        /// List full info of the databases matching the supplied filter.
        /// Compare to Search, Full info adds fields about connection to the database.
        ///
        /// This service requires right "Search".
        ///
        /// This service is compatible with v6.5.1.
        /// </summary>
        /// <returns>A list of DatabaseFullInfo</returns>
        IList<MDatabaseFullInfo> SearchFullInfo(MDatabaseSearchCriteria criteria_);
        /// <summary>
        /// Load the database
        ///
        /// This service requires access right : "DATABASE_LIST"
        /// </summary>
        MDatabaseInfo Load(MCode database_);
        #endregion

        #region Action on the database list and status

        /// <summary>
        /// Register a new database of the current DCArchiv.
        ///
        /// This service requires right : "Register Database"
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        /// <returns>The ID of the created database</returns>
        MCode Register(MDatabaseCreateData data_);
        /// <summary>
        /// Gets the access path to the default startup page.
        ///
        /// This service requires right : "Database configuration command"
        ///
        /// This service is compatible with v6.6.3.
        /// </summary>
        /// <returns>The relative access path to the startup page for the current database</returns>
        MString GetStartupPage();
        /// <summary>
        /// Gets the database version format.
        ///
        /// This service requires right : "Database configuration command"
        ///
        /// This service is compatible with v6.6.5.
        /// </summary>
        /// <returns>The database version </returns>
        MInteger GetDatabaseVersion(MCode tmpthisinstance);

        /// <summary>
        /// Update the details of a database
        ///
        /// This service requires no right.
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        void Update(MCode tmpthisinstance, MDatabaseData data_);
        /// <summary>
        /// Reactivate database.
        ///
        /// This service requires right : "Databases Activation"
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        void Reactivate(MCode tmpthisinstance);
        /// <summary>
        /// Desactivate database.
        ///
        /// This service requires no right.
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        void Desactivate(MCode tmpthisinstance);
        /// <summary>
        /// Unregister a database of the current DCArchiv.
        ///
        /// This service requires right : "Unregister Database"
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        void Unregister(MCode tmpthisinstance);

        #endregion

        /// <summary>
        /// Adds language to the database
        ///
        /// This service requires right : "Database configuration command"
        ///
        /// This service is compatible with v6.5.x.
        /// </summary>
        void AddLanguage(MCode tmpthisinstance, MDatabaseLanguageToAdd languageToAdd_);
        /// <summary>
        /// Updates language of the database
        ///
        /// This service requires right : "Database configuration command"
        ///
        /// This service is compatible with v6.5.x.
        /// </summary>
        void UpdateLanguage(MCode tmpthisinstance, MDatabaseLanguageToUpdate languageToUpdate_);
        /// <summary>
        /// Deletes a language of the database
        ///
        /// This service requires right : "Database configuration command"
        ///
        /// This service is compatible with v6.5.x.
        /// </summary>
        void DeleteLanguage(MCode tmpthisinstance, MDatabaseLanguage languageToDelete_);

        /// <summary>
        /// Installs a database, using database management service.
        ///
        /// This service requires right : "Database management command"
        ///
        /// This service is compatible with v6.5.x.
        /// </summary>
        void Install(MCode tmpthisinstance, MDatabaseConfigurationInstallOptions installOptions_);

        /// <summary>
        /// Upgrades a database using database management service.
        ///
        /// This service requires right : "Database configuration command"
        ///
        /// This service is compatible with v6.5.x.
        /// </summary>
        void Upgrade(MCode tmpthisinstance);
    }
}
