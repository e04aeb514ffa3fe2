/*
 * Adapts IScheduledJobService onto the static TorroVan.Services.API.ScheduledJob methods. Each
 * call forwards its arguments in order, adds the Connection stored in dcc last and returns what
 * the API returns. Jobs and their runs use separate criteria types: MScheduledJobSearchCriteria
 * for Count and Search, and MScheduledJobRunSearchCriteria for CountRuns and SearchRuns. Job types
 * are listed with SearchJobTypes and fetched one at a time with LoadJobType.
 */
using System;
using System.Collections.Generic;
using TorroVan.LowLevel;
using TorroVan.Messages;
using TorroVan.Types;

namespace TorroVan.Services.Proprietary
{
	internal class ScheduledJobProprietaryService : IScheduledJobService
	{
		/// <summary>
		/// Set by the constructor and shared by every call on this instance.
		/// </summary>
		private Connection dcc;

		public ScheduledJobProprietaryService(Connection dcc)
		{
			this.dcc = dcc;
		}

		public MCode Create(MScheduledJobCreateData job_)
		{
			return TorroVan.Services.API.ScheduledJob.Create(job_, this.dcc);
		}

		public MInteger Count(MScheduledJobSearchCriteria criteria_)
		{
			return TorroVan.Services.API.ScheduledJob.Count(criteria_, this.dcc);
		}

		public IList<MScheduledJobInfo> Search(MScheduledJobSearchCriteria criteria_)
		{
			return TorroVan.Services.API.ScheduledJob.Search(criteria_, this.dcc);
		}

		public MScheduledJobInfo Load(MCode scheduledjob_)
		{
			return TorroVan.Services.API.ScheduledJob.Load(scheduledjob_, this.dcc);
		}

		public MInteger CountRuns(MScheduledJobRunSearchCriteria criteria_)
		{
			return TorroVan.Services.API.ScheduledJob.CountRuns(criteria_, this.dcc);
		}

		public IList<MScheduledJobRunInfo> SearchRuns(MScheduledJobRunSearchCriteria criteria_)
		{
			return TorroVan.Services.API.ScheduledJob.SearchRuns(criteria_, this.dcc);
		}

		/// <summary>
		/// Takes no criteria, so only the connection is passed.
		/// </summary>
		public IList<MScheduledJobTypeInfo> SearchJobTypes()
		{
			return TorroVan.Services.API.ScheduledJob.SearchJobTypes(this.dcc);
		}

		public MScheduledJobTypeInfo LoadJobType(MCode jobtype_)
		{
			return TorroVan.Services.API.ScheduledJob.LoadJobType(jobtype_, this.dcc);
		}

		public void Run(MCode tmpthisinstance)
		{
			TorroVan.Services.API.ScheduledJob.Run(tmpthisinstance, this.dcc);
		}

		/// <summary>
		/// CleanAllRuns takes only tmpthisinstance. CleanRun and DownloadRunLog also take the MCode
		/// of a single run, which is passed second.
		/// </summary>
		public void CleanAllRuns(MCode tmpthisinstance)
		{
			TorroVan.Services.API.ScheduledJob.CleanAllRuns(tmpthisinstance, this.dcc);
		}

		public void CleanRun(MCode tmpthisinstance, MCode run_)
		{
			TorroVan.Services.API.ScheduledJob.CleanRun(tmpthisinstance, run_, this.dcc);
		}

		/// <summary>
		/// The run log comes back whole as BinaryData from the API call.
		/// </summary>
		public BinaryData DownloadRunLog(MCode tmpthisinstance, MCode run_)
		{
			return TorroVan.Services.API.ScheduledJob.DownloadRunLog(tmpthisinstance, run_, this.dcc);
		}

		public void Update(MCode tmpthisinstance, MScheduledJobUpdateData job_)
		{
			TorroVan.Services.API.ScheduledJob.Update(tmpthisinstance, job_, this.dcc);
		}

		public void Desactivate(MCode tmpthisinstance)
		{
			TorroVan.Services.API.ScheduledJob.Desactivate(tmpthisinstance, this.dcc);
		}

		public void Reactivate(MCode tmpthisinstance)
		{
			TorroVan.Services.API.ScheduledJob.Reactivate(tmpthisinstance, this.dcc);
		}

		public void Delete(MCode tmpthisinstance)
		{
			TorroVan.Services.API.ScheduledJob.Delete(tmpthisinstance, this.dcc);
		}
	}
}
