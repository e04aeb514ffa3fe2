/*
 * Forwards every scheduled job call to the wrapped service with no cache. This covers job create,
 * count, search, load, update, run, deactivation, reactivation and delete, plus the run history
 * calls and job type lookups. Run history is addressed by the job code plus a run code, as in
 * CleanRun and DownloadRunLog, while CleanAllRuns takes only the job code. Since nothing is
 * cached, a Load after Update or Run sees whatever the wrapped service now holds.
 */
using System;
using System.Collections.Generic;

using TorroVan;
using TorroVan.DataCache;
using TorroVan.Messages;
using TorroVan.Services;
using TorroVan.Types;

namespace TorroVan.Services.Cache
{
    public class PresentationScheduledJobService : IScheduledJobService , IService
    {
        private IScheduledJobService scheduledJobService;

        public PresentationScheduledJobService(IScheduledJobService scheduledJobService)
        {
            this.scheduledJobService = scheduledJobService;
        }

        public MCode Create(MScheduledJobCreateData job)
        {
            return this.scheduledJobService.Create(job);
        }

        public MInteger Count(MScheduledJobSearchCriteria criteria)
        {
            return this.scheduledJobService.Count(criteria);
        }

        public IList<MScheduledJobInfo> Search(MScheduledJobSearchCriteria criteria)
        {
            return this.scheduledJobService.Search(criteria);
        }

		public MScheduledJobInfo Load(MCode id)
		{
            return this.scheduledJobService.Load(id);
		}

		/// <summary>
		/// CountRuns and SearchRuns take a run criteria type, separate from the job criteria used
		/// by Count and Search.
		/// </summary>
		public MInteger CountRuns(MScheduledJobRunSearchCriteria criteria)
		{
            return this.scheduledJobService.CountRuns(criteria);
		}

        public IList<MScheduledJobRunInfo> SearchRuns(MScheduledJobRunSearchCriteria criteria)
		{
            return this.scheduledJobService.SearchRuns(criteria);
		}

		/// <summary>
		/// SearchJobTypes takes no criteria, so the full list comes back from the wrapped service
		/// each time.
		/// </summary>
		public IList<MScheduledJobTypeInfo> SearchJobTypes()
		{
            return this.scheduledJobService.SearchJobTypes();
		}

		public MScheduledJobTypeInfo LoadJobType(MCode id)
		{
            return this.scheduledJobService.LoadJobType(id);
		}

		public void Run(MCode tmpthisinstance)
		{
            this.scheduledJobService.Run(tmpthisinstance);
		}

		public void Update(MCode tmpthisinstance, MScheduledJobUpdateData job)
		{
            this.scheduledJobService.Update(tmpthisinstance, job);
		}

		public void Desactivate(MCode tmpthisinstance)
		{
            this.scheduledJobService.Desactivate(tmpthisinstance);
		}

		public void Reactivate(MCode tmpthisinstance)
		{
            this.scheduledJobService.Reactivate(tmpthisinstance);
		}

		public void CleanAllRuns(MCode tmpthisinstance)
		{
            this.scheduledJobService.CleanAllRuns(tmpthisinstance);
		}

		/// <summary>
		/// The job code comes first and the run code second, and they are passed in the same order
		/// to the wrapped call. Swapping them would reach the wrapped service unchecked.
		/// </summary>
		public void CleanRun(MCode tmpthisinstance, MCode run)
		{
            this.scheduledJobService.CleanRun(tmpthisinstance, run);
		}

		public BinaryData DownloadRunLog(MCode tmpthisinstance, MCode run)
		{
            return this.scheduledJobService.DownloadRunLog(tmpthisinstance, run);
		}

		public void Delete(MCode tmpthisinstance)
		{
            this.scheduledJobService.Delete(tmpthisinstance);
		}
    }
}
