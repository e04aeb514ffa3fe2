using System.Collections.Generic;
using System.Threading.Tasks;
using LanvaLio.Messages;
using TorroVan.Types;

namespace LanvaLio.Services
{
    /// <summary>
    /// LocalImport service
    /// </summary>
    public interface IImportService : IService
    {
        /// <summary>
        /// Create
        /// </summary>
        /// <returns>The create.</returns>
        /// <param name="pJob">P job.</param>
        MCode Create(MImportJobCreateData pJob);
        /// <summary>
        /// Asynchronously create
        /// </summary>
        /// <returns>a task</returns>
        /// <param name="pJob">P job.</param>
        Task<MCode> CreateAsync(MImportJobCreateData pJob);
        /// <summary>
        /// CountJobs
        /// </summary>
        /// <returns>The count jobs.</returns>
        /// <param name="pCriteria">P criteria.</param>
        MInteger CountJobs(MImportJobSearchCriteria pCriteria);
        /// <summary>
        /// Asynchronously count jobs
        /// </summary>
        /// <returns>a task</returns>
        /// <param name="pCriteria">P criteria.</param>
        Task<MInteger> CountJobsAsync(MImportJobSearchCriteria pCriteria);
        /// <summary>
        /// SearchJobs
        /// </summary>
        /// <returns>The search jobs.</returns>
        /// <param name="pCriteria">P criteria.</param>
        IList<MImportJobInfo> SearchJobs(MImportJobSearchCriteria pCriteria);
        /// <summary>
        /// Asynchronously search jobs
        /// </summary>
        /// <returns>a task</returns>
        /// <param name="pCriteria">P criteria.</param>
        Task<IList<MImportJobInfo>> SearchJobsAsync(MImportJobSearchCriteria pCriteria);
        /// <summary>
        /// Load
        /// </summary>
        /// <returns>The load.</returns>
        /// <param name="pImport">P import.</param>
        MImportJobInfo Load(MCode pImport);
        /// <summary>
        /// Asynchronously load
        /// </summary>
        /// <returns>a task</returns>
        /// <param name="pImport">P import.</param>
        Task<MImportJobInfo> LoadAsync(MCode pImport);
        /// <summary>
        /// CountRuns
        /// </summary>
        /// <returns>The count runs.</returns>
        /// <param name="pCriteria">P criteria.</param>
        MInteger CountRuns(MImportJobRunSearchCriteria pCriteria);
        /// <summary>
        /// Asynchronously count runs
        /// </summary>
        /// <returns>a task</returns>
        /// <param name="pCriteria">P criteria.</param>
        Task<MInteger> CountRunsAsync(MImportJobRunSearchCriteria pCriteria);
        /// <summary>
        /// SearchRuns
        /// </summary>
        /// <returns>The seach runs.</returns>
        /// <param name="pCriteria">P criteria.</param>
        IList<MImportJobRunInfo> SearchRuns(MImportJobRunSearchCriteria pCriteria);
        /// <summary>
        /// Asynchronously search runs
        /// </summary>
        /// <returns>a task</returns>
        /// <param name="pCriteria">P criteria.</param>
        Task<IList<MImportJobRunInfo>> SearchRunsAsync(MImportJobRunSearchCriteria pCriteria);
        /// <summary>
        /// Run
        /// </summary>
        /// <param name="pInstance">P instance.</param>
        void Run(MCode pInstance);
        /// <summary>
        /// Asynchronously run
        /// </summary>
        /// <returns>a task</returns>
        /// <param name="pInstance">P instance.</param>
        Task RunAsync(MCode pInstance);
        /// <summary>
        /// Update
        /// </summary>
        void Update(MCode pInstance, MImportJobUpdateData pJob);
        /// <summary>
        /// Asynchronously update
        /// </summary>
        /// <returns>a task</returns>
        /// <param name="pInstance">P instance.</param>
        /// <param name="pJob">P job.</param>
        Task UpdateAsync(MCode pInstance, MImportJobUpdateData pJob);
        /// <summary>
        /// Desactivate
        /// </summary>
        /// <param name="pInstance">P instance.</param>
        void Desactivate(MCode pInstance);
        /// <summary>
        /// Asynchronously desactivate
        /// </summary>
        /// <returns>a task</returns>
        /// <param name="pInstance">P instance.</param>
        Task DesactivateAsync(MCode pInstance);
        /// <summary>
        /// Reactivate
        /// </summary>
        /// <param name="pInstance">P instance.</param>
        void Reactivate(MCode pInstance);
        /// <summary>
        /// Asynchronously reactivate
        /// </summary>
        /// <returns>a task</returns>
        /// <param name="pInstance">P instance.</param>
        Task ReactivateAsync(MCode pInstance);
        /// <summary>
        /// Delete
        /// </summary>
        /// <param name="pInstance">P instance.</param>
        void Delete(MCode pInstance);
        /// <summary>
        /// Asynchronously delete
        /// </summary>
        /// <returns>a task</returns>
        /// <param name="pInstance">P instance.</param>
        Task DeleteAsync(MCode pInstance);
        /// <summary>
        /// CleanAllRuns
        /// </summary>
        /// <param name="pInstance">P instance.</param>
        void CleanAllRuns(MCode pInstance);
        /// <summary>
        /// Asynchronously clean all runs
        /// </summary>
        /// <returns>a task</returns>
        /// <param name="pInstance">P instance.</param>
        Task CleanAllRunsAsync(MCode pInstance);
        /// <summary>
        /// CleanRun
        /// </summary>
        /// <param name="pInstance">P instance.</param>
        /// <param name="pRun">P run.</param>
        void CleanRun(MCode pInstance, MCode pRun);
        /// <summary>
        /// Asynchronously clean run
        /// </summary>
        /// <returns>a task</returns>
        /// <param name="pInstance">P instance.</param>
        /// <param name="pRun">P run.</param>
        Task CleanRunAsync(MCode pInstance, MCode pRun);
        /// <summary>
        /// DownloadRunLog
        /// </summary>
        /// <returns>The download run log.</returns>
        /// <param name="pInstance">P instance.</param>
        /// <param name="pRun">P run.</param>
        BinaryData DownloadRunLog(MCode pInstance, MCode pRun);
        /// <summary>
        /// Asynchronously download run log
        /// </summary>
        /// <returns>a task</returns>
        /// <param name="pInstance">P instance.</param>
        /// <param name="pRun">P run.</param>
        Task<BinaryData> DownloadRunLogAsync(MCode pInstance, MCode pRun);
        /// <summary>
        /// Download run log to file
        /// </summary>
        /// <param name="pInstance">P instance.</param>
        /// <param name="pRun">P run.</param>
        /// <param name="pDestinationFile">P destination file.</param>
        void DownloadRunLogToFile(MCode pInstance, MCode pRun, string pDestinationFile);
        /// <summary>
        /// Asynchronously download run log to file
        /// </summary>
        /// <returns>a task</returns>
        /// <param name="pInstance">P instance.</param>
        /// <param name="pRun">P run.</param>
        /// <param name="pDestinationFile">P destination file.</param>
        Task DownloadRunLogToFileAsync(MCode pInstance, MCode pRun, string pDestinationFile);
        /// <summary>
        /// GetRunLogSize
        /// </summary>
        /// <returns>The run log size.</returns>
        /// <param name="pInstance">P instance.</param>
        /// <param name="pRun">P run.</param>
        MLong GetRunLogSize(MCode pInstance, MCode pRun);
        /// <summary>
        /// Asynchronously get run log size
        /// </summary>
        /// <returns>a task</returns>
        /// <param name="pInstance">P instance.</param>
        /// <param name="pRun">P run.</param>
        Task<MLong> GetRunLogSizeAsync(MCode pInstance, MCode pRun);
    }
}
