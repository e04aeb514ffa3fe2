/*
 * Wraps another ILifeCycleService, caches single life cycle infos by code and forwards Create,
 * Count and Search unchanged. Load returns the cached info when present and otherwise fetches and
 * stores it. Update, Desactivate, Reactivate and Delete forward first and drop the entry only
 * after the service call returns, so a call that throws leaves the cached info in place.
 */
namespace TorroVan.Services.Cache
{
    using System;
    using System.Collections.Generic;

    using TorroVan;
    using TorroVan.DataCache;
    using TorroVan.Messages;
	
    public class PresentationLifeCycleService : ILifeCycleService
    {
        //------
        // Local variables
        //------

        private ILifeCycleService lifeCycleService;
        /// <summary>
        /// Only Load fills it; searches do not feed it.
        /// </summary>
        private Cache<MCode, MLifeCycleInfo> cache;

        //------
        // Constructor
        //------

        public PresentationLifeCycleService(ILifeCycleService lifeCycleService)
        {
            this.lifeCycleService = lifeCycleService;
            this.cache = new Cache<MCode, MLifeCycleInfo>();
        }

        //------
        // ILifeCycleService implementation
        //------

        public void Create(MFSM tmpparamlifeCycle)
        {
            // Creating a life cycle returns nothing here and caches nothing.
            this.lifeCycleService.Create(tmpparamlifeCycle);
        }

        public MInteger Count(MLifeCycleSearchCriteria tmpparamcriteria)
        {
            return this.lifeCycleService.Count(tmpparamcriteria);
        }

        public IList<MLifeCycleInfo> Search(MLifeCycleSearchCriteria tmpparamcriteria)
        {
            return this.lifeCycleService.Search(tmpparamcriteria);
        }

        public MLifeCycleInfo Load(MCode tmpparamcode)
        {
            MLifeCycleInfo info = this.cache.Get(tmpparamcode);
            if (info != null)
            {
                return info;
            }
            // A null from the service is stored but reads as a miss, so the next Load asks again.
            info = this.lifeCycleService.Load(tmpparamcode);
            this.cache.Put(tmpparamcode, info);
            return info;
        }

        public void Update(MCode tmpthisinstance, MFSM tmpparamdata)
        {
            this.lifeCycleService.Update(tmpthisinstance, tmpparamdata);
            this.cache.Remove(tmpthisinstance);
        }

        public void Desactivate(MCode tmpthisinstance)
        {
            this.lifeCycleService.Desactivate(tmpthisinstance);
            this.cache.Remove(tmpthisinstance);
        }

        public void Reactivate(MCode tmpthisinstance)
        {
            this.lifeCycleService.Reactivate(tmpthisinstance);
            this.cache.Remove(tmpthisinstance);
        }

        public void Delete(MCode tmpthisinstance)
        {
            this.lifeCycleService.Delete(tmpthisinstance);
            this.cache.Remove(tmpthisinstance);
        }
    }
}
