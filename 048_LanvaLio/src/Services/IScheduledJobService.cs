using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using TorroVan.Types;
using LanvaLio.Messages;

namespace LanvaLio.Services
{
    public interface IScheduledJobService : IService
    {
        /// <summary>
        /// Create a new scheduled job
        /// </summary>
        /// <param name="pJob">The job to create</param>
        /// <returns>The key of the created job</returns>
        MCode Create(MScheduledJobCreateData pJob);
       
        /// <summary>
        /// Create a new scheduled job
        /// </summary>
        /// <param name="pJob">The job to create</param>
        /// <returns>The key of the created job</returns>
        Task<MCode> CreateAsync(MScheduledJobCreateData pJob);

        /// <summary>
        /// Get the number of scheduled jobs entries that correspond to the search criteria
        /// </summary>
        /// <param name="pCriteria">The search criteria</param>
        /// <returns>The number of scheduled job entires found</returns>
        MInteger Count(MScheduledJobSearchCriteria pCriteria);

        /// <summary>
        /// Get the number of scheduled jobs that correspond to the search criteria
        /// </summary>
        /// <param name="pCriteria">The search criteria</param>
        /// <returns>The number of scheduled jobs found</returns>
        Task<MInteger> CountAsync(MScheduledJobSearchCriteria pCriteria);

        /// <summary>
        /// Search for scheduled jobs, this will only give the information about the jobs and not the runs
        /// </summary>
        /// <param name="pCriteria">The search criteria</param>
        /// <returns>The scheduled job</returns>
        IList<MScheduledJobInfo> Search(MScheduledJobSearchCriteria pCriteria);

        /// <summary>
        /// Search for scheduled jobs, this will only give the information about the jobs and not the runs
        /// </summary>
        /// <param name="pCriteria">The search criteria</param>
        /// <returns>the list of scheduled jobs</returns>
        Task<IList<MScheduledJobInfo>> SearchAsync(MScheduledJobSearchCriteria pCriteria);

        /// <summary>
        /// Load information about a specific scheduled job including the runs
        /// </summary>
        /// <param name="pScheduledjob">The job to load</param>
        /// <returns>The scheduled job and its runs</returns>
        MScheduledJobInfo Load(MCode pScheduledjob);

        /// <summary>
        /// Load information about a specific scheduled job including the runs
        /// </summary>
        /// <param name="pScheduledjob">The job to load</param>
        /// <returns>The scheduled job and its runs</returns>
        Task<MScheduledJobInfo> LoadAsync(MCode pScheduledjob);

        /// <summary>
        /// Get the number of scheduled jobs runs entries that correspond to the search criteria
        /// </summary>
        /// <param name="pCriteria">The search criteria</param>
        /// <returns>The number of scheduled job run results found</returns>
        MInteger CountRuns(MScheduledJobRunSearchCriteria pCriteria);

        /// <summary>
        /// Get the number of scheduled jobs runs that correspond to the search criteria
        /// </summary>
        /// <param name="pCriteria">The search criteria</param>
        /// <returns>The number of scheduled job runs found</returns>
        Task<MInteger> CountRunsAsync(MScheduledJobRunSearchCriteria pCriteria);

        /// <summary>
        /// Search for scheduled jobs runs, this will only give the information about the runs
        /// </summary>
        /// <param name="pCriteria">The search criteria</param>
        /// <returns>The scheduled job run</returns>
        IList<MScheduledJobRunInfo> SearchRuns(MScheduledJobRunSearchCriteria pCriteria);

        /// <summary>
        /// Search for scheduled jobs runs, this will only give the information about the runs
        /// </summary>
        /// <param name="pCriteria">The search criteria</param>
        /// <returns>the list of scheduled jobs</returns>
        Task<IList<MScheduledJobRunInfo>> SearchRunsAsync(MScheduledJobRunSearchCriteria pCriteria);

        /// <summary>
        /// Get the list of job types
        /// </summary>
        /// <returns>The list of job types</returns>
        IList<MScheduledJobTypeInfo> SearchJobTypes();

        /// <summary>
        /// Get the list of job types
        /// </summary>
        /// <returns>The list of job types</returns>
        Task<IList<MScheduledJobTypeInfo>> SearchJobTypesAsync();

        /// <summary>
        /// Load information about a specific job type
        /// </summary>
        /// <param name="pJobtype">The job type to load</param>
        /// <returns>The information about the job</returns>
        MScheduledJobTypeInfo LoadJobType(MCode pJobtype);

