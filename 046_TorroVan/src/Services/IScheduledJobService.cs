/*
 * Scheduled jobs are created, counted, searched and loaded here, and their runs are counted and
 * searched. Available job types are listed or loaded by code. The calls taking tmpthisinstance
 * first act on one job: they run it, clean one or all of its runs, download a run log keyed by run
 * code, or change its data and state.
 */
using System.Collections.Generic;
using System.ServiceModel;

using TorroVan.Messages;
using TorroVan.Types;

namespace TorroVan.Services
{
    public interface IScheduledJobService : IService
    {
        MCode Create(MScheduledJobCreateData job_);
        MInteger Count(MScheduledJobSearchCriteria criteria_);
        IList<MScheduledJobInfo> Search(MScheduledJobSearchCriteria criteria_);
        MScheduledJobInfo Load(MCode scheduledjob_);
        MInteger CountRuns(MScheduledJobRunSearchCriteria criteria_);
        IList<MScheduledJobRunInfo> SearchRuns(MScheduledJobRunSearchCriteria criteria_);
        IList<MScheduledJobTypeInfo> SearchJobTypes();
        MScheduledJobTypeInfo LoadJobType(MCode jobtype_);

        void Run(MCode tmpthisinstance);
        void CleanAllRuns(MCode tmpthisinstance);
        void CleanRun(MCode tmpthisinstance, MCode run_);
        BinaryData DownloadRunLog(MCode tmpthisinstance, MCode run_);
        void Update(MCode tmpthisinstance, MScheduledJobUpdateData job_);
        void Desactivate(MCode tmpthisinstance);
        void Reactivate(MCode tmpthisinstance);
        void Delete(MCode tmpthisinstance);
    }
}
