/*
 * Exposes IDatabaseService over one connection by forwarding each call to the static Database API
 * method of the same name, with the connection added last. Some methods work from search criteria
 * or need no database code: Count, Search, SearchFullInfo, Register, GetScripts and GetTemplates.
 * The rest take an MCode naming one database as their first argument. No state other than the
 * connection is kept, and API results and exceptions pass straight through.
 */
using Newtonsoft.Json.Linq;
using TorroVan.Types;
using TorroVan.Messages;
using System.Collections.Generic;

namespace TorroVan.Services.Proprietary
{
	/// <summary>
	/// Implements IDatabaseService by forwarding to the static TorroVan.Services.API.Database
	/// methods with the stored connection appended.
	/// </summary>
	internal class DatabaseProprietaryService : IDatabaseService
	{
		/// <summary>
		/// Assigned only in the constructor and passed unchanged into each API call.
		/// </summary>
		private LowLevel.Connection dcc;
		public DatabaseProprietaryService(LowLevel.Connection dcc)
		{
			this.dcc = dcc;
		}
		
		/// <summary>
		/// Count, Search and SearchFullInfo share MDatabaseSearchCriteria, so one criteria object
		/// can be counted before either search runs. SearchFullInfo returns MDatabaseFullInfo items
		/// instead of MDatabaseInfo.
		/// </summary>
		public MInteger Count(MDatabaseSearchCriteria criteria_)
		{
			return TorroVan.Services.API.Database.Count(criteria_, dcc);
		}
		
		public IList<MDatabaseInfo> Search(MDatabaseSearchCriteria criteria_)
		{
			return TorroVan.Services.API.Database.Search(criteria_, dcc);
		}
		
		public IList<MDatabaseFullInfo> SearchFullInfo(MDatabaseSearchCriteria criteria_)
		{
			return TorroVan.Services.API.Database.SearchFullInfo(criteria_, dcc);
		}
		
		public MDatabaseInfo Load(MCode database_)
		{
			return TorroVan.Services.API.Database.Load(database_, dcc);
		}
		
        /// <summary>
        /// Register returns the MCode supplied by the API; the per-database methods below take an
        /// MCode as tmpthisinstance.
        /// </summary>
        public MCode Register(MDatabaseCreateData data_)
		{
			return TorroVan.Services.API.Database.Register(data_, dcc);
		}
		
		public IList<MString> GetScripts()
		{
			return TorroVan.Services.API.Database.GetScripts(dcc);
		}
		
		public IList<MString> GetTemplates()
		{
			return TorroVan.Services.API.Database.GetTemplates(dcc);
		}
		
		public MInteger GetDatabaseVersion(MCode tmpthisinstance)
		{
			return TorroVan.Services.API.Database.GetDatabaseVersion(tmpthisinstance, dcc);
		}
		
		/// <summary>
		/// Adding, updating and deleting a language each use a different message type:
		/// MDatabaseLanguageToAdd, MDatabaseLanguageToUpdate and MDatabaseLanguage.
		/// </summary>
		public void AddLanguage(MCode tmpthisinstance, MDatabaseLanguageToAdd languageToAdd_)
		{
			TorroVan.Services.API.Database.AddLanguage(tmpthisinstance, languageToAdd_, dcc);
		}
		
		public void UpdateLanguage(MCode tmpthisinstance, MDatabaseLanguageToUpdate languageToUpdate_)
		{
			TorroVan.Services.API.Database.UpdateLanguage(tmpthisinstance, languageToUpdate_, dcc);
		}
		
		public void DeleteLanguage(MCode tmpthisinstance, MDatabaseLanguage languageToDelete_)
		{
			TorroVan.Services.API.Database.DeleteLanguage(tmpthisinstance, languageToDelete_, dcc);
		}
		
		public void Update(MCode tmpthisinstance, MDatabaseData data_)
		{
			TorroVan.Services.API.Database.Update(tmpthisinstance, data_, dcc);
		}
		
		/// <summary>
		/// Install takes MDatabaseConfigurationInstallOptions, while Upgrade takes only the
		/// database code, and this class imposes no order between them.
		/// </summary>
		public void Install(MCode tmpthisinstance, MDatabaseConfigurationInstallOptions installOptions_)
		{
			TorroVan.Services.API.Database.Install(tmpthisinstance, installOptions_, dcc);
		}
		
		public void Upgrade(MCode tmpthisinstance)
		{
			TorroVan.Services.API.Database.Upgrade(tmpthisinstance, dcc);
		}
		
		public void Reactivate(MCode tmpthisinstance)
		{
			TorroVan.Services.API.Database.Reactivate(tmpthisinstance, dcc);
		}
		
		public void Desactivate(MCode tmpthisinstance)
		{
			TorroVan.Services.API.Database.Desactivate(tmpthisinstance, dcc);
		}
		
		public void Unregister(MCode tmpthisinstance)
		{
			TorroVan.Services.API.Database.Unregister(tmpthisinstance, dcc);
		}

		/// <summary>
		/// License details come from two calls, returning MLicenseInformation and
		/// MLicenseRuntimeInformation, each for the database given as tmpthisinstance.
		/// </summary>
		public MLicenseInformation GetLicenseInformation(MCode tmpthisinstance)
		{
			return TorroVan.Services.API.Database.GetLicenseInformation(tmpthisinstance, dcc);
		}

		public MLicenseRuntimeInformation GetLicenseRuntimeInformation(MCode tmpthisinstance)
		{
			return TorroVan.Services.API.Database.GetLicenseRuntimeInformation(tmpthisinstance, dcc);
		}

	}
}
