/*
 * Declares the contract for scheduled jobs, their runs and their job types. Create returns a job
 * MCode that the instance members take as tmpthisinstance. Members for one run add a second MCode
 * for that run. Job types are only read here, through SearchJobTypes and LoadJobType.
 */
using TorroVan.LowLevel;
using TorroVan.Messages;
using TorroVan.Types;
using System.Collections.Generic;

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
