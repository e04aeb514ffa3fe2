/*
 * Wraps the scheduled-job endpoints of a remote API as blocking and Task-returning methods that
 * all share the one IConnection given at construction. Each method passes the connection a path
 * template, then a names array and an IMessage array that pair up by position to fill the
 * template's placeholders, and then either query names and values or a request body. Each sync
 * method and its async twin pass identical arguments, so a change to one must be copied to the
 * other. Collection queries on one path differ only in the "format" value, "count" or "info". The
 * run-log methods add local file output on top of the downloaded BinaryData.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using LanvaLio.Connection;
using LanvaLio.Messages;
using TorroVan.Types;

namespace LanvaLio.Services.API
{
    internal sealed class ScheduledJobService : IScheduledJobService
    {
        /// <summary>
        /// Stores the connection without a null check, so a null here only shows up as a
        /// NullReferenceException at the first call made through Connection.
        /// </summary>
        public ScheduledJobService(IConnection pConnection)
        {
            Connection   = pConnection;
        }

        #region IScheduledJobService

        /// <summary>
        /// Every path here contains a {database} placeholder, but "database" is never among the
        /// names this class passes, so this class never supplies its value.
        /// </summary>
        public IConnection Connection { get; }

        #region CRUD operations

        /// <summary>
        /// Posts the creation data as the body. The path has no placeholders of its own, so both
        /// placeholder arrays are empty, and the response is read back as an MCode.
        /// </summary>
        public MCode Create(MScheduledJobCreateData pJob)
        {
            return Connection.SendPost<MCode>("/database/code({database})/scheduledjob", new string[0], new IMessage[0], pJob);
        }

        public Task<MCode> CreateAsync(MScheduledJobCreateData pJob)
        {
            return Connection.SendPostAsync<MCode>("/database/code({database})/scheduledjob", new string[0], new IMessage[0], pJob);
        }

        /// <summary>
        /// Sends format=count and the criteria under "criteria". Names and values pair by position,
        /// so reordering one array without the other would send the criteria under "format".
        /// </summary>
        public MInteger Count(MScheduledJobSearchCriteria pCriteria)
        {
            return Connection.SendGet<MInteger>("/database/code({database})/scheduledjob", new string[0], new IMessage[0], new string[] { "format", "criteria" }, new IMessage[] { new MCode("count"), pCriteria });
        }

        public Task<MInteger> CountAsync(MScheduledJobSearchCriteria pCriteria)
        {
            return Connection.SendGetAsync<MInteger>("/database/code({database})/scheduledjob", new string[0], new IMessage[0], new string[] { "format", "criteria" }, new IMessage[] { new MCode("count"), pCriteria });
        }

        /// <summary>
        /// Uses the same path and criteria slot as Count, but format=info asks for a list of job
        /// info records instead of a number.
        /// </summary>
        public System.Collections.Generic.IList<MScheduledJobInfo> Search(MScheduledJobSearchCriteria pCriteria)
        {
            return Connection.SendGet<System.Collections.Generic.IList<MScheduledJobInfo>>("/database/code({database})/scheduledjob", new string[0], new IMessage[0], new string[] { "format", "criteria" }, new IMessage[] { new MCode("info"), pCriteria });
        }

        public Task<System.Collections.Generic.IList<MScheduledJobInfo>> SearchAsync(MScheduledJobSearchCriteria pCriteria)
        {
            return Connection.SendGetAsync<System.Collections.Generic.IList<MScheduledJobInfo>>("/database/code({database})/scheduledjob", new string[0], new IMessage[0], new string[] { "format", "criteria" }, new IMessage[] { new MCode("info"), pCriteria });
        }

        /// <summary>
        /// Fills {scheduledjob} from pScheduledjob. There are no query parameters, so empty arrays
        /// are passed rather than null.
        /// </summary>
        public MScheduledJobInfo Load(MCode pScheduledjob)
        {
            return Connection.SendGet<MScheduledJobInfo>("/database/code({database})/scheduledjob/code({scheduledjob})", new string[] { "scheduledjob" }, new IMessage[] { pScheduledjob }, new string[0], new IMessage[0]);
        }

        public Task<MScheduledJobInfo> LoadAsync(MCode pScheduledjob)
        {
            return Connection.SendGetAsync<MScheduledJobInfo>("/database/code({database})/scheduledjob/code({scheduledjob})", new string[] { "scheduledjob" }, new IMessage[] { pScheduledjob }, new string[0], new IMessage[0]);
        }
        #endregion

        #region resource countRun
        /// <summary>
        /// The run path names no job, so which runs are counted depends only on what pCriteria
        /// carries.
        /// </summary>
        public MInteger CountRuns(MScheduledJobRunSearchCriteria pCriteria)
        {
            return Connection.SendGet<MInteger>("/database/code({database})/scheduledjob/run", new string[0], new IMessage[0], new string[] { "format", "criteria" }, new IMessage[] { new MCode("count"), pCriteria });
        }

        public Task<MInteger> CountRunsAsync(MScheduledJobRunSearchCriteria pCriteria)
        {
            return Connection.SendGetAsync<MInteger>("/database/code({database})/scheduledjob/run", new string[0], new IMessage[0], new string[] { "format", "criteria" }, new IMessage[] { new MCode("count"), pCriteria });
        }
        #endregion

        #region resource SearchRun

        /// <summary>
        /// The format=info counterpart of CountRuns. It uses the same path and criteria but returns
        /// the run records themselves.
        /// </summary>
        public System.Collections.Generic.IList<MScheduledJobRunInfo> SearchRuns(MScheduledJobRunSearchCriteria pCriteria)
        {
            return Connection.SendGet<System.Collections.Generic.IList<MScheduledJobRunInfo>>("/database/code({database})/scheduledjob/run", new string[0], new IMessage[0], new string[] { "format", "criteria" }, new IMessage[] { new MCode("info"), pCriteria });
        }

        public Task<System.Collections.Generic.IList<MScheduledJobRunInfo>> SearchRunsAsync(MScheduledJobRunSearchCriteria pCriteria)
        {
            return Connection.SendGetAsync<System.Collections.Generic.IList<MScheduledJobRunInfo>>("/database/code({database})/scheduledjob/run", new string[0], new IMessage[0], new string[] { "format", "criteria" }, new IMessage[] { new MCode("info"), pCriteria });
        }
        #endregion

        #region resource JobType

        /// <summary>
        /// Sends only format=info with no criteria entry, so the query has nothing to narrow the
        /// list of job types.
        /// </summary>
        public System.Collections.Generic.IList<MScheduledJobTypeInfo> SearchJobTypes()
        {
            return Connection.SendGet<System.Collections.Generic.IList<MScheduledJobTypeInfo>>("/database/code({database})/scheduledjob/type", new string[0], new IMessage[0], new string[] { "format" }, new IMessage[] { new MCode("info") });
        }

        public Task<System.Collections.Generic.IList<MScheduledJobTypeInfo>> SearchJobTypesAsync()
        {
            return Connection.SendGetAsync<System.Collections.Generic.IList<MScheduledJobTypeInfo>>("/database/code({database})/scheduledjob/type", new string[0], new IMessage[0], new string[] { "format" }, new IMessage[] { new MCode("info") });
        }

        /// <summary>
        /// Fills {jobtype} from pJobtype to address a single job type under the /type path.
        /// </summary>
        public MScheduledJobTypeInfo LoadJobType(MCode pJobtype)
        {
            return Connection.SendGet<MScheduledJobTypeInfo>("/database/code({database})/scheduledjob/type/code({jobtype})", new string[] { "jobtype" }, new IMessage[] { pJobtype }, new string[0], new IMessage[0]);
        }

        public Task<MScheduledJobTypeInfo> LoadJobTypeAsync(MCode pJobtype)
        {
            return Connection.SendGetAsync<MScheduledJobTypeInfo>("/database/code({database})/scheduledjob/type/code({jobtype})", new string[] { "jobtype" }, new IMessage[] { pJobtype }, new string[0], new IMessage[0]);
        }
        #endregion
        #region operation Run
        /// <summary>
        /// Posts with a null body and reads the response as object, then discards it, so a caller
        /// only notices a failure through an exception from the connection.
        /// </summary>
        public void Run(MCode pScheduledjob)
        {
            Connection.SendPost<object>("/database/code({database})/scheduledjob/code({scheduledjob})/run", new string[] { "scheduledjob" }, new IMessage[] { pScheduledjob }, null);
        }

        /// <summary>
        /// Returns the Task&lt;object&gt; as a plain Task, so the response value stays hidden from
        /// callers here too.
        /// </summary>
        public Task RunAsync(MCode pScheduledjob)
        {
            return Connection.SendPostAsync<object>("/database/code({database})/scheduledjob/code({scheduledjob})/run", new string[] { "scheduledjob" }, new IMessage[] { pScheduledjob }, null);
        }
        #endregion

        #region resource all runs
        /// <summary>
        /// The /run/all segment addresses every run of the given job, whereas CleanRun names a
        /// single run code.
        /// </summary>
        public void CleanAllRuns(MCode pScheduledjob)
        {
            Connection.SendDelete<object>("/database/code({database})/scheduledjob/code({scheduledjob})/run/all", new string[] { "scheduledjob" }, new IMessage[] { pScheduledjob });
        }

        public Task CleanAllRunsAsync(MCode pScheduledjob)
        {
            return Connection.SendDeleteAsync<object>("/database/code({database})/scheduledjob/code({scheduledjob})/run/all", new string[] { "scheduledjob" }, new IMessage[] { pScheduledjob });
        }
        #endregion

        #region resource item
        /// <summary>
        /// Two placeholders, {scheduledjob} then {run}, are filled by position from pScheduledjob
        /// and pRun. Swapping the names array alone would swap the codes in the path.
        /// </summary>
        public void CleanRun(MCode pScheduledjob, MCode pRun)
        {
            Connection.SendDelete<object>("/database/code({database})/scheduledjob/code({scheduledjob})/run/code({run})", new string[] { "scheduledjob", "run" }, new IMessage[] { pScheduledjob, pRun });
        }

        public Task CleanRunAsync(MCode pScheduledjob, MCode pRun)
        { 
            return Connection.SendDeleteAsync<object>("/database/code({database})/scheduledjob/code({scheduledjob})/run/code({run})", new string[] { "scheduledjob", "run" }, new IMessage[] { pScheduledjob, pRun });
        }
        #endregion

        #region resource log
        /// <summary>
        /// Returns the log body as BinaryData. The caller then holds it, and the ToFile variants
        /// release it with using.
        /// </summary>
        public BinaryData DownloadRunLog(MCode pScheduledjob, MCode pRun)
        {
            return Connection.SendGet<BinaryData>("/database/code({database})/scheduledjob/code({scheduledjob})/run/code({run})/log", new string[] { "scheduledjob", "run" }, new IMessage[] { pScheduledjob, pRun }, new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Checks the destination before any request, so a null, empty or blank name throws without
        /// contacting the server. Example: "logs/run1.txt" gives the directory "logs", which is
        /// created with any missing parents. "run1.txt" gives an empty directory name, so nothing
        /// is created.
        /// </summary>
        public void DownloadRunLogToFile(MCode pScheduledjob, MCode pRun, string pDestinationFile)
        {
            if(string.IsNullOrWhiteSpace(pDestinationFile))
                throw new ArgumentException("Destination file name is null or empty", nameof(pDestinationFile));
            // The using block disposes the downloaded data even when creating the directory or
            // copying throws.
            using(var lMyData = DownloadRunLog(pScheduledjob, pRun))
            {
                string lDirName = Path.GetDirectoryName(pDestinationFile);
                // GetDirectoryName returns null for a root path and an empty string for a bare
                // file name. The whitespace test skips creation in both cases.
                if(!string.IsNullOrWhiteSpace(lDirName) && !Directory.Exists(lDirName))
                {
                    Directory.CreateDirectory(lDirName);
                }
                lMyData.CopyToUnmanagedFile(pDestinationFile);
            }
        }

        public Task<BinaryData> DownloadRunLogAsync(MCode pScheduledjob, MCode pRun)
        {
            return Connection.SendGetAsync<BinaryData>("/database/code({database})/scheduledjob/code({scheduledjob})/run/code({run})/log", new string[] { "scheduledjob", "run" }, new IMessage[] { pScheduledjob, pRun }, new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Only the download is awaited. Directory creation and the copy run synchronously after
        /// the await, in the same steps as DownloadRunLogToFile.
        /// </summary>
        public async Task DownloadRunLogToFileAsync(MCode pScheduledjob, MCode pRun, string pDestinationFile)
        {
            // Because the method is async, this ArgumentException is stored in the returned Task
            // and surfaces when the Task is awaited, not at the call itself.
            if(string.IsNullOrWhiteSpace(pDestinationFile))
                throw new ArgumentException("Destination file name is null or empty", nameof(pDestinationFile));
            using(var lMyData = await DownloadRunLogAsync(pScheduledjob, pRun))
            {
                string lDirName = Path.GetDirectoryName(pDestinationFile);
                if(!string.IsNullOrWhiteSpace(lDirName) && !Directory.Exists(lDirName))
                {
                    Directory.CreateDirectory(lDirName);
                }
                lMyData.CopyToUnmanagedFile(pDestinationFile);
            }
        }
        #endregion

        #region operation Update
        /// <summary>
        /// Posts the update data to the job's own path, the same path that Delete sends a DELETE
        /// to. The response is discarded.
        /// </summary>
        public void Update(MCode pScheduledjob, MScheduledJobUpdateData pJob)
        {
            Connection.SendPost<object>("/database/code({database})/scheduledjob/code({scheduledjob})", new string[] { "scheduledjob" }, new IMessage[] { pScheduledjob }, pJob);
        }

        public Task UpdateAsync(MCode pScheduledjob, MScheduledJobUpdateData pJob)
        {
            return Connection.SendPostAsync<object>("/database/code({database})/scheduledjob/code({scheduledjob})", new string[] { "scheduledjob" }, new IMessage[] { pScheduledjob }, pJob);
        }
        #endregion


        #region operation Desactivate
        /// <summary>
        /// Posts a null body to the /desactivate suffix on the job's path and discards the
        /// response. Reactivate mirrors it with /reactivate.
        /// </summary>
        public void Desactivate(MCode pScheduledjob)
        {
            Connection.SendPost<object>("/database/code({database})/scheduledjob/code({scheduledjob})/desactivate", new string[] { "scheduledjob" }, new IMessage[] { pScheduledjob }, null);
        }

        public Task DesactivateAsync(MCode pScheduledjob)
        {
            return Connection.SendPostAsync<object>("/database/code({database})/scheduledjob/code({scheduledjob})/desactivate", new string[] { "scheduledjob" }, new IMessage[] { pScheduledjob }, null);
        }
        #endregion

        #region operation Reactivate
        /// <summary>
        /// The counterpart of Desactivate. It uses the same null-body POST with the /reactivate
        /// suffix.
        /// </summary>
        public void Reactivate(MCode pScheduledjob)
        {
            Connection.SendPost<object>("/database/code({database})/scheduledjob/code({scheduledjob})/reactivate", new string[] { "scheduledjob" }, new IMessage[] { pScheduledjob }, null);
        }

        public Task ReactivateAsync(MCode pScheduledjob)
        {
            return Connection.SendPostAsync<object>("/database/code({database})/scheduledjob/code({scheduledjob})/reactivate", new string[] { "scheduledjob" }, new IMessage[] { pScheduledjob }, null);
        }
        #endregion

        #region operation Delete
        /// <summary>
        /// Sends DELETE to the job path itself, with no /run suffix. The run-cleaning methods, by
        /// contrast, target only the job's runs.
        /// </summary>
        public void Delete(MCode pScheduledjob)
        {
            Connection.SendDelete<object>("/database/code({database})/scheduledjob/code({scheduledjob})", new string[] { "scheduledjob" }, new IMessage[] { pScheduledjob });
        }

        public Task DeleteAsync(MCode pScheduledjob)
        {
            return Connection.SendDeleteAsync<object>("/database/code({database})/scheduledjob/code({scheduledjob})", new string[] { "scheduledjob" }, new IMessage[] { pScheduledjob });
        }
        #endregion

        #endregion  //  IScheduledJobService
    }
}
