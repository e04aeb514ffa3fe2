/*
 * Wraps a database service and caches database info by code, while registration, search, count,
 * version and startup page calls go straight to the inner service. Load returns a cached
 * MDatabaseInfo when there is one and otherwise fetches and stores it. Every call that changes a
 * registered database, from language changes through install, upgrade, activation state and
 * unregistration, evicts that database's code before forwarding, so a later Load reads the new
 * state.
 */
using System;
using System.Collections;

using TorroVan.Types;
using TorroVan.Messages;

namespace TorroVan.Services.Cache
{
    /// <summary>
    /// Service for managing Database objects
    /// </summary>
    public class PresentationDatabaseService : IDatabaseService
    {
        /// <summary>
        /// The inner service; every method forwards to it.
        /// </summary>
        private IDatabaseService databaseService;

        public PresentationDatabaseService(IDatabaseService databaseService)
        {
            this.databaseService = databaseService;
        }

        public MInteger Count(MDatabaseSearchCriteria tmpparamcriteria)
        {
            return databaseService.Count(tmpparamcriteria);
        }

        public System.Collections.Generic.IList<MDatabaseInfo> Search(MDatabaseSearchCriteria tmpparamcriteria)
        {
            return databaseService.Search (tmpparamcriteria);
        }

        /// <summary>
        /// Full info results are never cached; only the plain info returned by Load is.
        /// </summary>
        public System.Collections.Generic.IList<MDatabaseFullInfo> SearchFullInfo(MDatabaseSearchCriteria tmpparamcriteria)
        {
            return databaseService.SearchFullInfo(tmpparamcriteria);
        }
        
        /// <summary>
        /// Created inline with the field, so it exists as soon as the object does; readonly keeps
        /// the reference fixed while its entries change.
        /// </summary>
        private readonly DataCache.Cache<MCode, MDatabaseInfo> databaseInfoCache = new DataCache.Cache<MCode, MDatabaseInfo>();

        public MDatabaseInfo Load(MCode tmpparamid)
        {
            // Only a non-null value is a hit; on a miss the inner Load's result is stored even if
            // null, and a stored null just leads to another inner call next time.
            MDatabaseInfo infos = this.databaseInfoCache.Get(tmpparamid);
            if (infos != null)
                return infos;

            infos = databaseService.Load(tmpparamid);
            this.databaseInfoCache.Put(tmpparamid, infos);
            return infos;
        }

        private readonly DataCache.Cache<MCode, MLicenseInformation> licenseCache = new DataCache.Cache<MCode, MLicenseInformation>();

        public MCode Register(MDatabaseCreateData tmpparamdata)
        {
            // A newly registered database gets a new code, so there is nothing to evict.
            return databaseService.Register(tmpparamdata);
        }

        public void AddLanguage(MCode tmpthisinstance, MDatabaseLanguageToAdd tmpparamlanguageToAdd)
        {
            // Language changes alter the database's info, so its cached entry is dropped before
            // the change; if the inner call throws, the entry stays gone.
            databaseInfoCache.Remove(tmpthisinstance);
            databaseService.AddLanguage(tmpthisinstance, tmpparamlanguageToAdd);
        }

        public void UpdateLanguage(MCode tmpthisinstance, MDatabaseLanguageToUpdate tmpparamlanguageToUpdate)
        {
            databaseInfoCache.Remove(tmpthisinstance);
            databaseService.UpdateLanguage(tmpthisinstance, tmpparamlanguageToUpdate);
        }

        public void DeleteLanguage(MCode tmpthisinstance, MDatabaseLanguage tmpparamlanguageToDelete)
        {
            databaseInfoCache.Remove(tmpthisinstance);
            databaseService.DeleteLanguage(tmpthisinstance, tmpparamlanguageToDelete);
        }

        public void Update(MCode tmpthisinstance, MDatabaseData tmpparamdatabase)
        {
            databaseInfoCache.Remove(tmpthisinstance);
            databaseService.Update(tmpthisinstance, tmpparamdatabase);
        }

        public void Install(MCode tmpthisinstance, MDatabaseConfigurationInstallOptions tmpparaminstallOptions)
        {
            databaseInfoCache.Remove(tmpthisinstance);
            databaseService.Install(tmpthisinstance, tmpparaminstallOptions);
        }

        /// <summary>
        /// Upgrade evicts like the other changes; GetDatabaseVersion below is not cached, so it
        /// always reports what the inner service returns.
        /// </summary>
        public void Upgrade(MCode tmpthisinstance)
        {
            databaseInfoCache.Remove(tmpthisinstance);
            databaseService.Upgrade(tmpthisinstance);
        }

        public void Reactivate(MCode tmpthisinstance)
        {
            databaseInfoCache.Remove(tmpthisinstance);
            databaseService.Reactivate(tmpthisinstance);
        }

        public void Desactivate(MCode tmpthisinstance)
        {
            databaseInfoCache.Remove(tmpthisinstance);
            databaseService.Desactivate(tmpthisinstance);
        }

        /// <summary>
        /// After Unregister the code is out of the cache, so a later Load for it goes to the inner
        /// service.
        /// </summary>
        public void Unregister(MCode tmpthisinstance)
        {
            databaseInfoCache.Remove(tmpthisinstance);
            databaseService.Unregister(tmpthisinstance);
        }

        public MInteger GetDatabaseVersion(MCode tmpthisinstance)
       {
           return databaseService.GetDatabaseVersion(tmpthisinstance);
       }

        /// <summary>
        /// An explicit interface implementation, so it can be called only through an
        /// IDatabaseService reference, not on a PresentationDatabaseService variable.
        /// </summary>
        MString IDatabaseService.GetStartupPage()
        {
            return databaseService.GetStartupPage();
        }
    }
}
