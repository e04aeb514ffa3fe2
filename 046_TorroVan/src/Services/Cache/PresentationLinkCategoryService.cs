/*
 * Wraps a link category service with a per-code cache of loaded category info. Load reads through
 * the cache and fills it on a miss. Each call that changes one category (Update, UpdateRules,
 * Desactivate, Reactivate, Delete) forwards to the wrapped service first and then drops that
 * code's entry. Create, Count and Search pass straight through and leave the cache untouched, so
 * their results are never held here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Security;

using TorroVan;
using TorroVan.DataCache;
using TorroVan.Messages;
using TorroVan.Security;
using TorroVan.Services;
using TorroVan.Types;

namespace TorroVan.Services.Cache
{
    public class PresentationLinkCategoryService : ILinkCategoryService , IService
    {

        private ILinkCategoryService linkCategoryService;
        /// <summary>
        /// Per-code store of loaded category info; here it is filled only by Load and emptied entry
        /// by entry by the changing calls.
        /// </summary>
        private Cache<MCode, MLinkCategoryInfo> cache;

        public PresentationLinkCategoryService(ILinkCategoryService linkCategoryService)
        {
            this.linkCategoryService = linkCategoryService;
            this.cache = new Cache<MCode, MLinkCategoryInfo>();
        }

        /// <summary>
        /// A category that does not exist yet has no cache entry, so nothing needs to be evicted
        /// here.
        /// </summary>
        public MCode Create(MLinkCategoryCreateData tmpparamcategory)
        {
            return linkCategoryService.Create(tmpparamcategory);
        }

        public MInteger Count(MLinkCategorySearchCriteria tmpparamcriteria)
        {
            return linkCategoryService.Count(tmpparamcriteria);
        }

        public IList<MLinkCategoryInfo> Search(MLinkCategorySearchCriteria tmpparamcriteria)
        {
            return linkCategoryService.Search(tmpparamcriteria);
        }

        public MLinkCategoryInfo Load(MCode tmpparamid)
        {
            // A null from Get counts as a miss. If the wrapped Load returns null, that null is put
            // back, so the next Load for the same code reaches the wrapped service again.
            MLinkCategoryInfo categoryInfo = cache.Get(tmpparamid);
            if (categoryInfo != null)
                return categoryInfo;

            categoryInfo = linkCategoryService.Load(tmpparamid);
            cache.Put(tmpparamid, categoryInfo);
            return categoryInfo;
        }

        public void Update(MCode tmpthisinstance, MLinkCategoryData tmpparamcategory)
        {
            linkCategoryService.Update(tmpthisinstance, tmpparamcategory);
            // Eviction runs only after the wrapped Update returns, so the next Load fetches the
            // changed category. If Update throws, the cached entry is kept.
            cache.Remove(tmpthisinstance);
        }

        public void UpdateRules(MCode tmpthisinstance, MLinkCategoryRules tmpparamrules)
        {
            linkCategoryService.UpdateRules(tmpthisinstance, tmpparamrules);
            cache.Remove(tmpthisinstance);
        }

        public void Desactivate(MCode tmpthisinstance)
        {
            linkCategoryService.Desactivate(tmpthisinstance);
            cache.Remove(tmpthisinstance);
        }

        public void Reactivate(MCode tmpthisinstance)
        {
            linkCategoryService.Reactivate(tmpthisinstance);
            cache.Remove(tmpthisinstance);
        }

        public void Delete(MCode tmpthisinstance)
        {
            linkCategoryService.Delete(tmpthisinstance);
            cache.Remove(tmpthisinstance);
        }
    }
}
