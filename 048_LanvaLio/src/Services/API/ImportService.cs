/*
 * Wraps the import-job routes of a connection so callers can create, count, search, load, update,
 * run, deactivate, reactivate and delete import jobs, and clean their runs, read run logs and read
 * log sizes. Each operation has a synchronous form and an asynchronous form that send the same
 * request. Every request uses a route template under /database/code({database})/import and binds
 * its own placeholders by pairing a name array with a message array of the same order, then hands
 * the call to the stored IConnection. No other state is kept between calls. Count and search share
 * one route and differ only in the format query value.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.IO;

using LanvaLio.Connection;
using LanvaLio.Messages;
using TorroVan.Types;


namespace LanvaLio.Services.API
{
    /// <summary>
    /// Administrate import definition on data platform (import job)
    /// </summary>
    internal sealed class ImportService : IImportService
    {
        /// <summary>
        /// The connection is stored as given. Every request goes through it, so a null passed here
        /// only fails when the first request method is called.
        /// </summary>
        public ImportService(
            IConnection pConnection)
        {
            this.Connection = pConnection;
        }

        /// <summary>
        /// Set once by the constructor and read by every request method; {database} never appears
        /// in the name arrays here, so this class does not bind it.
        /// </summary>
        public IConnection Connection { get; }

        /// <summary>
        /// Posts the creation data as the request body to the collection route, with empty
        /// placeholder and message arrays. It returns the MCode from the response, the same type
        /// the other methods take to address one job.
        /// </summary>
        public MCode Create(MImportJobCreateData pJob)
        {
            return this.Connection.SendPost<MCode>(
                "/database/code({database})/import",

                new string[0],
                new IMessage[0],
                    pJob);
        }
        /// <summary>
        /// Returns the connection's task as it is, without awaiting it here.
        /// </summary>
        public Task<MCode> CreateAsync(MImportJobCreateData pJob)
        {
            return this.Connection.SendPostAsync<MCode>(
                "/database/code({database})/import",

                new string[0],
                new IMessage[0],
                    pJob);
        }

        /// <summary>
        /// Sends a GET to the collection route with two query parameters paired by position: format
        /// is set to count, and criteria carries the search message. SearchJobs sends the same
        /// request with format set to info, so that value decides whether a number or a list is
        /// asked for.
        /// </summary>
        public MInteger CountJobs(MImportJobSearchCriteria pCriteria)
        {
            return this.Connection.SendGet<MInteger>(
                "/database/code({database})/import",

                new string[0],
                new IMessage[0],
                new string[] { "format", "criteria" },
                new IMessage[] { new MCode("count"), pCriteria });
        }
        /// <summary>
        /// Same request as CountJobs; the query name and message arrays must stay the same length
        /// and order.
        /// </summary>
        public Task<MInteger> CountJobsAsync(MImportJobSearchCriteria pCriteria)
        {
            return this.Connection.SendGetAsync<MInteger>(
                "/database/code({database})/import",

                new string[0],
                new IMessage[0],
                new string[] { "format", "criteria" },
                new IMessage[] { new MCode("count"), pCriteria });
        }

        /// <summary>
        /// Same route and criteria as CountJobs, with format set to info; the response is read as a
        /// list of job info.
        /// </summary>
        public IList<MImportJobInfo> SearchJobs(MImportJobSearchCriteria pCriteria)
        {
            return this.Connection.SendGet<IList<MImportJobInfo>>(
                "/database/code({database})/import",

                new string[0],
                new IMessage[0],
                new string[] { "format", "criteria" },
                new IMessage[] { new MCode("info"), pCriteria });
        }
        public Task<IList<MImportJobInfo>> SearchJobsAsync(MImportJobSearchCriteria pCriteria)
        {
            return this.Connection.SendGetAsync<IList<MImportJobInfo>>(
                "/database/code({database})/import",

                new string[0],
                new IMessage[0],
                new string[] { "format", "criteria" },
                new IMessage[] { new MCode("info"), pCriteria });
        }

        /// <summary>
        /// The import code fills the {import} placeholder. Names and messages are matched by index,
        /// so "import" must stay at the same position as pImport. No query parameters are sent.
        /// </summary>
        public MImportJobInfo Load(MCode pImport)
        {
            return this.Connection.SendGet<MImportJobInfo>(
                "/database/code({database})/import/code({import})",
                    
                new string[] { "import" },
                new IMessage[] { pImport },
                new string[0],
                new IMessage[0]);
        }
        public Task<MImportJobInfo> LoadAsync(MCode pImport)
        {
            return this.Connection.SendGetAsync<MImportJobInfo> (
                "/database/code({database})/import/code({import})",
                
                new string[] { "import" },
                new IMessage[] { pImport },
                new string[0],
                new IMessage[0]);
        }

        /// <summary>
        /// Counts runs on the run collection route. That route has no {import} placeholder, so the
        /// runs are selected through the criteria alone; format is set to count as in CountJobs.
        /// </summary>
        public MInteger CountRuns(MImportJobRunSearchCriteria pCriteria)
        {
            return this.Connection.SendGet<MInteger>(
                "/database/code({database})/import/run",

                new string[0],
                new IMessage[0],
                new string[] { "format", "criteria" },
                new IMessage[] { new MCode("count"), pCriteria });
        }
        public Task<MInteger> CountRunsAsync(MImportJobRunSearchCriteria pCriteria)
        {
            return this.Connection.SendGetAsync<MInteger>(
               "/database/code({database})/import/run",

               new string[0],
               new IMessage[0],
               new string[] { "format", "criteria" },
               new IMessage[] { new MCode("count"), pCriteria });
        }

        /// <summary>
        /// Same request as CountRuns with format set to info, read as a list of run info.
        /// </summary>
        public IList<MImportJobRunInfo> SearchRuns(MImportJobRunSearchCriteria pCriteria)
        {
            return this.Connection.SendGet<IList<MImportJobRunInfo>>(
                "/database/code({database})/import/run",
                    
                new string[0],
                new IMessage[0],
                new string[] { "format", "criteria" },
                new IMessage[] { new MCode("info"), pCriteria });
        }
        public Task<IList<MImportJobRunInfo>> SearchRunsAsync(MImportJobRunSearchCriteria pCriteria)
        {
            return this.Connection.SendGetAsync<IList<MImportJobRunInfo>>(
                "/database/code({database})/import/run",

                new string[0],
                new IMessage[0],
                new string[] { "format", "criteria" },
                new IMessage[] { new MCode("info"), pCriteria });
        }

        /// <summary>
        /// Posts to the job's run route with a null body. The response is typed as object and
        /// discarded, so a failure reaches the caller only through what the connection raises.
        /// </summary>
        public void Run(MCode pImport)
        {
            this.Connection.SendPost<object>(
                "/database/code({database})/import/code({import})/run",

                new string[] { "import" },
                new IMessage[] { pImport }, null);
        }
        /// <summary>
        /// The Task&lt;object&gt; from the connection is returned as a plain Task, so the response
        /// value is not visible to the caller.
        /// </summary>
        public Task RunAsync(MCode pImport)
        {
            return this.Connection.SendPostAsync<object>(
                "/database/code({database})/import/code({import})/run",

                new string[] { "import" },
                new IMessage[] { pImport }, null);
        }

        /// <summary>
        /// Posts to the same route that Load reads with GET, so only the HTTP method tells the two
        /// requests apart. The update data is the body.
        /// </summary>
        public void Update(MCode pImport, MImportJobUpdateData pJob)
        {
            this.Connection.SendPost<object>(
                "/database/code({database})/import/code({import})",

                new string[] { "import" },
                new IMessage[] { pImport }, pJob);
        }
        public Task UpdateAsync(MCode pImport, MImportJobUpdateData pJob)
        {
            return this.Connection.SendPostAsync<object>(
                "/database/code({database})/import/code({import})",

                new string[] { "import" },
                new IMessage[] { pImport }, pJob);
        }

        /// <summary>
        /// Posts to the job's desactivate route with no body; Reactivate sends the same kind of
        /// request to the sibling reactivate route.
        /// </summary>
        public void Desactivate(MCode pImport)
        {
            this.Connection.SendPost<object>(
                "/database/code({database})/import/code({import})/desactivate",

                new string[] { "import" },
                new IMessage[] { pImport },
                null);
        }
        public Task DesactivateAsync(MCode pImport)
        {
            return this.Connection.SendPostAsync<object>(
                "/database/code({database})/import/code({import})/desactivate",

                new string[] { "import" },
                new IMessage[] { pImport },
                null);
        }

        public void Reactivate(MCode pImport)
        {
            this.Connection.SendPost<object>(
                "/database/code({database})/import/code({import})/reactivate",

                new string[] { "import" },
                new IMessage[] { pImport },
                null);
        }
        public Task ReactivateAsync(MCode pImport)
        {
            return this.Connection.SendPostAsync<object>(
                "/database/code({database})/import/code({import})/reactivate",

                new string[] { "import" },
                new IMessage[] { pImport },
                null);
        }

        /// <summary>
        /// Sends DELETE to the single-job route that Load and Update also use, with no body and no
        /// query parameters.
        /// </summary>
        public void Delete(MCode pImport)
        {
            this.Connection.SendDelete<object>(
                "/database/code({database})/import/code({import})",

                new string[] { "import" },
                new IMessage[] { pImport }); 
        }
        public Task DeleteAsync(MCode pImport)
        {
            return this.Connection.SendDeleteAsync<object>(
                "/database/code({database})/import/code({import})",

                new string[] { "import" },
                new IMessage[] { pImport });
        }

        /// <summary>
        /// DELETE on the job's whole run collection. CleanRun adds a {run} placeholder to target a
        /// single run instead.
        /// </summary>
        public void CleanAllRuns(MCode pImport)
        {
            this.Connection.SendDelete<object>(
                "/database/code({database})/import/code({import})/run",

                new string[] { "import" },
                new IMessage[] { pImport }); 
        }
        public Task CleanAllRunsAsync(MCode pImport)
        {
           return this.Connection.SendDeleteAsync<object>(
                "/database/code({database})/import/code({import})/run",

                new string[] { "import" },
                new IMessage[] { pImport });
        }

        /// <summary>
        /// Two placeholders are bound in order, "import" to pImport and "run" to pRun. Reordering
        /// only one of the two arrays would put the run code into the import slot.
        /// </summary>
        public void CleanRun(MCode pImport, MCode pRun)
        {
            this.Connection.SendDelete<object>(
                "/database/code({database})/import/code({import})/run/code({run})",

                new string[] { "import", "run" },
                new IMessage[] { pImport, pRun }); 
        }
        public Task CleanRunAsync(MCode pImport, MCode pRun)
        {
            return this.Connection.SendDeleteAsync<object>(
                "/database/code({database})/import/code({import})/run/code({run})",

                new string[] { "import", "run" },
                new IMessage[] { pImport, pRun });
        }

        /// <summary>
        /// Returns the log as a disposable BinaryData. The caller owns it and must dispose it, as
        /// the file helpers below do with using.
        /// </summary>
        public BinaryData DownloadRunLog(MCode pImport, MCode pRun)
        {
            return this.Connection.SendGet<BinaryData>(
                "/database/code({database})/import/code({import})/run/code({run})/log",
               
                new string[] { "import", "run" },
                new IMessage[] { pImport, pRun },
                new string[0],
                new IMessage[0]); 
        }
        public void DownloadRunLogToFile(MCode pImport, MCode pRun, string pDestinationFile)
        {
            // The name is checked before any request is sent, so a blank destination never
            // triggers a download.
            if (String.IsNullOrWhiteSpace(pDestinationFile))
            {
                throw new ArgumentException("Destination file name is null or empty", nameof(pDestinationFile));
            }

            // The using disposes the downloaded data even if creating the directory or copying the
            // data throws.
            using (BinaryData data = this.DownloadRunLog(pImport, pRun))
            {
                // For "logs\run1.txt" the directory is "logs", which is created if missing, along
                // with any missing parents. For a bare "run1.txt" it is empty, so nothing is
                // created and the file is written relative to the current directory.
                String directory = Path.GetDirectoryName(pDestinationFile);
                if (!String.IsNullOrWhiteSpace(directory) && !Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                }

                data.CopyToUnmanagedFile(pDestinationFile);
            }
        }

        /// <summary>
        /// The caller receives the BinaryData when the task completes and is responsible for
        /// disposing it.
        /// </summary>
        public Task<BinaryData> DownloadRunLogAsync(MCode pImport, MCode pRun)
        {
            return this.Connection
                .SendGetAsync<BinaryData>(
                    "/database/code({database})/import/code({import})/run/code({run})/log",

                    new string[] { "import", "run" },
                    new IMessage[] { pImport, pRun },
                    new string[0],
                    new IMessage[0]); 
        }
        /// <summary>
        /// Because the method is async, the ArgumentException below is stored in the returned task
        /// and surfaces when that task is awaited, not at the call.
        /// </summary>
        public async Task DownloadRunLogToFileAsync(MCode pImport, MCode pRun, string pDestinationFile)
        {
            if (String.IsNullOrWhiteSpace(pDestinationFile))
            {
                throw new ArgumentException("Destination file name is null or empty", nameof(pDestinationFile));
            }

            // The download is awaited before the using takes ownership. Creating the directory and
            // copying the file then run synchronously, as in DownloadRunLogToFile.
            using (BinaryData data = await this.DownloadRunLogAsync(pImport, pRun))
            {
                String directory = Path.GetDirectoryName(pDestinationFile);
                if (!String.IsNullOrWhiteSpace(directory) && !Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                }

                data.CopyToUnmanagedFile(pDestinationFile);
            }
        }

        /// <summary>
        /// Reads the size route of the same run as an MLong, a separate request from the log
        /// download itself.
        /// </summary>
        public MLong GetRunLogSize(MCode pImport, MCode pRun)
        {
            return this.Connection.SendGet<MLong>(
                "/database/code({database})/import/code({import})/run/code({run})/size",

                new string[] { "import", "run" },
                new IMessage[] { pImport, pRun },
                new string[0],
                new IMessage[0]);
        }
        public Task<MLong> GetRunLogSizeAsync(MCode pImport, MCode pRun)
        {
            return this.Connection.SendGetAsync<MLong>(
                "/database/code({database})/import/code({import})/run/code({run})/size",

                new string[] { "import", "run" },
                new IMessage[] { pImport, pRun },
                new string[0],
                new IMessage[0]);
        }
    }
}
