/*
 * Import jobs are created, counted, searched and loaded by criteria or code, as are their runs.
 * The calls from Run onward take an MCode, tmpthisinstance, first to pick the job they run,
 * change, clean or remove. For a run log, the job code and run code together address either its
 * contents or its size.
 */
using System.Collections.Generic;
using System.ServiceModel;

using TorroVan.Messages;
using TorroVan.Types;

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
