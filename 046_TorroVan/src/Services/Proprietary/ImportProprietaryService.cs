using TorroVan.LowLevel;
using TorroVan.Messages;
using TorroVan.Types;
using System;
using System.IO;

// namespace
namespace TorroVan.Services.Proprietary
{
    /// <summary>
    /// Services on Import
    /// </summary>
    internal sealed class ImportProprietaryService
        : IImportService, IService
    {
        #region constructors

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="pConnection">Connection to WEB tier to use for asking services</param>
        public ImportProprietaryService(ConnectionWeb pConnection)
        {
            // store connection
            this.Connection = pConnection;
        }

        #endregion

        #region properties

        /// <summary>
        /// Connection to WEB tier to use for asking services
        /// </summary>
        public ConnectionWeb Connection { get; }

        #endregion

        #region methods of IImportService

        /// <summary>
        /// Create a new import job
        /// </summary>
        /// <param name="pJob">Definition of import job to create</param>
        /// <returns>Code used to identify the new job</returns>
        public MCode Create(MImportJobCreateData pJob)
        {
            // ask web tier
            return this.Connection.SendPost<MCode>("/database/code({database})/import", new string[0], new IMessage[0], pJob);
        }

        /// <summary>
        /// Count import jobs according to search criteria
        /// </summary>
        /// <param name="pCriteria">Search criteria</param>
        /// <returns>Number of import jobs</returns>
        public MInteger CountJobs(MImportJobSearchCriteria pCriteria)
        {
            // ask web tier
            return this.Connection.SendGet<MInteger>("/database/code({database})/import", new string[0], new IMessage[0], new string[] { "format", "criteria" }, new IMessage[] { new MCode("count"), pCriteria });
        }

        /// <summary>
        /// Search import job defiinition according to search criteria
        /// </summary>
        /// <param name="pCriteria">Search criteria</param>
        /// <returns>Import information searched</returns>
        public System.Collections.Generic.IList<MImportJobInfo> SearchJobs(MImportJobSearchCriteria pCriteria)
        {
            // ask web tier
            return this.Connection.SendGet<System.Collections.Generic.IList<MImportJobInfo>>("/database/code({database})/import", new string[0], new IMessage[0], new string[] { "format", "criteria" }, new IMessage[] { new MCode("info"), pCriteria });
        }

        /// <summary>
        /// Load import job definition
        /// </summary>
        /// <param name="pImport">Id of import job to load</param>
        /// <returns>Information on import job</returns>
        public MImportJobInfo Load(MCode pImport)
        {
            // ask web tier
            return this.Connection.SendGet<MImportJobInfo>("/database/code({database})/import/code({import})", new string[] { "import" }, new IMessage[] { pImport }, new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Count import job runs according to search criteria
        /// </summary>
        /// <param name="pCriteria">Search criteria</param>
        /// <returns>Number of import runs</returns>
        public MInteger CountRuns(MImportJobRunSearchCriteria pCriteria)
        {
            // ask web tier
            return this.Connection.SendGet<MInteger>("/database/code({database})/import/run", new string[0], new IMessage[0], new string[] { "format", "criteria" }, new IMessage[] { new MCode("count"), pCriteria });
        }

        /// <summary>
        /// Search import job run according to search criteria
        /// </summary>
        /// <param name="pCriteria">Search criteria</param>
        /// <returns>Information on import job runs</returns>
        public System.Collections.Generic.IList<MImportJobRunInfo> SearchRuns(MImportJobRunSearchCriteria pCriteria)
        {
            // ask web tier
            return this.Connection.SendGet<System.Collections.Generic.IList<MImportJobRunInfo>>("/database/code({database})/import/run", new string[0], new IMessage[0], new string[] { "format", "criteria" }, new IMessage[] { new MCode("info"), pCriteria });
        }

        /// <summary>
        /// Run the import job
        /// </summary>
        /// <param name="pImport">Id of import job to run</param>
        public void Run(MCode pImport)
        {
            // ask web tier
            this.Connection.SendPost<object>("/database/code({database})/import/code({import})/run", new string[] { "import" }, new IMessage[] { pImport }, null);
        }

        /// <summary>
        /// Update the definition of the job
        /// </summary>
        /// <param name="pImport">Id of import to update</param>
        /// <param name="pJob">Definition of import to set</param>
        public void Update(MCode pImport, MImportJobUpdateData pJob)
        {
            // ask web tier
            this.Connection.SendPost<object>("/database/code({database})/import/code({import})", new string[] { "import" }, new IMessage[] { pImport }, pJob);
        }

        /// <summary>
        /// Desactivate import job to prevent import runs
        /// </summary>
        /// <param name="pImport">Id of import job to desactivate</param>
        public void Desactivate(MCode pImport)
        {
            // ask web tier
            this.Connection.SendPost<object>("/database/code({database})/import/code({import})/desactivate", new string[] { "import" }, new IMessage[] { pImport }, null);
        }

        /// <summary>
        /// Reactivate import job
        /// </summary>
        /// <param name="pImport">Id of import job to reactivate</param>
        public void Reactivate(MCode pImport)
        {
            // ask web tier
            this.Connection.SendPost<object>("/database/code({database})/import/code({import})/reactivate", new string[] { "import" }, new IMessage[] { pImport }, null);
        }

        /// <summary>
        /// Delete import job
        /// </summary>
        /// <param name="pImport">Id of import job to delete</param>
        public void Delete(MCode pImport)
        {
            // ask web tier
            this.Connection.SendDelete<object>("/database/code({database})/import/code({import})", new string[] { "import" }, new IMessage[] { pImport });
        }

        /// <summary>
        /// Clean import runs
        /// </summary>
        /// <param name="pImport">Id of import job to clean runs</param>
        public void CleanAllRuns(MCode pImport)
        {
            // ask web tier
            this.Connection.SendDelete<object>("/database/code({database})/import/code({import})/run", new string[] { "import" }, new IMessage[] { pImport });
        }

        /// <summary>
        /// Clean one import job run
        /// </summary>
        /// <param name="pImport">Id of import job to clean run</param>
        /// <param name="pRun">Id of import job run to clean</param>
        public void CleanRun(MCode pImport, MCode pRun)
        {
            // ask web tier
            this.Connection.SendDelete<object>("/database/code({database})/import/code({import})/run/code({run})", new string[] { "import", "run" }, new IMessage[] { pImport, pRun });
        }

        /// <summary>
        /// Download log of an import job run
        /// </summary>
        /// <param name="pImport">Id of import job</param>
        /// <param name="pRun">Id of import run</param>
        /// <returns>Stream to read log when downloaded</returns>
        public BinaryData DownloadRunLog(MCode pImport, MCode pRun)
        {
            // ask web tier
            return this.Connection.SendGet<BinaryData>("/database/code({database})/import/code({import})/run/code({run})/log", new string[] { "import", "run" }, new IMessage[] { pImport, pRun }, new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Download log of an import job run and save it on disk
        /// </summary>
        /// <param name="pImport">Id of import job</param>
        /// <param name="pRun">Id of import run</param>
        /// <param name="pDestinationFile">Name of the file to save, download directory directory is created if needed</param>
        public void DownloadRunLogToFile(MCode pImport, MCode pRun, string pDestinationFile)
        {
            // check
            if (string.IsNullOrWhiteSpace(pDestinationFile))
                throw new ArgumentException("Destination file name is null or empty", "pDestinationFile");

            // download log
            using (BinaryData data = this.DownloadRunLog(pImport, pRun))
            {
                // create dir if needed
                string dir = Path.GetDirectoryName(pDestinationFile);
                // The folder is created only after the run log has been fetched, so a server error
                // leaves the disk untouched. A bare file name gives an empty directory part, and
                // the file is then written to the current directory. CreateDirectory also makes
                // every missing parent level.
                if (!string.IsNullOrWhiteSpace(dir) && !Directory.Exists(dir))
                    Directory.CreateDirectory(dir);

                // save to file
                data.CopyToUnmanagedFile(pDestinationFile);
            }
        }

        /// <summary>
        /// Load import job run log size
        /// </summary>
        /// <param name="pImport">Id of import job</param>
        /// <param name="pRun">Id of import run</param>
        /// <returns>Size of log file in bytes</returns>
        public MLong GetRunLogSize(MCode pImport, MCode pRun)
        {
            // ask web tier
            return this.Connection.SendGet<MLong>("/database/code({database})/import/code({import})/run/code({run})/size", new string[] { "import", "run" }, new IMessage[] { pImport, pRun }, new string[0], new IMessage[0]);
        }

        #endregion
    }
}
