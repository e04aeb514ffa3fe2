/*
 * Caches two kinds of lookups per database code in front of another database service: the info
 * from Load and the license information from GetLicenseInformation. Each lookup checks its cache
 * first, asks the inner service only on a miss, and then stores the result. Every method that
 * changes a database, from language changes to Install, Upgrade and Unregister, evicts that code
 * from the info cache before forwarding the call. No method here removes anything from the license
 * cache, so license information for a code, once loaded, stays cached for the life of this
 * instance.
 */
using System;
using System.Collections.Generic;

namespace TorroVan.Services.Cache
{
    public class PresentationDatabaseService : IDatabaseService, IService
    {

        private IDatabaseService databaseService;

        /// <summary>
        /// Created with the instance and shared by all its calls. Search and SearchFullInfo results
        /// are not added, so the first Load after a search still goes to the inner service.
        /// </summary>
        private readonly TorroVan.DataCache.Cache<TorroVan.Messages.MCode, TorroVan.Messages.MDatabaseInfo> databaseInfoCache = new TorroVan.DataCache.Cache<TorroVan.Messages.MCode, TorroVan.Messages.MDatabaseInfo>();

        /// <summary>
        /// Filled only by GetLicenseInformation. It is separate from the info cache, so evicting
        /// info on a change leaves license entries in place.
        /// </summary>
        private readonly TorroVan.DataCache.Cache<TorroVan.Messages.MCode, TorroVan.Messages.MLicenseInformation> licenseCache = new TorroVan.DataCache.Cache<TorroVan.Messages.MCode, TorroVan.Messages.MLicenseInformation>();

        public PresentationDatabaseService(IDatabaseService databaseService)
        {
            this.databaseService = databaseService;
        }

		public TorroVan.Messages.MInteger Count(TorroVan.Messages.MDatabaseSearchCriteria tmpparamcriteria)
		{
			return databaseService.Count(tmpparamcriteria);
		}

		public System.Collections.Generic.IList<TorroVan.Messages.MDatabaseInfo> Search(TorroVan.Messages.MDatabaseSearchCriteria tmpparamcriteria)
		{
			return databaseService.Search(tmpparamcriteria);
		}

		public System.Collections.Generic.IList<TorroVan.Messages.MDatabaseFullInfo> SearchFullInfo(TorroVan.Messages.MDatabaseSearchCriteria tmpparamcriteria)
		{
			return databaseService.SearchFullInfo(tmpparamcriteria);
		}

		public TorroVan.Messages.MDatabaseInfo Load(TorroVan.Messages.MCode tmpparamid)
		{
            // A non-null hit returns at once. A null counts as a miss, and the inner Load result
            // is then stored under the same code.
            TorroVan.Messages.MDatabaseInfo database = databaseInfoCache.Get(tmpparamid);
            if (database != null)
            {
                return database;
            }
			database = databaseService.Load(tmpparamid);
            databaseInfoCache.Put(tmpparamid, database);
            return database;
		}

		public TorroVan.Messages.MCode Register(TorroVan.Messages.MDatabaseCreateData tmpparamdata)
		{
			// Register does not fill the info cache, so the first Load of the new code fetches it
			// from the inner service.
			return databaseService.Register(tmpparamdata);
		}

		public System.Collections.Generic.IList<TorroVan.Messages.MString> GetScripts()
		{
			return databaseService.GetScripts();
		}

		public System.Collections.Generic.IList<TorroVan.Messages.MString> GetTemplates()
		{
			return databaseService.GetTemplates();
		}

		/// <summary>
		/// Adding a language removes the cached database info, like updating or deleting one,
		/// so the next Load fetches the info with the new language.
		/// </summary>
		public void AddLanguage(TorroVan.Messages.MCode tmpthisinstance, TorroVan.Messages.MDatabaseLanguageToAdd tmpparamlanguageToAdd)
		{
            databaseInfoCache.Remove(tmpthisinstance);
			databaseService.AddLanguage(tmpthisinstance, tmpparamlanguageToAdd);
		}

		public void UpdateLanguage(TorroVan.Messages.MCode tmpthisinstance, TorroVan.Messages.MDatabaseLanguageToUpdate tmpparamlanguageToUpdate)
		{
            databaseInfoCache.Remove(tmpthisinstance);
			databaseService.UpdateLanguage(tmpthisinstance, tmpparamlanguageToUpdate);
		}

		public void DeleteLanguage(TorroVan.Messages.MCode tmpthisinstance, TorroVan.Messages.MDatabaseLanguage tmpparamlanguageToDelete)
		{
            databaseInfoCache.Remove(tmpthisinstance);
			databaseService.DeleteLanguage(tmpthisinstance, tmpparamlanguageToDelete);
		}

		public void Update(TorroVan.Messages.MCode tmpthisinstance, TorroVan.Messages.MDatabaseData tmpparamdatabase)
		{
            databaseInfoCache.Remove(tmpthisinstance);
			databaseService.Update(tmpthisinstance, tmpparamdatabase);
		}

		public void Install(TorroVan.Messages.MCode tmpthisinstance, TorroVan.Messages.MDatabaseConfigurationInstallOptions tmpparaminstallOptions)
		{
            // Eviction comes before the inner call, so if Install throws, the next Load still
            // fetches from the inner service rather than returning the earlier cached info.
            databaseInfoCache.Remove(tmpthisinstance);
			databaseService.Install(tmpthisinstance, tmpparaminstallOptions);
		}

		public void Upgrade(TorroVan.Messages.MCode tmpthisinstance)
		{
            databaseInfoCache.Remove(tmpthisinstance);
			databaseService.Upgrade(tmpthisinstance);
		}

		public void Reactivate(TorroVan.Messages.MCode tmpthisinstance)
		{
            databaseInfoCache.Remove(tmpthisinstance);
			databaseService.Reactivate(tmpthisinstance);
		}

		public void Desactivate(TorroVan.Messages.MCode tmpthisinstance)
		{
            databaseInfoCache.Remove(tmpthisinstance);
			databaseService.Desactivate(tmpthisinstance);
		}

		public void Unregister(TorroVan.Messages.MCode tmpthisinstance)
		{
            databaseInfoCache.Remove(tmpthisinstance);
			databaseService.Unregister(tmpthisinstance);
		}

		public TorroVan.Messages.MInteger GetDatabaseVersion(TorroVan.Messages.MCode tmpthisinstance)
		{
			// Not cached, so each call reaches the inner service.
			return databaseService.GetDatabaseVersion(tmpthisinstance);
		}

		public TorroVan.Messages.MLicenseInformation GetLicenseInformation(TorroVan.Messages.MCode tmpthisinstance)
		{
            TorroVan.Messages.MLicenseInformation licenseInfo = licenseCache.Get(tmpthisinstance);
            // Uses the same check-then-fill pattern as Load, with the store inside the miss
            // branch. A hit skips the inner call entirely.
            if (licenseInfo == null)
            {
                licenseInfo = databaseService.GetLicenseInformation(tmpthisinstance);
                licenseCache.Put(tmpthisinstance, licenseInfo);
            }
            return licenseInfo;
		}

		public TorroVan.Messages.MLicenseRuntimeInformation GetLicenseRuntimeInformation(TorroVan.Messages.MCode tmpthisinstance)
		{
			// Runtime license information is fetched from the inner service on every call and
			// never stored.
			return databaseService.GetLicenseRuntimeInformation(tmpthisinstance);
		}

    }

}
