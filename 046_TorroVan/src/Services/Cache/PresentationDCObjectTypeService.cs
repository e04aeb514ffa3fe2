/*
 * Wraps another IDCObjectTypeService and passes most calls straight through, with two caches in
 * front of it: one keyed by code for single type infos, and one holding the whole unfiltered list
 * under the key string.Empty. FillCacheIfRequired loads that list once from the wrapped service
 * and copies each element into the per-code cache, so Load and SearchInfo(null) hand out the same
 * objects. Calls that change a type forward to the wrapped service first and then drop that code's
 * cached entry. Create instead drops the full list, so the next fill asks the service again.
 */
namespace TorroVan.Services.Cache
{
    using System;
    using System.Collections.Generic;

    using TorroVan;
    using TorroVan.DataCache;
    using TorroVan.Messages;
    using TorroVan.Types;

    public class PresentationDCObjectTypeService : IDCObjectTypeService
    {
        //------
        // Local variables
        //------

        private IDCObjectTypeService dcobjectTypeService;
        /// <summary>
        /// Per-code cache; FillCacheIfRequired fills it from the full list, and Load adds codes
        /// that list lacks.
        /// </summary>
        private Cache<MCode, MDCObjectTypeInfo> cache;
        /// <summary>
        /// Holds at most one entry, the full list under string.Empty; a null from Get means it was
        /// never loaded or Create dropped it.
        /// </summary>
        private Cache<string, IList<MDCObjectTypeInfo>> cacheFull;

        //------
        // Constructor
        //------

        public PresentationDCObjectTypeService(IDCObjectTypeService dcobjectTypeService)
        {
            this.dcobjectTypeService = dcobjectTypeService;
            this.cache = new Cache<MCode, MDCObjectTypeInfo>();
            this.cacheFull = new Cache<string, IList<MDCObjectTypeInfo>>();
        }

        //------
        // Private Methods
        //------

        private IList<MDCObjectTypeInfo> FillCacheIfRequired()
        {
            // string.Empty is the only key this cache is used with.
            IList<MDCObjectTypeInfo> full = this.cacheFull.Get(string.Empty);
            if (full == null)
            {
                // New, empty criteria ask the wrapped service for the list that stands as the
                // unfiltered result.
                full = this.dcobjectTypeService.SearchInfo(new MDCObjectTypeSearchCriteria());
                this.cacheFull.Put(string.Empty, full);
                // Each element also goes into the per-code cache, so a later Load for any listed
                // code needs no service call.
                foreach (MDCObjectTypeInfo info in full)
                {
                    this.cache.Put(info.Code, info);
                }
            }
            return full;
        }

        //------
        // IDCObjectTypeService implementation
        //------

        public MCode Create(MDCObjectTypeCreateData tmpparamdata)
        {
            MCode code = this.dcobjectTypeService.Create(tmpparamdata);
            // Only the full list is dropped, and only after the service call succeeds; the next
            // SearchInfo(null) or Load refills it and puts every element into the per-code cache
            // again.
            this.cacheFull.Remove(string.Empty);
            return code;
        }

        public IList<MCode> SearchCode(MDCObjectTypeSearchCriteria tmpparamcriteria)
        {
            return this.dcobjectTypeService.SearchCode(tmpparamcriteria);
        }

        public IList<MDCObjectTypeInfo> SearchInfo(MDCObjectTypeSearchCriteria criteria)
        {
            // Only a null criteria is served from the cache; any other criteria, even an empty
            // one, reaches the wrapped service on every call.
            if (criteria == null)
            {
                return this.FillCacheIfRequired();
            }
            return this.dcobjectTypeService.SearchInfo(criteria);
        }

        public IList<MCode> SearchCommonIndexModels(MDCObjectTypeSearchCriteria tmpparamcriteria)
        {
            return this.dcobjectTypeService.SearchCommonIndexModels(tmpparamcriteria);
        }

        public IList<MCodeList> ComputeTypePaths(MCode tmpparaminstance)
        {
            return this.dcobjectTypeService.ComputeTypePaths(tmpparaminstance);
        }
        public MInteger Count(MDCObjectTypeSearchCriteria tmpparamcriteria)
        {
            return this.dcobjectTypeService.Count(tmpparamcriteria);
        }

