/*
 * Passes import-job calls through to another IImportService and caches the job info returned by
 * Load, keyed by job code. Update, Run, Desactivate, Reactivate and Delete each first remove that
 * job's cached entry and only then forward the call. Runs, run logs and job searches always go to
 * the wrapped service and are never cached.
 */
using System.Collections.Generic;

using TorroVan.DataCache;
using TorroVan.Messages;
using TorroVan.Services;
using TorroVan.Types;

namespace TorroVan.Services.Cache
{
	public class PresentationImportService : IImportService, IService
	{
		private IImportService importService;
		/// <summary>
		/// Maps a job code to its info; only Load adds entries.
		/// </summary>
		private Cache<MCode, MImportJobInfo> cache;

		public PresentationImportService(IImportService importService)
			: base()
		{
			this.importService = importService;

			cache = new Cache<MCode, MImportJobInfo>();
		}

		public MCode Create(MImportJobCreateData tmpparamjob)
		{
			return this.importService.Create(tmpparamjob);
		}

		public void Update(MCode tmpthisinstance, MImportJobUpdateData tmpparamjob)
		{
			// Removal comes first, so even when the forwarded update throws, the next Load asks
			// the wrapped service again.
			cache.Remove(tmpthisinstance);
			this.importService.Update(tmpthisinstance, tmpparamjob);

		}

		/// <summary>
		/// CleanAllRuns and CleanRun do not remove the cached job info, so a Load after them
		/// returns what was cached before.
		/// </summary>
		public void CleanAllRuns(MCode tmpthisinstance)
		{
			this.importService.CleanAllRuns(tmpthisinstance);
		}

		public void CleanRun(MCode tmpthisinstance, MCode tmpparamrun)
		{
			this.importService.CleanRun(tmpthisinstance, tmpparamrun);
		}

		public MLong GetRunLogSize(MCode tmpthisinstance, MCode tmpparamrun)
		{
			return this.importService.GetRunLogSize(tmpthisinstance, tmpparamrun);
		}

		public BinaryData DownloadRunLog(MCode tmpthisinstance, MCode tmpparamrun)
		{
			return this.importService.DownloadRunLog(tmpthisinstance, tmpparamrun);
		}

		public MInteger CountJobs(MImportJobSearchCriteria tmpparamcriteria)
		{
			return this.importService.CountJobs(tmpparamcriteria);
		}

		public IList<MImportJobInfo> SearchJobs(MImportJobSearchCriteria tmpparamcriteria)
		{
			return this.importService.SearchJobs(tmpparamcriteria);
		}

		public MInteger CountRuns(MImportJobRunSearchCriteria tmpparamcriteria)
		{
			return this.importService.CountRuns(tmpparamcriteria);
		}

		public IList<MImportJobRunInfo> SearchRuns(MImportJobRunSearchCriteria tmpparamcriteria)
		{
			return this.importService.SearchRuns(tmpparamcriteria);
		}

		/// <summary>
		/// Run, Desactivate and Reactivate remove the cached job info, so Load fetches it again
		/// after those calls.
		/// </summary>
		public MImportJobInfo Load(MCode tmpparamid)
		{
			// A non-null cached value is returned directly; on a miss the job is loaded and stored
			// for later calls.
			MImportJobInfo data = cache.Get(tmpparamid);
			if (data != null)
			{
				return data;
			}
			data = this.importService.Load(tmpparamid);
			cache.Put(tmpparamid, data);
			return data;
		}

		public void Run(MCode tmpthisinstance)
		{
			cache.Remove(tmpthisinstance);
			this.importService.Run(tmpthisinstance);
		}

		public void Desactivate(MCode tmpthisinstance)
		{
			cache.Remove(tmpthisinstance);
			this.importService.Desactivate(tmpthisinstance);
		}

		public void Reactivate(MCode tmpthisinstance)
		{
			cache.Remove(tmpthisinstance);
			this.importService.Reactivate(tmpthisinstance);
		}

		public void Delete(MCode tmpthisinstance)
		{
			// Delete uses the same remove-then-forward order as Update, so a later Load for this
			// code goes to the wrapped service.
			cache.Remove(tmpthisinstance);
			this.importService.Delete(tmpthisinstance);

		}
	}
}
