/*
 * Passes import-batch calls through to another IImportBatchService and caches the full info
 * returned by Load, keyed by batch code. Load is an explicit interface implementation, so callers
 * reach it only through an IImportBatchService reference. UpdateBatch is the one method that
 * resets a cached entry; every other call forwards unchanged.
 */
using System;
using System.Collections.Generic;

using TorroVan.DataCache;
using TorroVan.Messages;
using TorroVan.Services;
using TorroVan.Types;

namespace TorroVan.Services.Cache
{
	public class PresentationImportBatchService : IImportBatchService, IService
	{
		private IImportBatchService importBatchService;
		/// <summary>
		/// Maps a batch code to its full info; a null from Get counts as a miss, and null is also
		/// what UpdateBatch leaves behind.
		/// </summary>
		private Cache<MCode, MImportBatchFullInfo> cache;
		
		public PresentationImportBatchService(IImportBatchService importBatchService)
			: base()
		{
			this.importBatchService = importBatchService;

			cache = new Cache<MCode, MImportBatchFullInfo>();
		}

		/// <summary>
		/// StartCreate, CommitCreate and RollbackCreate forward directly and none of them writes to
		/// the cache, so a new batch is first cached on its first Load.
		/// </summary>
		public MCode StartCreate(MImportBatchCreateData batch)
		{
			return importBatchService.StartCreate(batch);
		}

		public MInteger Count(MImportBatchSearchCriteria criteria)
		{
			return importBatchService.Count(criteria);
		}

		public IList<MImportBatchInfo> Search(MImportBatchSearchCriteria criteria)
		{
			return importBatchService.Search(criteria);
		}

		/// <summary>
		/// A non-null cached value returns at once, without calling the wrapped service.
		/// </summary>
		MImportBatchFullInfo IImportBatchService.Load(MCode id)
		{
			MImportBatchFullInfo data = cache.Get(id);
			if (data != null)
			{
				return data;
			}
			// The cached full info is returned as is on later calls; UpdateBatch clears it, while
			// AddDocument, DeleteDocument, Retry, Cancel and Delete do not.
			data = importBatchService.Load(id);
			cache.Put(id, data);
			return data;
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
			// The entry is set to null only after the update returns, so a failing update leaves
			// the earlier cached info in place. After a successful update, the next Load fetches
			// fresh data.
			cache.Put(tmpthisinstance, null);
		}

		public void DeleteDocument(MCode tmpthisinstance, MString document)
		{
			this.importBatchService.DeleteDocument(tmpthisinstance, document);
		}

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

		public MImportBatchDocumentInfo AddDocument(MCode tmpthisinstance, MImportBatchDocumentCreateData document)
		{
			return this.importBatchService.AddDocument(tmpthisinstance, document);
		}

		/// <summary>
		/// UpdateDocument also leaves the cached full info of its batch untouched.
		/// </summary>
		public MImportBatchDocumentInfo UpdateDocument(MCode tmpthisinstance, MString document, MImportBatchDocumentUpdateData data)
		{
			return this.importBatchService.UpdateDocument(tmpthisinstance, document, data);
		}
	}
}