        public MDCObjectTypeInfo Load(MCode tmpparaminstance)
        {
            // Called for its side effect: the first Load fills the full list and the per-code
            // cache, so codes in that list are found below.
            this.FillCacheIfRequired();
            MDCObjectTypeInfo info = this.cache.Get(tmpparaminstance);
            if (info != null)
            {
                return info;
            }
            // A code missing from the full list is loaded singly and cached; a null result is
            // stored but reads back as a miss, so the service is asked again next time.
            info = this.dcobjectTypeService.Load(tmpparaminstance);
            this.cache.Put(tmpparaminstance, info);
            return info;
        }

        public MIndexModelInfo UpdateIndexModelBasedOnContext(MDCObjectTypeContextUpdateIndexModelData updateData)
        {
            return this.dcobjectTypeService.UpdateIndexModelBasedOnContext(updateData);
        }

        public void Update(MCode tmpthisinstance, MDCObjectTypeData tmpparamdata)
        {
            this.dcobjectTypeService.Update(tmpthisinstance, tmpparamdata);
            // The entry is removed only after the service call returns, so if the call throws, the
            // cached info stays.
            this.cache.Remove(tmpthisinstance);
        }

        public void Desactivate(MCode tmpthisinstance)
        {
            this.dcobjectTypeService.Desactivate(tmpthisinstance);
            this.cache.Remove(tmpthisinstance);
        }

        public void Reactivate(MCode tmpthisinstance)
        {
            this.dcobjectTypeService.Reactivate(tmpthisinstance);
            this.cache.Remove(tmpthisinstance);
        }

        public void Delete(MCode tmpthisinstance)
        {
            this.dcobjectTypeService.Delete(tmpthisinstance);
            this.cache.Remove(tmpthisinstance);
        }

        //------
        // BinaryContentTemplate support
        //------

        public BinaryData DownloadBinaryContentTemplate(MCode tmpthisinstance, MCode templateCode)
        {
            return this.dcobjectTypeService.DownloadBinaryContentTemplate(tmpthisinstance, templateCode);
        }

        public MCode AddBinaryContentTemplate(MCode tmpthisinstance, MDCObjectTypeBCTemplateCreateData template)
        {
            MCode mcode = this.dcobjectTypeService.AddBinaryContentTemplate(tmpthisinstance, template);
            // Each template change drops the type's per-code entry once the service call returns,
            // so the next Load fetches it again; downloads leave the cache alone.
            this.cache.Remove(tmpthisinstance);
            return mcode;
        }

        public void UploadBinaryContentTemplate(MCode tmpthisinstance, MCode templateCode_, BinaryData uploadedFile_)
        {
            this.dcobjectTypeService.UploadBinaryContentTemplate(tmpthisinstance, templateCode_, uploadedFile_);
            this.cache.Remove(tmpthisinstance);
        }

        public void UpdateBinaryContentTemplate(MCode tmpthisinstance, MCode templateCode_, MDCObjectTypeBCTemplateUpdateData updateData_)
        {
            this.dcobjectTypeService.UpdateBinaryContentTemplate(tmpthisinstance, templateCode_, updateData_);
            this.cache.Remove(tmpthisinstance);
        }

        public void RemoveBinaryContentTemplate(MCode tmpthisinstance, MCode templateCode)
        {
            this.dcobjectTypeService.RemoveBinaryContentTemplate(tmpthisinstance, templateCode);
            this.cache.Remove(tmpthisinstance);
        }

        //------
        // SigningCertificatDefinition support
        //------

        public MDCObjectTypeSigningCertificateBaseInfo AddSigningCertificate(MCode tmpthisinstance, MDCObjectTypeSigningCertificateCreateData certificateData)
        {
            MDCObjectTypeSigningCertificateBaseInfo mcode = this.dcobjectTypeService.AddSigningCertificate(tmpthisinstance, certificateData);
            // Certificate changes drop the cached type info in the same way, so the next Load
            // reloads it.
            this.cache.Remove(tmpthisinstance);
            return mcode;
        }

        public void RemoveSigningCertificate(MCode tmpthisinstance, MCode certificateCode)
        {
            this.dcobjectTypeService.RemoveSigningCertificate(tmpthisinstance, certificateCode);
            this.cache.Remove(tmpthisinstance);
        }

        public BinaryData DownloadSigningCertificate(MCode instance, MCode certificate)
        {
            return this.dcobjectTypeService.DownloadSigningCertificate(instance, certificate);
        }
    }
}