        /// <summary>
        /// Load information about a specific job type
        /// </summary>
        /// <param name="pJobtype">The job type to load</param>
        /// <returns>The information about the job</returns>
        Task<MScheduledJobTypeInfo> LoadJobTypeAsync(MCode pJobtype);


        /// <summary>
        /// Manually run a schedule job
        /// </summary>
        /// <param name="pInstance">The job to run</param>
        void Run(MCode pInstance);

        /// <summary>
        /// Manually run a schedule job
        /// </summary>
        /// <param name="pInstance">The job to run</param>
        Task RunAsync(MCode pInstance);

        /// <summary>
        /// Delete all runs for a specific job
        /// </summary>
        /// <param name="pInstance">The job that need runs to be cleared</param>
        void CleanAllRuns(MCode pInstance);

        /// <summary>
        /// Delete all runs for a specific job
        /// </summary>
        /// <param name="pInstance">The job that need runs to be cleared</param>
        Task CleanAllRunsAsync(MCode pInstance);

        /// <summary>
        /// Delete a run for a specific job
        /// </summary>
        /// <param name="pInstance">The job to which the run belongs</param>
        /// <param name="pRun">The run that need to be removed</param>
        void CleanRun(MCode pInstance, MCode pRun);

        /// <summary>
        /// Delete a run for a specific job
        /// </summary>
        /// <param name="pInstance">The job to which the run belongs</param>
        /// <param name="pRun">The run that need to be removed</param>
        Task CleanRunAsync(MCode pInstance, MCode pRun);

        /// <summary>
        /// Get the log file data related to a specific job and run directly
        /// </summary>
        /// <param name="pInstance">The job that was executed</param>
        /// <param name="pRun">The run that was executed</param>
        /// <returns>The content of the log file</returns>
        BinaryData DownloadRunLog(MCode pInstance, MCode pRun);

        /// <summary>
        /// Get the log file data related to a specific job and run directly
        /// </summary>
        /// <param name="pInstance">The job that was executed</param>
        /// <param name="pRun">The run that was executed</param>
        /// <returns>The content of the log file</returns>
        Task<BinaryData> DownloadRunLogAsync(MCode pInstance, MCode pRun);

        /// <summary>
        /// Get the log file data related to a specific job run and write it to a file directly
        /// </summary>
        /// <param name="pInstance">The job that was executed</param>
        /// <param name="pRun">The run that was executed</param>
        /// <param name="pDestinationFile">The file to which the content obtained must be written to</param>
        void DownloadRunLogToFile(MCode pInstance, MCode pRun, string pDestinationFile);

        /// <summary>
        /// Get the log file data related to a specific job run and write it to a file directly
        /// </summary>
        /// <param name="pInstance">The job that was executed</param>
        /// <param name="pRun">The run that was executed</param>
        /// <param name="pDestinationFile">The file to which the content obtained must be written to</param>
        Task DownloadRunLogToFileAsync(MCode pInstance, MCode pRun, String pDestinationFile);
        
        /// <summary>
        /// Modify a specific scheduled job
        /// </summary>
        /// <param name="pInstance">the scheduled job to change</param>
        /// <param name="pJob">The change to make to the scheduled job</param>
        void Update(MCode pInstance, MScheduledJobUpdateData pJob);

        /// <summary>
        /// Modify a specific scheduled job
        /// </summary>
        /// <param name="pInstance">the scheduled job to change</param>
        /// <param name="pJob">The change to make to the scheduled job</param>
        Task UpdateAsync(MCode pInstance, MScheduledJobUpdateData pJob);

        /// <summary>
        /// Desactivate a specific scheduled job
        /// </summary>
        /// <param name="pInstance">The scheduled job to desactivate</param>
        void Desactivate(MCode pInstance);

        /// <summary>
        /// Desactivate a specific scheduled job
        /// </summary>
        /// <param name="pInstance">The scheduled job to desactivate</param>
        Task DesactivateAsync(MCode pInstance);

        /// <summary>
        /// Reactivate a specific scheduled job
        /// </summary>
        /// <param name="pInstance">The scheduled job to reactivate</param>
        void Reactivate(MCode pInstance);

        /// <summary>
        /// Reactivate a specific scheduled job
        /// </summary>
        /// <param name="pInstance">The scheduled job to reactivate</param>
        Task ReactivateAsync(MCode pInstance);

        /// <summary>
        /// Delete a specific scheduled job
        /// </summary>
        /// <param name="pInstance">The scheduled job to delete</param>
        void Delete(MCode pInstance);

        /// <summary>
        /// Delete a specific scheduled job
        /// </summary>
        /// <param name="pInstance">The scheduled job to delete</param>
        Task DeleteAsync(MCode pInstance);

    }
}
