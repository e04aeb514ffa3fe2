/*
 * Wraps another IImportBatchService, caches full batch infos by code and forwards all other calls.
 * Load is an explicit interface implementation, so it can be reached only through an
 * IImportBatchService reference, not through this class's own type. Only UpdateBatch removes a
 * cached entry, after its service call returns. Create, commit, rollback, document, log, retry,
 * cancel and delete calls pass through and leave the cache untouched.
 */
namespace TorroVan.Services.Cache
{
    using System;
    using System.Collections.Generic;

    using TorroVan;
    using TorroVan.DataCache;
    using TorroVan.Messages;
    using TorroVan.Types;
	
    public class PresentationImportBatchService : IImportBatchService
    {
        //------
        // Local variables
        //------

        private IImportBatchService importBatchService;
        /// <summary>
        /// Holds MImportBatchFullInfo per batch code; only Load fills it.
        /// </summary>
        private Cache<MCode, MImportBatchFullInfo> cache;

        //------
        // Constructor
        //------

        public PresentationImportBatchService(IImportBatchService importBatchService)
        {
            this.importBatchService = importBatchService;
            this.cache = new Cache<MCode, MImportBatchFullInfo>();
        }

        //------
        // IImportBatchService implementation
        //------

        public MCode StartCreate(MImportBatchCreateData batch)
        {
            return this.importBatchService.StartCreate(batch);
        }

        public MInteger Count(MImportBatchSearchCriteria criteria)
        {
            return this.importBatchService.Count(criteria);
        }
        /// <summary>
        /// Search results are not cached and do not feed the per-code cache.
        /// </summary>
        public IList<MImportBatchInfo> Search(MImportBatchSearchCriteria criteria)
        {
            return this.importBatchService.Search(criteria);
        }

        MImportBatchFullInfo IImportBatchService.Load(MCode id)
        {
            // A cached batch is returned as first loaded; only UpdateBatch removes its entry, so
            // later commits, retries or deletes are not seen here.
            MImportBatchFullInfo info = this.cache.Get(id);
            if (info != null)
            {
                return info;
            }
            // On a miss the full info is fetched and stored, null included; a stored null reads as
            // a miss next time.
            info = this.importBatchService.Load(id);
            this.cache.Put(id, info);
            return info;
        }

        public void CommitCreate(MCode tmpthisinstance)
        {
            this.importBatchService.CommitCreate(tmpthisinstance);
        }
        public void RollbackCreate(MCode tmpthisinstance)
        {
            this.importBatchService.RollbackCreate(tmpthisinstance);
        }

        public MImportBatchDocumentInfo LoadDocument(MCode tmpthisinstance, MString document)
        {
            return this.importBatchService.LoadDocument(tmpthisinstance, document);
        }

        public BinaryData DownloadDocument(MCode tmpthisinstance, MString document)
        {
            return this.importBatchService.DownloadDocument(tmpthisinstance, document);
        }

        public BinaryData DownloadLog(MCode tmpthisinstance, MString log)
        {
            return this.importBatchService.DownloadLog(tmpthisinstance, log);
        }

        public void DeleteLog(MCode tmpthisinstance, MString log)
        {
            this.importBatchService.DeleteLog(tmpthisinstance, log);
        }

        public void UpdateBatch(MCode tmpthisinstance, MImportBatchUpdateData data)
        {
            this.importBatchService.UpdateBatch(tmpthisinstance, data);
            // Removed only after the update returns, so a failed update keeps the cached batch.
            this.cache.Remove(tmpthisinstance);
        }

        public void DeleteDocument(MCode tmpthisinstance, MString document)
        {
            this.importBatchService.DeleteDocument(tmpthisinstance, document);
        }

        /// <summary>
        /// Retry and Cancel return a fresh MImportBatchInfo from the service but leave the cached
        /// full info in place.
        /// </summary>
        public MImportBatchInfo Retry(MCode tmpthisinstance)
        {
            return this.importBatchService.Retry(tmpthisinstance);
        }
        public MImportBatchInfo Cancel(MCode tmpthisinstance)
        {
            return this.importBatchService.Cancel(tmpthisinstance);
        }

        public void Delete(MCode tmpthisinstance)
        {
            this.importBatchService.Delete(tmpthisinstance);
        }

        /// <summary>
        /// Document add and update return the service's result directly; nothing is cached per
        /// document.
        /// </summary>
        public MImportBatchDocumentInfo AddDocument(MCode tmpthisinstance, MImportBatchDocumentCreateData document)
        {
            return this.importBatchService.AddDocument(tmpthisinstance, document);
        }

        public MImportBatchDocumentInfo UpdateDocument(MCode tmpthisinstance, MString document, MImportBatchDocumentUpdateData data)
        {
            return this.importBatchService.UpdateDocument(tmpthisinstance, document, data);
        }
    }
}
