using TorroVan.LowLevel;
using TorroVan.Messages;
using TorroVan.Types;
using System;
using System.IO;

// namespace
namespace TorroVan.Services.Proprietary
{
    /// <summary>
    /// Services on Import Batch
    /// </summary>
    internal sealed class ImportBatchProprietaryService
        : IImportBatchService, IService
    {
        #region constructors

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="pConnection">Connection to WEB tier to use for asking services</param>
        public ImportBatchProprietaryService(ConnectionWeb pConnection)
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

        #region methods of IImportBatchService

        /// <summary>
        /// Creates a new Import Batch
        /// </summary>
        /// <param name="pBatch">Definition of Import Batch to create</param>
        /// <returns>Code used to identify the new batch</returns>
        public MCode StartCreate(MImportBatchCreateData pBatch)
        {
            // ask web tier
            return this.Connection.SendPost<MCode>("/database/code({database})/importbatch", new string[0], new IMessage[0], pBatch);
        }

        /// <summary>
        /// Count Import Batch according to search criteria
        /// </summary>
        /// <param name="pCriteria">Search criteria</param>
        /// <returns>Number of Import Batch</returns>
        public MInteger Count(MImportBatchSearchCriteria pCriteria)
        {
            // ask web tier
            return this.Connection.SendGet<MInteger>("/database/code({database})/importbatch", new string[0], new IMessage[0], new string[] { "format", "criteria" }, new IMessage[] { new MCode("count"), pCriteria });
        }

        /// <summary>
        /// Search Import Batch according to search criteria
        /// </summary>
        /// <param name="pCriteria">Search criteria</param>
        /// <returns>Import Batch searched</returns>
        public System.Collections.Generic.IList<MImportBatchInfo> Search(MImportBatchSearchCriteria pCriteria)
        {
            // ask web tier
            return this.Connection.SendGet<System.Collections.Generic.IList<MImportBatchInfo>>("/database/code({database})/importbatch", new string[0], new IMessage[0], new string[] { "format", "criteria" }, new IMessage[] { new MCode("info"), pCriteria });
        }

        /// <summary>
        /// Load import batch
        /// </summary>
        /// <param name="pImportbatch">Id of import batch to load</param>
        /// <returns>Detailed information of import batch</returns>
        public MImportBatchFullInfo Load(MCode pImportbatch)
        {
            // ask web tier
            return this.Connection.SendGet<MImportBatchFullInfo>("/database/code({database})/importbatch/code({importbatch})", new string[] { "importbatch" }, new IMessage[] { pImportbatch }, new string[] { "format" }, new IMessage[] { new MCode("fullinfo") });
        }

        /// <summary>
        /// Add a new document in import batch
        /// </summary>
        /// <param name="pImportbatch">Id of import batch</param>
        /// <param name="pDocument">Document to add to import batch</param>
        /// <returns>Information on document added in import batch</returns>
        public MImportBatchDocumentInfo AddDocument(MCode pImportbatch, MImportBatchDocumentCreateData pDocument)
        {
            // ask web tier
            return this.Connection.SendPostMultipart<MImportBatchDocumentInfo>("/database/code({database})/importbatch/code({importbatch})/document", new string[] { "importbatch" }, new IMessage[] { pImportbatch }, pDocument);
        }

        /// <summary>
        /// Load information on document of import batch
        /// </summary>
        /// <param name="pImportbatch">Id of import batch</param>
        /// <param name="pDocument">Id of document in import batch</param>
        /// <returns>Information on document in import batch</returns>
        public MImportBatchDocumentInfo LoadDocument(MCode pImportbatch, MString pDocument)
        {
            // ask web tier
            return this.Connection.SendGet<MImportBatchDocumentInfo>("/database/code({database})/importbatch/code({importbatch})/document/code({document})", new string[] { "importbatch", "document" }, new IMessage[] { pImportbatch, pDocument }, new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Download a document of import batch
        /// </summary>
        /// <param name="pImportbatch">Id of import batch</param>
        /// <param name="pDocument">Id of document in import batch</param>
        /// <returns>Stream on the file content or null if no content</returns>
        public BinaryData DownloadDocument(MCode pImportbatch, MString pDocument)
        {
            // ask web tier
            return this.Connection.SendGet<BinaryData>("/database/code({database})/importbatch/code({importbatch})/document/code({document})/file", new string[] { "importbatch", "document" }, new IMessage[] { pImportbatch, pDocument }, new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Download a document of import batch into a file
        /// </summary>
        /// <param name="pImportbatch">Id of import batch</param>
        /// <param name="pDocument">Id of document in import batch</param>
        /// <param name="pDestinationFile">Name of the file to save, download directory directory is created if needed</param>
        public void DownloadDocumentToFile(MCode pImportbatch, MString pDocument, string pDestinationFile)
        {
            // check
            if (string.IsNullOrWhiteSpace(pDestinationFile))
                throw new ArgumentException("Destination file name is null or empty", "pDestinationFile");

            // download document
            using (BinaryData data = this.DownloadDocument(pImportbatch, pDocument))
            {
                // no content to save
                if (data == null)
                    return;

                // create dir if needed
                string dir = Path.GetDirectoryName(pDestinationFile);
                // GetDirectoryName gives an empty string for a bare name such as "run.log", which
                // means the current directory, and null for a root path, so creation is skipped in
                // both cases. CreateDirectory also builds any missing parent folders, so
                // "out\\2\\run.log" works from nothing. This step runs only after the download
                // call has returned, so a failed request leaves no new folder behind. The name
                // check above runs before any request is sent.
                if (!string.IsNullOrWhiteSpace(dir) && !Directory.Exists(dir))
                    Directory.CreateDirectory(dir);

                // save to file
                data.CopyToUnmanagedFile(pDestinationFile);
            }
        }

        /// <summary>
        /// Update the definition of a document of import batch
        /// </summary>
        /// <param name="pImportbatch">Id of import batch</param>
        /// <param name="pDocument">Id of document in import batch</param>
        /// <param name="pData">Definition of document in import batch</param>
        /// <returns>Information on document in import batch</returns>
        public MImportBatchDocumentInfo UpdateDocument(MCode pImportbatch, MString pDocument, MImportBatchDocumentUpdateData pData)
        {
            // ask web tier
            return this.Connection.SendPut<MImportBatchDocumentInfo>("/database/code({database})/importbatch/code({importbatch})/document/code({document})", new string[] { "importbatch", "document" }, new IMessage[] { pImportbatch, pDocument }, pData);
        }

        /// <summary>
        /// Delete a document of import batch
        /// </summary>
        /// <param name="pImportbatch">Id of import batch</param>
        /// <param name="pDocument">Id of document in import batch to delete</param>
        public void DeleteDocument(MCode pImportbatch, MString pDocument)
        {
            // ask web tier
            this.Connection.SendDelete<object>("/database/code({database})/importbatch/code({importbatch})/document/code({document})", new string[] { "importbatch", "document" }, new IMessage[] { pImportbatch, pDocument });
        }

        /// <summary>
        /// Download the log of import batch
        /// </summary>
        /// <param name="pImportbatch">Id of import batch</param>
        /// <param name="pLog">Id of log in import batch</param>
        /// <returns>Stream on the file content or null if no content</returns>
        public BinaryData DownloadLog(MCode pImportbatch, MString pLog)
        {
            // ask web tier
            return this.Connection.SendGet<BinaryData>("/database/code({database})/importbatch/code({importbatch})/log/code({log})", new string[] { "importbatch", "log" }, new IMessage[] { pImportbatch, pLog }, new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Download the log of import batch into a file
        /// </summary>
        /// <param name="pImportbatch">Id of import batch</param>
        /// <param name="pLog">Id of log in import batch</param>
        /// <param name="pDestinationFile">Name of the file to save, download directory directory is created if needed</param>
        public void DownloadLogToFile(MCode pImportbatch, MString pLog, string pDestinationFile)
        {
            // check
            if (string.IsNullOrWhiteSpace(pDestinationFile))
                throw new ArgumentException("Destination file name is null or empty", "pDestinationFile");

            // download log
            using (BinaryData data = this.DownloadLog(pImportbatch, pLog))
            {
                // no content to save
                if (data == null)
                    return;

                // create dir if needed
                string dir = Path.GetDirectoryName(pDestinationFile);
                // Same rule as for documents: an empty or null directory part means no folder is
                // created. Missing parent folders are built in one call. The folder is made only
                // once the log has been fetched, so a failed call creates nothing on disk.
                if (!string.IsNullOrWhiteSpace(dir) && !Directory.Exists(dir))
                    Directory.CreateDirectory(dir);

                // save to file
                data.CopyToUnmanagedFile(pDestinationFile);
            }
        }

        /// <summary>
        /// Delete a log of import batch
        /// </summary>
        /// <param name="pImportbatch">Id of import batch</param>
        /// <param name="pLog">Id of log in import batch to delete</param>
        public void DeleteLog(MCode pImportbatch, MString pLog)
        {
            // ask web tier
            this.Connection.SendDelete<object>("/database/code({database})/importbatch/code({importbatch})/log/code({log})", new string[] { "importbatch", "log" }, new IMessage[] { pImportbatch, pLog });
        }

        /// <summary>
        /// Update information item  of import batch and getted from the content
        /// </summary>
        /// <param name="pImportbatch">Id of import batch</param>
        /// <param name="pData">Values to update</param>
        public void UpdateBatch(MCode pImportbatch, MImportBatchUpdateData pData)
        {
            // ask web tier
            this.Connection.SendPost<object>("/database/code({database})/importbatch/code({importbatch})", new string[] { "importbatch" }, new IMessage[] { pImportbatch }, pData);
        }

        /// <summary>
        /// Commit creation of import batch. Import job is launched
        /// </summary>
        /// <param name="pImportbatch">Id of import batch to commit</param>
        public void CommitCreate(MCode pImportbatch)
        {
            // ask web tier
            this.Connection.SendPost<object>("/database/code({database})/importbatch/code({importbatch})/commit", new string[] { "importbatch" }, new IMessage[] { pImportbatch }, null);
        }

        /// <summary>
        /// Rollback creation of import batch. Import job is not launched
        /// </summary>
        /// <param name="pImportbatch">Id of import batch to rollback</param>
        public void RollbackCreate(MCode pImportbatch)
        {
            // ask web tier
            this.Connection.SendPost<object>("/database/code({database})/importbatch/code({importbatch})/rollback", new string[] { "importbatch" }, new IMessage[] { pImportbatch }, null);
        }

        /// <summary>
        /// Create a new similar batch and archive this one
        /// </summary>
        /// <param name="pImportbatch">Id of import to copy</param>
        /// <returns>Information on new batch</returns>
        public MImportBatchInfo Retry(MCode pImportbatch)
        {
            // ask web tier
            return this.Connection.SendPost<MImportBatchInfo>("/database/code({database})/importbatch/code({importbatch})/retry", new string[] { "importbatch" }, new IMessage[] { pImportbatch }, null);
        }

        /// <summary>
        /// Cancel a running batch and create a new similar one
        /// </summary>
        /// <param name="pImportbatch">Id of import to stop</param>
        /// <returns>Information on new batch</returns>
        public MImportBatchInfo Cancel(MCode pImportbatch)
        {
            // ask web tier
            return this.Connection.SendPost<MImportBatchInfo>("/database/code({database})/importbatch/code({importbatch})/cancel", new string[] { "importbatch" }, new IMessage[] { pImportbatch }, null);
        }

        /// <summary>
        /// Aborts the batch, cleans the documents associated and delete the batch
        /// </summary>
        /// <param name="pImportbatch">Id of import to remove and clean</param>
        public void Delete(MCode pImportbatch)
        {
            // ask web tier
            this.Connection.SendDelete<object>("/database/code({database})/importbatch/code({importbatch})", new string[] { "importbatch" }, new IMessage[] { pImportbatch });
        }

        #endregion
    }
}
