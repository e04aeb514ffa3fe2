/*
 * Declares the contract for import jobs and their runs. Create returns a job MCode, and job
 * members take that code as tmpthisinstance. Members for a single run take a second MCode naming
 * the run. Jobs and runs each pair a Count with a Search over their own criteria type.
 */
using TorroVan.LowLevel;
using TorroVan.Messages;
using TorroVan.Types;
using System.Collections.Generic;

namespace TorroVan.Services
{
    public interface IImportService : IService
    {
        MCode Create(MImportJobCreateData job_);
        MInteger CountJobs(MImportJobSearchCriteria criteria_);
        IList<MImportJobInfo> SearchJobs(MImportJobSearchCriteria criteria_);
        MImportJobInfo Load(MCode import_);
        MInteger CountRuns(MImportJobRunSearchCriteria criteria_);
        IList<MImportJobRunInfo> SearchRuns(MImportJobRunSearchCriteria criteria_);
        void Run(MCode tmpthisinstance);
        void Update(MCode tmpthisinstance, MImportJobUpdateData job_);
        void Desactivate(MCode tmpthisinstance);
        void Reactivate(MCode tmpthisinstance);
        void Delete(MCode tmpthisinstance);
        void CleanAllRuns(MCode tmpthisinstance);
        void CleanRun(MCode tmpthisinstance, MCode run_);
        BinaryData DownloadRunLog(MCode tmpthisinstance, MCode run_);
        MLong GetRunLogSize(MCode tmpthisinstance, MCode run_);
    }
}
