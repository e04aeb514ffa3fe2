using TorroVan.LowLevel;
using TorroVan.Messages;
using TorroVan.Types;
using System;
using System.Collections.Generic;
using System.IO;

namespace TorroVan.Services.Proprietary
{
    /// <summary>
    /// IScheduledJob implementation
    /// </summary>
    internal sealed class ScheduledJobProprietaryService : IScheduledJobService
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="pConnection">HTTP connection</param>
        public ScheduledJobProprietaryService(ConnectionWeb pConnection)
        {
            // Scheduled job calls are scoped to this connection's database.
            Connection = pConnection;
        }

        /// <summary>
        /// HTTP connection
        /// </summary>
        public ConnectionWeb Connection { get; }

        /// <summary>
        /// Creates a scheduled job
        /// </summary>
        /// <param name="pJob">Job information</param>
        /// <returns>Returns created scheduled job's unique identifier</returns>
        public MCode Create(MScheduledJobCreateData pJob)
        {
            // The created job's identifier is returned directly from the POST.
            return Connection.SendPost<MCode>("/database/code({database})/scheduledjob", new string[0], new IMessage[0], pJob);
        }

        /// <summary>
        /// Counts number of scheduled jobs that match the given set of search conditions
        /// </summary>
        /// <param name="pCriteria">Scheduled jobs search criteria</param>
        /// <returns>Returns number of scheduled jobs that match the given search conditions</returns>
        public MInteger Count(MScheduledJobSearchCriteria pCriteria)
        {
            // This counts job definitions at "/scheduledjob". CountRuns uses "/scheduledjob/run"
            // for executions.
            return Connection.SendGet<MInteger>("/database/code({database})/scheduledjob", new string[0], new IMessage[0], new string[2] { "format", "criteria" }, new IMessage[2] { new MCode("count"), pCriteria });
        }

        /// <summary>
        /// Searches scheduled jobs
        /// </summary>
        /// <param name="pCriteria">Scheduled jobs search criteria</param>
        /// <returns>Returns every scheduled job that match the given set of search conditions</returns>
        public IList<MScheduledJobInfo> Search(MScheduledJobSearchCriteria pCriteria)
        {
            // This is the same route and criteria as Count, with the "info" format.
            return Connection.SendGet<IList<MScheduledJobInfo>>("/database/code({database})/scheduledjob", new string[0], new IMessage[0], new string[2] { "format", "criteria" }, new IMessage[2] { new MCode("info"), pCriteria });
        }

