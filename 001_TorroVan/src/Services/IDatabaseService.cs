using System.Collections.Generic;
using TorroVan.Messages;
using TorroVan.Types;
using TorroVan;
using TorroVan.Constants;

namespace TorroVan.Services
{
/**
*  \ingroup Service
*  \brief Service enabling to maintain database connexions
*  \note Build on 06/03/2017 from version 9.0.120 of the specifications
**/
	public interface IDatabaseService : IService
  {


    /**
    *  \brief Computes the number of elements corresponding to search criteria
    *  \see MDatabaseSearchCriteria for more infos
    **/
  	MInteger Count(MDatabaseSearchCriteria criteria_);
		
    /**
    *  \brief Searches the database
    *  \see MDatabaseSearchCriteria for more infos
    *  \see MDatabaseInfo for more infos
    **/
    IList<MDatabaseInfo> Search(MDatabaseSearchCriteria criteria_);
    
    /// <summary>
    /// Same criteria as Search, but returns full database info for each hit.
    /// </summary>
    IList<MDatabaseFullInfo> SearchFullInfo(MDatabaseSearchCriteria criteria_);

    /**
    *  \brief Loads database infos
    *  \see MDatabaseInfo for more infos
    *  \exception OCCURENCE_NOT_FOUND
    **/
    MDatabaseInfo Load(MCode database_);




    /**
    *  \brief Registers a new database
    *  \see MDatabaseCreateData for more infos
    *  \exception TOO_MANY_DATABASE
    *  \exception EMPTY_CODE_NOT_SUPPORTED
    *  \exception EMPTY_LABEL_NOT_SUPPORTED
    *  \exception DATABASE_ACCESS_FAILED
    *  \exception MULTIPLE_SQL_COMMAND_NOT_SUPPORTED
    *  \exception INVALID_SQL_GRANT
    *  \exception LANGUAGE_NOT_AVAILABLE
    *  \exception MAINLANGUAGE_MISSING
    *  \warning label is at least in USEN mainlanguage
    **/
		MCode Register(MDatabaseCreateData data_);



		/**
		*  \brief Gets defined database scripts
		*  \details used to fill #MDatabaseConfigurationInstallOptions::SQLTablesConfiguration, #MDatabaseConfigurationInstallOptions::SQLIndexesConfiguration and #MDatabaseConfigurationInstallOptions::ResourcesConfiguration
		**/
    IList<MString> GetScripts();
		
		/**
		*  \brief Gets defined database templates
		*  \details used to fill #MDatabaseConfigurationInstallOptions::DatabaseConfigurationTemplate
		**/
    IList<MString> GetTemplates();

		/// <summary>
		/// Returns the schema version of an installed database. Compare it before calling Upgrade,
		/// which raises DATABASE_ALREADY_UPGRADED when no upgrade is due.
		/// </summary>
		MInteger GetDatabaseVersion(MCode tmpthisinstance);
		
		/// <summary>
		/// Language maintenance for one database. Register requires a label in at least the USEN
		/// main language and can raise MAINLANGUAGE_MISSING, so take care when deleting or changing
		/// the main language.
		/// </summary>
		void AddLanguage(MCode tmpthisinstance, MDatabaseLanguageToAdd languageToAdd_);
		void UpdateLanguage(MCode tmpthisinstance, MDatabaseLanguageToUpdate languageToUpdate_);
		void DeleteLanguage(MCode tmpthisinstance, MDatabaseLanguage languageToDelete_);

    /**
    *  \brief Modifies data of a database
    *  \see MDatabaseData for more infos
    *  \exception OCCURENCE_NOT_FOUND
    *  \exception EMPTY_LABEL_NOT_SUPPORTED
    *  \exception DATABASE_ACCESS_FAILED
    **/
		void Update(MCode tmpthisinstance, MDatabaseData data_);
		
    /**
    *  \brief Installs a database
    *  \see MDatabaseConfigurationInstallOptions for more infos
    *  \exception DATABASE_ALREADY_INSTALLED
    *  \exception DATABASE_ACCESS_FAILED
    *  \exception DATABASE_TABLE_CREATION_FAILED
    *  \exception DATABASE_INSERT_FAILED
    *  \exception TEMPLATE_DATABASE_CREATION_FAILED
    *  \exception TEMPLATE_DATABASE_DELETE_FAILED
    *  \exception TEMPLATE_DATABASE_NOT_FOUND
    *  \exception NO_RSA_KEY is no rsa key set
    *  \exception MULTIPLE_SQL_COMMAND_NOT_SUPPORTED when adding a structure script creating multiple tables
    *  \exception CLUSTERINDEX_NOT_DEFINED when SQLServer LatinGeneralBIN2 collation is set
    *  \see STATUS_NOT_INSTALLING
    *  \exception MAX_COUNT_TREE_EXCEEDED if tree maximum number is reached (only for version 9.3)
    **/
		void Install(MCode tmpthisinstance, MDatabaseConfigurationInstallOptions installOptions_);

		/**
		*  \see STATUS_INSTALLED_FALLBACK
		*  \exception DATABASE_ALREADY_UPGRADED
		*  \exception DATABASE_ACCESS_FAILED
		*  \exception DATABASE_TABLE_CREATION_FAILED
		*  \exception DATABASE_INSERT_FAILED
		*  \exception NO_RSA_KEY is no rsa key set
		*  \exception MULTIPLE_SQL_COMMAND_NOT_SUPPORTED when adding a structure script creating multiple tables
		**/
		void Upgrade(MCode tmpthisinstance);

		
    /**
    *  \brief Reactivates a database for use
    *  \warning Database must be installed
    **/
		void Reactivate(MCode tmpthisinstance);

    /**
    *  \brief Deactivates a database use
    *  \warning Database must be installed
    **/
		void Desactivate(MCode tmpthisinstance);

    /**
    *  \brief Unregisters a database
    **/
		void Unregister(MCode tmpthisinstance);


		/// <summary>
		/// Returns the static license data of the database. GetLicenseRuntimeInformation returns
		/// the current usage at run time against that license.
		/// </summary>
		MLicenseInformation GetLicenseInformation(MCode tmpthisinstance);
		MLicenseRuntimeInformation GetLicenseRuntimeInformation(MCode tmpthisinstance);
  } // end of interface TorroVan.Services.IDatabaseService

} // end of namespace TorroVan.Services
