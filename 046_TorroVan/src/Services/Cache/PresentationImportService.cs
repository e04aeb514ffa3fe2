/*
 * Wraps another IImportService and caches single job infos by code, passing counts, searches, run
 * logs and clean-ups straight through. Unlike the other wrappers here, each method that clears a
 * cached job does so before it calls the wrapped service, so the entry is gone even if that call
 * throws.
 */
namespace TorroVan.Services.Cache
{
    using System.Collections.Generic;

    using TorroVan;
    using TorroVan.DataCache;
    using TorroVan.Messages;
    using TorroVan.Types;
	
    public class PresentationImportService : IImportService
    {
        //------
        // Local variables
        //------

        private IImportService importService;
        /// <summary>
        /// Only Load fills it; Create adds nothing.
        /// </summary>
        private Cache<MCode, MImportJobInfo> cache;

        //------
        // Constructor
        //------

        public PresentationImportService(IImportService importService)
        {
            this.importService = importService;
            this.cache = new Cache<MCode, MImportJobInfo>();
        }

        //------
        // IImportService implementation
        //------

        public MCode Create(MImportJobCreateData tmpparamjob)
        {
            return this.importService.Create(tmpparamjob);
        }
        public void Update(MCode tmpthisinstance, MImportJobUpdateData tmpparamjob)
        {
            // Removed before the call, so a throwing update still leaves no cached job.
            this.cache.Remove(tmpthisinstance);
            this.importService.Update(tmpthisinstance, tmpparamjob);
        }

        public void CleanAllRuns(MCode tmpthisinstance)
        {
            // Run clean-ups leave the cached job info in place.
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

        public MImportJobInfo Load(MCode tmpparamid)
        {
            // A cached job is returned without asking the service; Update, Delete, Run,
            // Desactivate and Reactivate clear it.
            MImportJobInfo info = this.cache.Get(tmpparamid);
            if (info != null)
            {
                return info;
            }
            // A miss, or a stored null, sends the call to the service, and its result is cached as
            // returned.
            info = this.importService.Load(tmpparamid);
            this.cache.Put(tmpparamid, info);
            return info;
        }

        public void Run(MCode tmpthisinstance)
        {
            // Starting a run drops the cached job first, so the next Load asks the service.
            this.cache.Remove(tmpthisinstance);
            this.importService.Run(tmpthisinstance);
        }

        public void Desactivate(MCode tmpthisinstance)
        {
            this.cache.Remove(tmpthisinstance);
            this.importService.Desactivate(tmpthisinstance);
        }

        public void Reactivate(MCode tmpthisinstance)
        {
            this.cache.Remove(tmpthisinstance);
            this.importService.Reactivate(tmpthisinstance);
        }

        public void Delete(MCode tmpthisinstance)
        {
            this.cache.Remove(tmpthisinstance);
            this.importService.Delete(tmpthisinstance);
        }
    }
}