        /// <summary>
        /// Loads scheduled job
        /// </summary>
        /// <param name="pScheduledjob">Scheduled job identifier</param>
        /// <returns>Returns scheduled job information corresponding to the required identifier</returns>
        public MScheduledJobInfo Load(MCode pScheduledjob)
        {
            // This loads one job definition. Run history is reached through the "/run" sub-routes.
            return Connection.SendGet<MScheduledJobInfo>("/database/code({database})/scheduledjob/code({scheduledjob})", new string[1] { "scheduledjob" }, new IMessage[1] { pScheduledjob }, new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Counts number of scheduled job executions matching the given set of search conditions
        /// </summary>
        /// <param name="pCriteria">Scheduled job executions search criteria</param>
        /// <returns>Returns number of scheduled job executions that match the given search conditions</returns>
        public MInteger CountRuns(MScheduledJobRunSearchCriteria pCriteria)
        {
            // Runs of all jobs are searched on this shared "/run" route. Which job is filtered on
            // depends on the criteria.
            return Connection.SendGet<MInteger>("/database/code({database})/scheduledjob/run", new string[0], new IMessage[0], new string[2] { "format", "criteria" }, new IMessage[2] { new MCode("count"), pCriteria });
        }

        /// <summary>
        /// Gets log information about scheduled job executions
        /// </summary>
        /// <param name="pCriteria">Scheduled jobs executions search criteria</param>
        /// <returns>Returns every scheduled job execution that match the given set of search conditions</returns>
        public IList<MScheduledJobRunInfo> SearchRuns(MScheduledJobRunSearchCriteria pCriteria)
        {
            // Like CountRuns, but the "info" format returns the matching run entries.
            return Connection.SendGet<IList<MScheduledJobRunInfo>>("/database/code({database})/scheduledjob/run", new string[0], new IMessage[0], new string[2] { "format", "criteria" }, new IMessage[2] { new MCode("info"), pCriteria });
        }

        /// <summary>
        /// Gets job types supported by the server
        /// </summary>
        /// <returns>Returns the list of every job type supported by the server</returns>
        public IList<MScheduledJobTypeInfo> SearchJobTypes()
        {
            // No criteria are sent. The result lists every job type the server supports.
            return Connection.SendGet<IList<MScheduledJobTypeInfo>>("/database/code({database})/scheduledjob/type", new string[0], new IMessage[0], new string[1] { "format" }, new IMessage[1] { new MCode("info") });
        }

        /// <summary>
        /// Loads job types supported by the server
        /// </summary>
        /// <param name="pJobtype">Scheduled job control identifier</param>
        /// <returns>Returns scheduled job type information corresponding to the required identifier</returns>
        public MScheduledJobTypeInfo LoadJobType(MCode pJobtype)
        {
            // The job type identifier is bound to "{jobtype}" under the "/type" sub-route.
            return Connection.SendGet<MScheduledJobTypeInfo>("/database/code({database})/scheduledjob/type/code({jobtype})", new string[1] { "jobtype" }, new IMessage[1] { pJobtype }, new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Runs a scheduled job
        /// </summary>
        /// <param name="pScheduledjob">Scheduled job identifier</param>
        public void Run(MCode pScheduledjob)
        {
            // This starts a run of the given job. The body is null, and nothing is returned, so
            // the run's identifier must be found through SearchRuns.
            Connection.SendPost<object>("/database/code({database})/scheduledjob/code({scheduledjob})/run", new string[1] { "scheduledjob" }, new IMessage[1] { pScheduledjob }, null);
        }

        /// <summary>
        /// Delete all run log entries and logs for a scheduled job
        /// </summary>
        /// <param name="pScheduledjob">Scheduled job identifier</param>
        public void CleanAllRuns(MCode pScheduledjob)
        {
            // The "/run/all" path removes every run entry and log of one job. The job itself is
            // not deleted.
            Connection.SendDelete<object>("/database/code({database})/scheduledjob/code({scheduledjob})/run/all", new string[1] { "scheduledjob" }, new IMessage[1] { pScheduledjob });
        }

        /// <summary>
        /// Delete one run log entries along with its log for a scheduled job
        /// </summary>
        /// <param name="pScheduledjob">Scheduled job identifier</param>
        /// <param name="pRun">Run identifier</param>
        public void CleanRun(MCode pScheduledjob, MCode pRun)
        {
            // The two names are bound in template order. Both "scheduledjob" and "run" must be
            // given, so a run is always addressed under its job.
            Connection.SendDelete<object>("/database/code({database})/scheduledjob/code({scheduledjob})/run/code({run})", new string[2] { "scheduledjob", "run" }, new IMessage[2] { pScheduledjob, pRun });
        }

        /// <summary>
        /// Downloads log of a scheduled job
        /// </summary>
        /// <param name="pScheduledjob">Scheduled job identifier</param>
        /// <param name="pRun">Run identifier</param>
        /// <returns>Returns scheduled job binary stream matching the given identifier</returns>
        public BinaryData DownloadRunLog(MCode pScheduledjob, MCode pRun)
        {
            // The log comes back as BinaryData, which the caller must dispose.
            return Connection.SendGet<BinaryData>("/database/code({database})/scheduledjob/code({scheduledjob})/run/code({run})/log", new string[2] { "scheduledjob", "run" }, new IMessage[2] { pScheduledjob, pRun }, new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Downloads log of a scheduled job to a file
        /// </summary>
        /// <param name="pScheduledjob">Scheduled job identifier</param>
        /// <param name="pRun">Run identifier</param>
        /// <param name="pDestinationFile">Destination file where the scheduled job's log should be copied to</param>
        public void DownloadRunLogToFile(MCode pScheduledjob, MCode pRun, string pDestinationFile)
        {
            // The path is checked before the download, so a blank destination never triggers a
            // request.
            if (string.IsNullOrWhiteSpace(pDestinationFile))
            {
                throw new ArgumentException("Destination file name is null or empty", "pDestinationFile");
            }
            // The using block disposes the log data even if creating the directory or copying
            // throws.
            using (BinaryData binaryData = DownloadRunLog(pScheduledjob, pRun))
            {
                // A bare file name gives an empty directory name, so nothing is created and the
                // file is written relative to the current directory.
                string directoryName = Path.GetDirectoryName(pDestinationFile);
                if (!string.IsNullOrWhiteSpace(directoryName) && !Directory.Exists(directoryName))
                {
                    // CreateDirectory also creates any missing parent folders.
                    Directory.CreateDirectory(directoryName);
                }
                binaryData.CopyToUnmanagedFile(pDestinationFile);
            }
        }

        /// <summary>
        /// Updates an existing scheduled job
        /// </summary>
        /// <param name="pScheduledjob">Scheduled job identifier</param>
        /// <param name="pJob">Update job information</param>
        public void Update(MCode pScheduledjob, MScheduledJobUpdateData pJob)
        {
            // The update data type differs from the create type. It is sent as a POST to the job's
            // path.
            Connection.SendPost<object>("/database/code({database})/scheduledjob/code({scheduledjob})", new string[1] { "scheduledjob" }, new IMessage[1] { pScheduledjob }, pJob);
        }

        /// <summary>
        /// Deactivates a scheduled job
        /// </summary>
        /// <param name="pScheduledjob">Scheduled job identifier</param>
        public void Desactivate(MCode pScheduledjob)
        {
            // The "desactivate" suffix must match the server route as spelled. The body is null.
            Connection.SendPost<object>("/database/code({database})/scheduledjob/code({scheduledjob})/desactivate", new string[1] { "scheduledjob" }, new IMessage[1] { pScheduledjob }, null);
        }

        /// <summary>
        /// Reactivates a scheduled job
        /// </summary>
        /// <param name="pScheduledjob">Scheduled job identifier</param>
        public void Reactivate(MCode pScheduledjob)
        {
            // This reverses Desactivate on the same job path.
            Connection.SendPost<object>("/database/code({database})/scheduledjob/code({scheduledjob})/reactivate", new string[1] { "scheduledjob" }, new IMessage[1] { pScheduledjob }, null);
        }

        /// <summary>
        /// Deletes a scheduled job
        /// </summary>
        /// <param name="pScheduledjob">Deleted scheduled job identifier</param>
        public void Delete(MCode pScheduledjob)
        {
            // This deletes the job definition through its item path. Run entries have their own
            // delete routes.
            Connection.SendDelete<object>("/database/code({database})/scheduledjob/code({scheduledjob})", new string[1] { "scheduledjob" }, new IMessage[1] { pScheduledjob });
        }
    }
}
