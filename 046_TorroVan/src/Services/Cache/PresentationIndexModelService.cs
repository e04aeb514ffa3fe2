/*
 * Wraps another IIndexModelService with a per-code cache and a cached full list, and adds two
 * lookups that scan that list for a field. Search with no criteria fills the list once and copies
 * each model into the per-code cache; Load calls it first, so both caches hold the same objects.
 * GetIndexModelDefiningField and GetFieldDefinition walk the models, then their groups, then their
 * fields, and stop at the first code match. They throw ArgumentException on a null code or when
 * nothing matches. Update, Desactivate, Reactivate and Delete clear both caches after their
 * service call, while Create clears neither.
 */
namespace TorroVan.Services.Cache
{
    using System;
    using System.Collections.Generic;

    using TorroVan;
    using TorroVan.DataCache;
    using TorroVan.Messages;
	
    public class PresentationIndexModelService : IIndexModelService
    {
        //------
        // Local variables
        //------

        private IIndexModelService indexModelService;
        /// <summary>
        /// Per-code cache; Search copies every listed model into it, and Load adds codes missing
        /// from the list.
        /// </summary>
        private Cache<MCode, MIndexModelInfo> cache;
        /// <summary>
        /// The full list is held under the key string.Empty; Update and the other changes below
        /// clear it.
        /// </summary>
        private Cache<string, IList<MIndexModelInfo>> cacheFull;

        //------
        // Constructor
        //------

        public PresentationIndexModelService(IIndexModelService indexModelService)
        {
            this.indexModelService = indexModelService;
            this.cache = new Cache<MCode, MIndexModelInfo>();
            this.cacheFull = new Cache<string, IList<MIndexModelInfo>>();
        }

        //------
        // IIndexModelService implementation
        //------

        public MIndexModelInfo GetIndexModelDefiningField(MCode fieldCode)
        {
            // Both the MCode and its inner Code string must be present, because the match below
            // compares strings.
            if (fieldCode == null || fieldCode.Code == null)
            {
                throw new ArgumentException("Invalid fieldCode received");
            }

            // Scans the cached full list, so the first call may fetch it from the service; models
            // come in list order and the first match wins, so a field code found in two models
            // yields the earlier one.
            foreach (MIndexModelInfo mindexModelInfo in this.Search())
            {
                foreach (MIndexModelFieldGroupInfo groupInfo in mindexModelInfo.Groups)
                {
                    foreach (MIndexModelFieldInfo fieldInfo in groupInfo.Fields)
                    {
                        // string.Equals(string) compares ordinally and case-sensitively, so codes
                        // differing only in case do not match.
                        if (fieldInfo.Code.Code.Equals(fieldCode.Code))
                        {
                            return mindexModelInfo;
                        }
                    }
                }
            }

            // Reached when no field in any group of any model matches; the message carries the
            // code that was asked for.
            throw new ArgumentException("Field '" + fieldCode.Code + "' is unknown !");
        }

        public MIndexModelFieldInfo GetFieldDefinition(MCode fieldCode)
        {
            if (fieldCode == null || fieldCode.Code == null)
            {
                throw new ArgumentException("Invalid fieldCode received");
            }

            // Same walk as GetIndexModelDefiningField, but returns the matching field itself
            // rather than its model.
            foreach (MIndexModelInfo mindexModelInfo in this.Search())
            {
                foreach (MIndexModelFieldGroupInfo groupInfo in mindexModelInfo.Groups)
                {
                    foreach (MIndexModelFieldInfo fieldInfo in groupInfo.Fields)
                    {
                        if (fieldInfo.Code.Code.Equals(fieldCode.Code))
                        {
                            return fieldInfo;
                        }
                    }
                }
            }

            throw new ArgumentException("Field '" + fieldCode.Code + "' is unknown !");
        }

        public MCode Create(MIndexModelCreateData tmpparamdefinition)
        {
            return this.indexModelService.Create(tmpparamdefinition);
        }

        public MIndexModelInfo Load(MCode tmpparaminstance)
        {
            // Called only so that the full list, and with it the per-code cache, is filled before
            // the lookup.
            this.Search();
            MIndexModelInfo info = this.cache.Get(tmpparaminstance);
            if (info != null)
            {
                return info;
            }
            // Codes missing from the full list are loaded singly and cached; a null result reads
            // as a miss next time.
            info = this.indexModelService.Load(tmpparaminstance);
            this.cache.Put(tmpparaminstance, info);
            return info;
        }

        public MInteger Count(MIndexModelSearchCriteria tmpparamcriteria)
        {
            return this.indexModelService.Count(tmpparamcriteria);
        }

        public IList<MIndexModelInfo> Search()
        {
            IList<MIndexModelInfo> full = this.cacheFull.Get(string.Empty);
            if (full != null)
            {
                return full;
            }
            // The wrapped service's parameterless Search supplies the full list; the results of
            // SearchWithCriteria and SearchId are not cached.
            full = this.indexModelService.Search();
            this.cacheFull.Put(string.Empty, full);
            // Each model is put in the per-code cache so Load can answer from it.
            foreach (MIndexModelInfo info in full)
            {
                this.cache.Put(info.Code, info);
            }
            return full;
        }

        public IList<MCode> SearchId(MIndexModelSearchCriteria tmpparamcriteria)
        {
            return this.indexModelService.SearchId(tmpparamcriteria);
        }

        public IList<MIndexModelInfo> SearchWithCriteria(MIndexModelSearchCriteria tmpparamcriteria)
        {
            return this.indexModelService.SearchWithCriteria(tmpparamcriteria);
        }

        public void Update(MCode tmpthisinstance, MIndexModelData tmpparammodel)
        {
            this.indexModelService.Update(tmpthisinstance, tmpparammodel);
            // The per-code entry and the full list are dropped, and only after the service call succeeds.
            this.cache.Remove(tmpthisinstance);
            this.cacheFull.Remove(string.Empty);
        }

        public void Desactivate(MCode tmpthisinstance)
        {
            this.indexModelService.Desactivate(tmpthisinstance);
            this.cache.Remove(tmpthisinstance);
            // Activation changes and deletes clear both caches in the same way as Update.
            this.cacheFull.Remove(string.Empty);
        }

        public void Reactivate(MCode tmpthisinstance)
        {
            this.indexModelService.Reactivate(tmpthisinstance);
            this.cache.Remove(tmpthisinstance);
            this.cacheFull.Remove(string.Empty);
        }

        public void Delete(MCode tmpthisinstance)
        {
            this.indexModelService.Delete(tmpthisinstance);
            this.cache.Remove(tmpthisinstance);
            this.cacheFull.Remove(string.Empty);
        }
    }
}
