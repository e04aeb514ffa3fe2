/*
 * Wraps a remote API for import batches and the units, documents and pages nested under them as
 * thin calls on an injected IConnection. Each call builds a route template with named placeholders
 * and passes parallel arrays of placeholder names and MCode values to a SendGet, SendPost,
 * SendPutFile or SendDelete method. Every operation has a blocking form and an awaitable form that
 * send the same request. The file helpers add local work around one request: downloads check the
 * destination path, fetch the BinaryData, create any missing parent folder and copy the data out,
 * while uploads check that the source file exists before wrapping it. Nested routes need the code
 * of every parent, so a batch code must be in hand before its units, documents or pages can be
 * addressed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using LanvaLio.Connection;
using LanvaLio.Messages;
using TorroVan.Types;

namespace LanvaLio.Services.API
{
    /// <summary>
    /// Holds no state other than the connection. Each public method makes exactly one request, and
    /// the file helpers only add local file checks and copying before or after that request.
    /// </summary>
    internal sealed class StandardImportBatchService : IStandardImportBatchService
    {
        /// <summary>
        /// Stores the connection as given. A null is not rejected here, so it would only show up as
        /// a NullReferenceException on the first call that uses it.
        /// </summary>
        public StandardImportBatchService(IConnection pConnection)
        {
            Connection = pConnection;
        }

        /// <summary>
        /// Every request in this class goes out through this connection. No method here passes a
        /// value for the {database} placeholder that starts every route, so filling that segment is
        /// left to the connection.
        /// </summary>
        public IConnection Connection { get; }

        /// <summary>
        /// POSTs the creation data to the collection route and returns the MCode read from the
        /// reply. The two empty arrays mean no placeholder other than {database} gets a value. The
        /// returned MCode is the same type the batch-level methods below take as pBatch or
        /// pStandardimportbatch.
        /// </summary>
        public MCode StartCreateBatch(MSIBatchCreateData pBatch)
        {
            return Connection.SendPost<MCode>("/database/code({database})/standardimportbatch", new string[0], new IMessage[0], pBatch);
        }

        /// <summary>
        /// Sends the same request as StartCreateBatch but hands back the connection's task
        /// unawaited, so the caller decides when the result or any failure is observed.
        /// </summary>
        public Task<MCode> StartCreateBatchAsync(MSIBatchCreateData pBatch)
        {
            return Connection.SendPostAsync<MCode>("/database/code({database})/standardimportbatch", new string[0], new IMessage[0], pBatch);
        }

        /// <summary>
        /// GETs the same collection route that StartCreateBatch posts to. The second pair of arrays
        /// carries "format" set to "count" and "criteria" set to pCriteria, and names and values
        /// pair by position. Because "count" is what sets this call apart from the listing call
        /// below, the reply is read as a single MInteger.
        /// </summary>
        public MInteger CountBatch(MSIBatchSearchCriteria pCriteria)
        {
            return Connection.SendGet<MInteger>("/database/code({database})/standardimportbatch", new string[0], new IMessage[0], new[] { "format", "criteria" }, new IMessage[] { new MCode("count"), pCriteria });
        }

        /// <summary>
        /// Sends the same request as CountBatch without blocking.
        /// </summary>
        public Task<MInteger> CountBatchAsync(MSIBatchSearchCriteria pCriteria)
        {
            return Connection.SendGetAsync<MInteger>("/database/code({database})/standardimportbatch", new string[0], new IMessage[0], new[] { "format", "criteria" }, new IMessage[] { new MCode("count"), pCriteria });
        }

        /// <summary>
        /// Sends the same route and criteria as CountBatch, changing only the format value to
        /// "shortinfo". That is why the reply is read as a list of short records instead of a
        /// number.
        /// </summary>
        public IList<MSIBatchShortInfo> SearchBatchShortInfo(MSIBatchSearchCriteria pCriteria)
        {
            return Connection.SendGet<IList<MSIBatchShortInfo>>("/database/code({database})/standardimportbatch", new string[0], new IMessage[0], new[] { "format", "criteria" }, new IMessage[] { new MCode("shortinfo"), pCriteria });
        }

        /// <summary>
        /// Sends the same request as SearchBatchShortInfo without blocking.
        /// </summary>
        public Task<IList<MSIBatchShortInfo>> SearchBatchShortInfoAsync(MSIBatchSearchCriteria pCriteria)
        {
            return Connection.SendGetAsync<IList<MSIBatchShortInfo>>("/database/code({database})/standardimportbatch", new string[0], new IMessage[0], new[] { "format", "criteria" }, new IMessage[] { new MCode("shortinfo"), pCriteria });
        }

        /// <summary>
        /// Addresses one batch through a {batch} placeholder bound to pBatch under the name
        /// "batch". The lifecycle routes further down name the same segment "standardimportbatch",
        /// so each names array must match the spelling in its own template.
        /// </summary>
        public MSIBatchShortInfo LoadBatchShortInfo(MCode pBatch)
        {
            return Connection.SendGet<MSIBatchShortInfo>("/database/code({database})/standardimportbatch/code({batch})", new[] { "batch" }, new IMessage[] { pBatch }, new[] { "format" }, new IMessage[] { new MCode("shortinfo") });
        }

        /// <summary>
        /// Sends the same request as LoadBatchShortInfo without blocking.
        /// </summary>
        public Task<MSIBatchShortInfo> LoadBatchShortInfoAsync(MCode pBatch)
        {
            return Connection.SendGetAsync<MSIBatchShortInfo>("/database/code({database})/standardimportbatch/code({batch})", new[] { "batch" }, new IMessage[] { pBatch }, new[] { "format" }, new IMessage[] { new MCode("shortinfo") });
        }

        /// <summary>
        /// Uses the same route as LoadBatchShortInfo. Only the format value differs ("info" instead
        /// of "shortinfo"), and the reply is read as the fuller MSIBatchInfo type.
        /// </summary>
        public MSIBatchInfo LoadBatchInfo(MCode pBatch)
        {
            return Connection.SendGet<MSIBatchInfo>("/database/code({database})/standardimportbatch/code({batch})", new[] { "batch" }, new IMessage[] { pBatch }, new[] { "format" }, new IMessage[] { new MCode("info") });
        }

        /// <summary>
        /// Sends the same request as LoadBatchInfo without blocking.
        /// </summary>
        public Task<MSIBatchInfo> LoadBatchInfoAsync(MCode pBatch)
        {
            return Connection.SendGetAsync<MSIBatchInfo>("/database/code({database})/standardimportbatch/code({batch})", new[] { "batch" }, new IMessage[] { pBatch }, new[] { "format" }, new IMessage[] { new MCode("info") });
        }

        /// <summary>
        /// Reaches a document by its own code directly under the batch root, with no batch or unit
        /// code in the route, unlike DownloadDocument further down, which needs all three. No query
        /// values are sent. The returned BinaryData is disposable and belongs to the caller, as the
        /// ToFile helpers show by wrapping it in using.
        /// </summary>
        public BinaryData DownloadDocumentDirectly(MCode pDocument)
        {
            return Connection.SendGet<BinaryData>("/database/code({database})/standardimportbatch/document/code({document})/file", new[] { "document" }, new IMessage[] { pDocument }, new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Checks the path before any request is made, so a null, empty or whitespace destination
        /// throws ArgumentException without touching the network.
        /// </summary>
        public void DownloadDocumentDirectlyToFile(MCode pDocument, string pDestinationFile)
        {
            if (String.IsNullOrWhiteSpace(pDestinationFile))
            {
                throw new ArgumentException("Destination file name is null or empty", nameof(pDestinationFile));
            }

            // The using declaration disposes the downloaded data when the method exits, after the
            // copy, whether the copy succeeds or throws. Because the download comes before any
            // folder is created, a failed request leaves no new directory behind.
            using var bd = DownloadDocumentDirectly(pDocument);
            // GetDirectoryName gives the parent part of the path. For "out\x.pdf" that is "out",
            // which is created if missing. For a bare "x.pdf" it is empty, so nothing is created
            // and the file is written relative to the current directory. For a root path it is
            // null, which is also skipped.
            var destination = Path.GetDirectoryName(pDestinationFile);
            if (!String.IsNullOrWhiteSpace(destination) && !Directory.Exists(destination))
            {
                // CreateDirectory builds every missing level at once, so "a\b\c\x.pdf" with
                // nothing existing creates a, a\b and a\b\c in one call.
                Directory.CreateDirectory(destination);
            }
            // The copy runs last, once the parent folder is known to exist or was not needed.
            bd.CopyToUnmanagedFile(pDestinationFile);
        }

        /// <summary>
        /// Sends the same request as DownloadDocumentDirectly without blocking.
        /// </summary>
        public Task<BinaryData> DownloadDocumentDirectlyAsync(MCode pDocument)
        {
            return Connection.SendGetAsync<BinaryData>("/database/code({database})/standardimportbatch/document/code({document})/file", new[] { "document" }, new IMessage[] { pDocument }, new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Because this is an async method, an invalid path throws before the first await but
        /// reaches the caller through the returned task rather than at the call itself.
        /// </summary>
        public async Task DownloadDocumentDirectlyToFileAsync(MCode pDocument, string pDestinationFile)
        {
            if (String.IsNullOrWhiteSpace(pDestinationFile))
            {
                throw new ArgumentException("Destination file name is null or empty", nameof(pDestinationFile));
            }

            // Awaiting here means the data is fully received before the folder check. The folder
            // creation and the copy after it are not awaited, so they run synchronously on the
            // continuation.
            using var bd = await DownloadDocumentDirectlyAsync(pDocument);
            var destination = Path.GetDirectoryName(pDestinationFile);
            if (!String.IsNullOrWhiteSpace(destination) && !Directory.Exists(destination))
            {
                Directory.CreateDirectory(destination);
            }
            bd.CopyToUnmanagedFile(pDestinationFile);
        }

        /// <summary>
        /// Fetches a named result file for a document that is again addressed by its code alone.
        /// pName travels in the second array pair under "name", so different names on the same
        /// document ask for different result files.
        /// </summary>
        public BinaryData DownloadDocumentResult(MCode pDocument, MString pName)
        {
            return Connection.SendGet<BinaryData>("/database/code({database})/standardimportbatch/document/code({document})/resultfile", new[] { "document" }, new IMessage[] { pDocument }, new[] { "name" }, new IMessage[] { pName });
        }

        /// <summary>
        /// Passes pName through unchanged to DownloadDocumentResult and otherwise follows the same
        /// order as the other ToFile helpers: validate, download, create the folder, copy.
        /// </summary>
        public void DownloadDocumentResultToFile(MCode pDocument, MString pName, string pDestinationFile)
        {
            if (String.IsNullOrWhiteSpace(pDestinationFile))
            {
                throw new ArgumentException("Destination file name is null or empty", nameof(pDestinationFile));
            }

            using var bd = DownloadDocumentResult(pDocument, pName);
            var destination = Path.GetDirectoryName(pDestinationFile);
            if (!String.IsNullOrWhiteSpace(destination) && !Directory.Exists(destination))
            {
                Directory.CreateDirectory(destination);
            }
            bd.CopyToUnmanagedFile(pDestinationFile);
        }

        /// <summary>
        /// Sends the same request as DownloadDocumentResult without blocking.
        /// </summary>
        public Task<BinaryData> DownloadDocumentResultAsync(MCode pDocument, MString pName)
        {
            return Connection.SendGetAsync<BinaryData>("/database/code({database})/standardimportbatch/document/code({document})/resultfile", new[] { "document" }, new IMessage[] { pDocument }, new[] { "name" }, new IMessage[] { pName });
        }

        /// <summary>
        /// Like the other async ToFile helpers, argument errors arrive through the returned task,
        /// and the data is disposed only after the copy finishes.
        /// </summary>
        public async Task DownloadDocumentResultToFileAsync(MCode pDocument, MString pName, string pDestinationFile)
        {
            if (String.IsNullOrWhiteSpace(pDestinationFile))
            {
                throw new ArgumentException("Destination file name is null or empty", nameof(pDestinationFile));
            }

            using var bd = await DownloadDocumentResultAsync(pDocument, pName);
            var destination = Path.GetDirectoryName(pDestinationFile);
            if (!String.IsNullOrWhiteSpace(destination) && !Directory.Exists(destination))
            {
                Directory.CreateDirectory(destination);
            }
            bd.CopyToUnmanagedFile(pDestinationFile);
        }

        /// <summary>
        /// Page downloads in a given format are reached by page code alone under a page segment.
        /// This method and the three that follow differ only in the final route part (tiffile,
        /// pdffile, jpgfile, pngfile) and the method name.
        /// </summary>
        public BinaryData DownloadPageAsBitonalTiff(MCode pPage)
        {
            return Connection.SendGet<BinaryData>("/database/code({database})/standardimportbatch/page/code({page})/tiffile", new[] { "page" }, new IMessage[] { pPage }, new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Runs the shared validate, download, create-folder, copy sequence over
        /// DownloadPageAsBitonalTiff.
        /// </summary>
        public void DownloadPageAsBitonalTiffToFile(MCode pPage, string pDestinationFile)
        {
            if (String.IsNullOrWhiteSpace(pDestinationFile))
            {
                throw new ArgumentException("Destination file name is null or empty", nameof(pDestinationFile));
            }

            using var bd = DownloadPageAsBitonalTiff(pPage);
            var destination = Path.GetDirectoryName(pDestinationFile);
            if (!String.IsNullOrWhiteSpace(destination) && !Directory.Exists(destination))
            {
                Directory.CreateDirectory(destination);
            }
            bd.CopyToUnmanagedFile(pDestinationFile);
        }

        /// <summary>
        /// Sends the same request as DownloadPageAsBitonalTiff without blocking.
        /// </summary>
        public Task<BinaryData> DownloadPageAsBitonalTiffAsync(MCode pPage)
        {
            return Connection.SendGetAsync<BinaryData>("/database/code({database})/standardimportbatch/page/code({page})/tiffile", new[] { "page" }, new IMessage[] { pPage }, new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Awaits the download so that the using disposes the data only after the file has been
        /// written.
        /// </summary>
        public async Task DownloadPageAsBitonalTiffToFileAsync(MCode pPage, string pDestinationFile)
        {
            if (String.IsNullOrWhiteSpace(pDestinationFile))
            {
                throw new ArgumentException("Destination file name is null or empty", nameof(pDestinationFile));
            }

            using var bd = await DownloadPageAsBitonalTiffAsync(pPage);
            var destination = Path.GetDirectoryName(pDestinationFile);
            if (!String.IsNullOrWhiteSpace(destination) && !Directory.Exists(destination))
            {
                Directory.CreateDirectory(destination);
            }
            bd.CopyToUnmanagedFile(pDestinationFile);
        }

        /// <summary>
        /// Carries no query values, so the page code and the pdffile suffix alone decide what comes
        /// back.
        /// </summary>
        public BinaryData DownloadPageAsPdf(MCode pPage)
        {
            return Connection.SendGet<BinaryData>("/database/code({database})/standardimportbatch/page/code({page})/pdffile", new[] { "page" }, new IMessage[] { pPage }, new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Uses the same helper pattern with DownloadPageAsPdf as its source. The extension in
        /// pDestinationFile is not checked against the format.
        /// </summary>
        public void DownloadPageAsPdfToFile(MCode pPage, string pDestinationFile)
        {
            if (String.IsNullOrWhiteSpace(pDestinationFile))
            {
                throw new ArgumentException("Destination file name is null or empty", nameof(pDestinationFile));
            }

            using var bd = DownloadPageAsPdf(pPage);
            var destination = Path.GetDirectoryName(pDestinationFile);
            if (!String.IsNullOrWhiteSpace(destination) && !Directory.Exists(destination))
            {
                Directory.CreateDirectory(destination);
            }
            bd.CopyToUnmanagedFile(pDestinationFile);
        }

        /// <summary>
        /// Sends the same request as DownloadPageAsPdf without blocking.
        /// </summary>
        public Task<BinaryData> DownloadPageAsPdfAsync(MCode pPage)
        {
            return Connection.SendGetAsync<BinaryData>("/database/code({database})/standardimportbatch/page/code({page})/pdffile", new[] { "page" }, new IMessage[] { pPage }, new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Argument errors surface through the returned task because the check runs inside this
        /// async method.
        /// </summary>
        public async Task DownloadPageAsPdfToFileAsync(MCode pPage, string pDestinationFile)
        {
            if (String.IsNullOrWhiteSpace(pDestinationFile))
            {
                throw new ArgumentException("Destination file name is null or empty", nameof(pDestinationFile));
            }

            using var bd = await DownloadPageAsPdfAsync(pPage);
            var destination = Path.GetDirectoryName(pDestinationFile);
            if (!String.IsNullOrWhiteSpace(destination) && !Directory.Exists(destination))
            {
                Directory.CreateDirectory(destination);
            }
            bd.CopyToUnmanagedFile(pDestinationFile);
        }

        /// <summary>
        /// Differs from the PDF form only in the jpgfile route suffix.
        /// </summary>
        public BinaryData DownloadPageAsJpeg(MCode pPage)
        {
            return Connection.SendGet<BinaryData>("/database/code({database})/standardimportbatch/page/code({page})/jpgfile", new[] { "page" }, new IMessage[] { pPage }, new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Creates the parent folder only when the path has one, so a bare file name writes into
        /// the current directory.
        /// </summary>
        public void DownloadPageAsJpegToFile(MCode pPage, string pDestinationFile)
        {
            if (String.IsNullOrWhiteSpace(pDestinationFile))
            {
                throw new ArgumentException("Destination file name is null or empty", nameof(pDestinationFile));
            }

            using var bd = DownloadPageAsJpeg(pPage);
            var destination = Path.GetDirectoryName(pDestinationFile);
            if (!String.IsNullOrWhiteSpace(destination) && !Directory.Exists(destination))
            {
                Directory.CreateDirectory(destination);
            }
            bd.CopyToUnmanagedFile(pDestinationFile);
        }

        /// <summary>
        /// Sends the same request as DownloadPageAsJpeg without blocking.
        /// </summary>
        public Task<BinaryData> DownloadPageAsJpegAsync(MCode pPage)
        {
            return Connection.SendGetAsync<BinaryData>("/database/code({database})/standardimportbatch/page/code({page})/jpgfile", new[] { "page" }, new IMessage[] { pPage }, new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Awaits the download, then creates the folder and copies synchronously, as the blocking
        /// form does.
        /// </summary>
        public async Task DownloadPageAsJpegToFileAsync(MCode pPage, string pDestinationFile)
        {
            if (String.IsNullOrWhiteSpace(pDestinationFile))
            {
                throw new ArgumentException("Destination file name is null or empty", nameof(pDestinationFile));
            }

            using var bd = await DownloadPageAsJpegAsync(pPage);
            var destination = Path.GetDirectoryName(pDestinationFile);
            if (!String.IsNullOrWhiteSpace(destination) && !Directory.Exists(destination))
            {
                Directory.CreateDirectory(destination);
            }
            bd.CopyToUnmanagedFile(pDestinationFile);
        }

        /// <summary>
        /// Differs from the other page-format methods only in the pngfile route suffix.
        /// </summary>
        public BinaryData DownloadPageAsPng(MCode pPage)
        {
            return Connection.SendGet<BinaryData>("/database/code({database})/standardimportbatch/page/code({page})/pngfile", new[] { "page" }, new IMessage[] { pPage }, new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Validates the path, then downloads and writes the data through CopyToUnmanagedFile,
        /// disposing it afterwards.
        /// </summary>
        public void DownloadPageAsPngToFile(MCode pPage, string pDestinationFile)
        {
            if (String.IsNullOrWhiteSpace(pDestinationFile))
            {
                throw new ArgumentException("Destination file name is null or empty", nameof(pDestinationFile));
            }

            using var bd = DownloadPageAsPng(pPage);
            var destination = Path.GetDirectoryName(pDestinationFile);
            if (!String.IsNullOrWhiteSpace(destination) && !Directory.Exists(destination))
            {
                Directory.CreateDirectory(destination);
            }
            bd.CopyToUnmanagedFile(pDestinationFile);
        }

        /// <summary>
        /// Sends the same request as DownloadPageAsPng without blocking.
        /// </summary>
        public Task<BinaryData> DownloadPageAsPngAsync(MCode pPage)
        {
            return Connection.SendGetAsync<BinaryData>("/database/code({database})/standardimportbatch/page/code({page})/pngfile", new[] { "page" }, new IMessage[] { pPage }, new string[0], new IMessage[0]);
        }

        /// <summary>
        /// The await keeps the downloaded data alive until the copy to the file is done.
        /// </summary>
        public async Task DownloadPageAsPngToFileAsync(MCode pPage, string pDestinationFile)
        {
            if (String.IsNullOrWhiteSpace(pDestinationFile))
            {
                throw new ArgumentException("Destination file name is null or empty", nameof(pDestinationFile));
            }

            using var bd = await DownloadPageAsPngAsync(pPage);
            var destination = Path.GetDirectoryName(pDestinationFile);
            if (!String.IsNullOrWhiteSpace(destination) && !Directory.Exists(destination))
            {
                Directory.CreateDirectory(destination);
            }
            bd.CopyToUnmanagedFile(pDestinationFile);
        }

        /// <summary>
        /// Changes an existing batch with a POST to its item route rather than a PUT. The reply is
        /// typed as object and discarded, so nothing from it reaches the caller.
        /// </summary>
        public void UpdateBatch(MCode pStandardimportbatch, MSIBatchUpdateData pData)
        {
            Connection.SendPost<object>("/database/code({database})/standardimportbatch/code({standardimportbatch})", new[] { "standardimportbatch" }, new IMessage[] { pStandardimportbatch }, pData);
        }

        /// <summary>
        /// Returns the Task&lt;object&gt; as a plain Task, so the reply value is hidden from
        /// awaiting callers.
        /// </summary>
        public Task UpdateBatchAsync(MCode pStandardimportbatch, MSIBatchUpdateData pData)
        {
            return Connection.SendPostAsync<object>("/database/code({database})/standardimportbatch/code({standardimportbatch})", new[] { "standardimportbatch" }, new IMessage[] { pStandardimportbatch }, pData);
        }

        /// <summary>
        /// Commit, rollback, retry and cancel all POST a null body to the batch route plus an
        /// action suffix. Only the suffix differs, so the route alone selects the action.
        /// </summary>
        public void CommitBatch(MCode pStandardimportbatch)
        {
            Connection.SendPost<object>("/database/code({database})/standardimportbatch/code({standardimportbatch})/commit", new[] { "standardimportbatch" }, new IMessage[] { pStandardimportbatch }, null);
        }

        /// <summary>
        /// Sends the same request as CommitBatch without blocking.
        /// </summary>
        public Task CommitBatchAsync(MCode pStandardimportbatch)
        {
            return Connection.SendPostAsync<object>("/database/code({database})/standardimportbatch/code({standardimportbatch})/commit", new[] { "standardimportbatch" }, new IMessage[] { pStandardimportbatch }, null);
        }

        /// <summary>
        /// Uses the rollback suffix. Body and reply handling are the same as CommitBatch.
        /// </summary>
        public void RollbackBatch(MCode pStandardimportbatch)
        {
            Connection.SendPost<object>("/database/code({database})/standardimportbatch/code({standardimportbatch})/rollback", new[] { "standardimportbatch" }, new IMessage[] { pStandardimportbatch }, null);
        }

        /// <summary>
        /// Sends the same request as RollbackBatch without blocking.
        /// </summary>
        public Task RollbackBatchAsync(MCode pStandardimportbatch)
        {
            return Connection.SendPostAsync<object>("/database/code({database})/standardimportbatch/code({standardimportbatch})/rollback", new[] { "standardimportbatch" }, new IMessage[] { pStandardimportbatch }, null);
        }

        /// <summary>
        /// Uses the retry suffix with a null body, and the reply is discarded.
        /// </summary>
        public void RetryBatch(MCode pStandardimportbatch)
        {
            Connection.SendPost<object>("/database/code({database})/standardimportbatch/code({standardimportbatch})/retry", new[] { "standardimportbatch" }, new IMessage[] { pStandardimportbatch }, null);
        }

        /// <summary>
        /// Sends the same request as RetryBatch without blocking.
        /// </summary>
        public Task RetryBatchAsync(MCode pStandardimportbatch)
        {
            return Connection.SendPostAsync<object>("/database/code({database})/standardimportbatch/code({standardimportbatch})/retry", new[] { "standardimportbatch" }, new IMessage[] { pStandardimportbatch }, null);
        }

        /// <summary>
        /// Uses the cancel suffix with a null body, and the reply is discarded.
        /// </summary>
        public void CancelBatch(MCode pStandardimportbatch)
        {
            Connection.SendPost<object>("/database/code({database})/standardimportbatch/code({standardimportbatch})/cancel", new[] { "standardimportbatch" }, new IMessage[] { pStandardimportbatch }, null);
        }

        /// <summary>
        /// Sends the same request as CancelBatch without blocking.
        /// </summary>
        public Task CancelBatchAsync(MCode pStandardimportbatch)
        {
            return Connection.SendPostAsync<object>("/database/code({database})/standardimportbatch/code({standardimportbatch})/cancel", new[] { "standardimportbatch" }, new IMessage[] { pStandardimportbatch }, null);
        }

        /// <summary>
        /// Sends the delete verb to the same item route that UpdateBatch posts to, with no body and
        /// no query values.
        /// </summary>
        public void DeleteBatch(MCode pStandardimportbatch)
        {
            Connection.SendDelete<object>("/database/code({database})/standardimportbatch/code({standardimportbatch})", new[] { "standardimportbatch" }, new IMessage[] { pStandardimportbatch });
        }

        /// <summary>
        /// Sends the same request as DeleteBatch without blocking.
        /// </summary>
        public Task DeleteBatchAsync(MCode pStandardimportbatch)
        {
            return Connection.SendDeleteAsync<object>("/database/code({database})/standardimportbatch/code({standardimportbatch})", new[] { "standardimportbatch" }, new IMessage[] { pStandardimportbatch });
        }

        /// <summary>
        /// Units sit below a batch, so the batch code fills {standardimportbatch} and the creation
        /// data is the POST body. The returned MCode is the same type the unit-level calls take as
        /// pUnit.
        /// </summary>
        public MCode AddUnit(MCode pStandardimportbatch, MSIUnitCreateData pUnit)
        {
            return Connection.SendPost<MCode>("/database/code({database})/standardimportbatch/code({standardimportbatch})/unit", new[] { "standardimportbatch" }, new IMessage[] { pStandardimportbatch }, pUnit);
        }

        /// <summary>
        /// Sends the same request as AddUnit without blocking.
        /// </summary>
        public Task<MCode> AddUnitAsync(MCode pStandardimportbatch, MSIUnitCreateData pUnit)
        {
            return Connection.SendPostAsync<MCode>("/database/code({database})/standardimportbatch/code({standardimportbatch})/unit", new[] { "standardimportbatch" }, new IMessage[] { pStandardimportbatch }, pUnit);
        }

        /// <summary>
        /// Names and values pair by position. "standardimportbatch" takes pStandardimportbatch and
        /// "unit" takes pUnit, so passing the two codes the other way round would address a
        /// different unit or none.
        /// </summary>
        public MSIUnitShortInfo LoadUnitShortInfo(MCode pStandardimportbatch, MCode pUnit)
        {
            return Connection.SendGet<MSIUnitShortInfo>("/database/code({database})/standardimportbatch/code({standardimportbatch})/unit/code({unit})", new[] { "standardimportbatch", "unit" }, new IMessage[] { pStandardimportbatch, pUnit }, new[] { "format" }, new IMessage[] { new MCode("shortinfo") });
        }

        /// <summary>
        /// Sends the same request as LoadUnitShortInfo without blocking.
        /// </summary>
        public Task<MSIUnitShortInfo> LoadUnitShortInfoAsync(MCode pStandardimportbatch, MCode pUnit)
        {
            return Connection.SendGetAsync<MSIUnitShortInfo>("/database/code({database})/standardimportbatch/code({standardimportbatch})/unit/code({unit})", new[] { "standardimportbatch", "unit" }, new IMessage[] { pStandardimportbatch, pUnit }, new[] { "format" }, new IMessage[] { new MCode("shortinfo") });
        }

        /// <summary>
        /// Uses the same route as LoadUnitShortInfo, with format "info" choosing the fuller
        /// MSIUnitInfo reply.
        /// </summary>
        public MSIUnitInfo LoadUnitInfo(MCode pStandardimportbatch, MCode pUnit)
        {
            return Connection.SendGet<MSIUnitInfo>("/database/code({database})/standardimportbatch/code({standardimportbatch})/unit/code({unit})", new[] { "standardimportbatch", "unit" }, new IMessage[] { pStandardimportbatch, pUnit }, new[] { "format" }, new IMessage[] { new MCode("info") });
        }

        /// <summary>
        /// Sends the same request as LoadUnitInfo without blocking.
        /// </summary>
        public Task<MSIUnitInfo> LoadUnitInfoAsync(MCode pStandardimportbatch, MCode pUnit)
        {
            return Connection.SendGetAsync<MSIUnitInfo>("/database/code({database})/standardimportbatch/code({standardimportbatch})/unit/code({unit})", new[] { "standardimportbatch", "unit" }, new IMessage[] { pStandardimportbatch, pUnit }, new[] { "format" }, new IMessage[] { new MCode("info") });
        }

        /// <summary>
        /// Posts update data to the unit's item route, and as with UpdateBatch the reply is
        /// discarded.
        /// </summary>
        public void UpdateUnit(MCode pStandardimportbatch, MCode pUnit, MSIUnitUpdateData pData)
        {
            Connection.SendPost<object>("/database/code({database})/standardimportbatch/code({standardimportbatch})/unit/code({unit})", new[] { "standardimportbatch", "unit" }, new IMessage[] { pStandardimportbatch, pUnit }, pData);
        }

        /// <summary>
        /// Sends the same request as UpdateUnit without blocking.
        /// </summary>
        public Task UpdateUnitAsync(MCode pStandardimportbatch, MCode pUnit, MSIUnitUpdateData pData)
        {
            return Connection.SendPostAsync<object>("/database/code({database})/standardimportbatch/code({standardimportbatch})/unit/code({unit})", new[] { "standardimportbatch", "unit" }, new IMessage[] { pStandardimportbatch, pUnit }, pData);
        }

        /// <summary>
        /// Sends the delete verb to the unit's item route, which still needs the parent batch code.
        /// </summary>
        public void DeleteUnit(MCode pStandardimportbatch, MCode pUnit)
        {
            Connection.SendDelete<object>("/database/code({database})/standardimportbatch/code({standardimportbatch})/unit/code({unit})", new[] { "standardimportbatch", "unit" }, new IMessage[] { pStandardimportbatch, pUnit });
        }

        /// <summary>
        /// Sends the same request as DeleteUnit without blocking.
        /// </summary>
        public Task DeleteUnitAsync(MCode pStandardimportbatch, MCode pUnit)
        {
            return Connection.SendDeleteAsync<object>("/database/code({database})/standardimportbatch/code({standardimportbatch})/unit/code({unit})", new[] { "standardimportbatch", "unit" }, new IMessage[] { pStandardimportbatch, pUnit });
        }

        /// <summary>
        /// Documents sit below a unit, so both parent codes are bound in batch, unit order before
        /// the creation data is posted.
        /// </summary>
        public MCode AddDocument(MCode pStandardimportbatch, MCode pUnit, MSIDocumentCreateData pDocument)
        {
            return Connection.SendPost<MCode>("/database/code({database})/standardimportbatch/code({standardimportbatch})/unit/code({unit})/document", new[] { "standardimportbatch", "unit" }, new IMessage[] { pStandardimportbatch, pUnit }, pDocument);
        }

        /// <summary>
        /// Sends the same request as AddDocument without blocking.
        /// </summary>
        public Task<MCode> AddDocumentAsync(MCode pStandardimportbatch, MCode pUnit, MSIDocumentCreateData pDocument)
        {
            return Connection.SendPostAsync<MCode>("/database/code({database})/standardimportbatch/code({standardimportbatch})/unit/code({unit})/document", new[] { "standardimportbatch", "unit" }, new IMessage[] { pStandardimportbatch, pUnit }, pDocument);
        }

        /// <summary>
        /// Three placeholders are bound in order (batch, unit, document), and format "shortinfo"
        /// picks the short reply.
        /// </summary>
        public MSIDocumentShortInfo LoadDocumentShortInfo(MCode pStandardimportbatch, MCode pUnit, MCode pDocument)
        {
            return Connection.SendGet<MSIDocumentShortInfo>("/database/code({database})/standardimportbatch/code({standardimportbatch})/unit/code({unit})/document/code({document})", new[] { "standardimportbatch", "unit", "document" }, new IMessage[] { pStandardimportbatch, pUnit, pDocument }, new[] { "format" }, new IMessage[] { new MCode("shortinfo") });
        }

        /// <summary>
        /// Sends the same request as LoadDocumentShortInfo without blocking.
        /// </summary>
        public Task<MSIDocumentShortInfo> LoadDocumentShortInfoAsync(MCode pStandardimportbatch, MCode pUnit, MCode pDocument)
        {
            return Connection.SendGetAsync<MSIDocumentShortInfo>("/database/code({database})/standardimportbatch/code({standardimportbatch})/unit/code({unit})/document/code({document})", new[] { "standardimportbatch", "unit", "document" }, new IMessage[] { pStandardimportbatch, pUnit, pDocument }, new[] { "format" }, new IMessage[] { new MCode("shortinfo") });
        }

        /// <summary>
        /// Uses the same route as LoadDocumentShortInfo, with format "info" for the fuller
        /// MSIDocumentInfo reply.
        /// </summary>
        public MSIDocumentInfo LoadDocumentInfo(MCode pStandardimportbatch, MCode pUnit, MCode pDocument)
        {
            return Connection.SendGet<MSIDocumentInfo>("/database/code({database})/standardimportbatch/code({standardimportbatch})/unit/code({unit})/document/code({document})", new[] { "standardimportbatch", "unit", "document" }, new IMessage[] { pStandardimportbatch, pUnit, pDocument }, new[] { "format" }, new IMessage[] { new MCode("info") });
        }

        /// <summary>
        /// Sends the same request as LoadDocumentInfo without blocking.
        /// </summary>
        public Task<MSIDocumentInfo> LoadDocumentInfoAsync(MCode pStandardimportbatch, MCode pUnit, MCode pDocument)
        {
            return Connection.SendGetAsync<MSIDocumentInfo>("/database/code({database})/standardimportbatch/code({standardimportbatch})/unit/code({unit})/document/code({document})", new[] { "standardimportbatch", "unit", "document" }, new IMessage[] { pStandardimportbatch, pUnit, pDocument }, new[] { "format" }, new IMessage[] { new MCode("info") });
        }

        /// <summary>
        /// PUTs the document content to the nested file route that DownloadDocument reads from. The
        /// passed BinaryData is not disposed here, so the caller keeps ownership of it.
        /// </summary>
        public void UploadDocument(MCode pStandardimportbatch, MCode pUnit, MCode pDocument, BinaryData pDataToUpload)
        {
            Connection.SendPutFile<object>("/database/code({database})/standardimportbatch/code({standardimportbatch})/unit/code({unit})/document/code({document})/file", new[] { "standardimportbatch", "unit", "document" }, new IMessage[] { pStandardimportbatch, pUnit, pDocument }, pDataToUpload);
        }

        /// <summary>
        /// Both checks run before any data object is built. A blank name throws ArgumentException
        /// and a missing file throws FileNotFoundException carrying the path, in either case
        /// without a request.
        /// </summary>
        public void UploadDocumentFromFile(MCode pStandardimportbatch, MCode pUnit, MCode pDocument, string pFileToUpload)
        {
            if (String.IsNullOrWhiteSpace(pFileToUpload))
            {
                throw new ArgumentException("File name to upload is null or empty", nameof(pFileToUpload));
            }
            if (!File.Exists(pFileToUpload))
            {
                throw new FileNotFoundException("File to upload not found", pFileToUpload);
            }
            // Each upload helper passes false as the second constructor argument. The using
            // disposes the wrapper once UploadDocument returns or throws.
            using var bd = new BinaryData(pFileToUpload, false);
            UploadDocument(pStandardimportbatch, pUnit, pDocument, bd);
        }

        /// <summary>
        /// Sends the same request as UploadDocument without blocking and likewise leaves the
        /// BinaryData to the caller.
        /// </summary>
        public Task UploadDocumentAsync(MCode pStandardimportbatch, MCode pUnit, MCode pDocument, BinaryData pDataToUpload)
        {
            return Connection.SendPutFileAsync<object>("/database/code({database})/standardimportbatch/code({standardimportbatch})/unit/code({unit})/document/code({document})/file", new[] { "standardimportbatch", "unit", "document" }, new IMessage[] { pStandardimportbatch, pUnit, pDocument }, pDataToUpload);
        }

        /// <summary>
        /// Runs the same checks as the blocking form, but because this is an async method their
        /// exceptions arrive through the returned task.
        /// </summary>
        public async Task UploadDocumentFromFileAsync(MCode pStandardimportbatch, MCode pUnit, MCode pDocument, string pFileToUpload)
        {
            if (String.IsNullOrWhiteSpace(pFileToUpload))
            {
                throw new ArgumentException("File name to upload is null or empty", nameof(pFileToUpload));
            }
            if (!File.Exists(pFileToUpload))
            {
                throw new FileNotFoundException("File to upload not found", pFileToUpload);
            }
            using var bd = new BinaryData(pFileToUpload, false);
            // The await keeps bd undisposed until the upload finishes. Returning the task without
            // awaiting would let the using dispose the data while the upload might still be
            // reading it.
            await UploadDocumentAsync(pStandardimportbatch, pUnit, pDocument, bd);
        }

        /// <summary>
        /// Reads the stored document file through the full nested route. This needs batch, unit and
        /// document codes, whereas DownloadDocumentDirectly needs only the document code.
        /// </summary>
        public BinaryData DownloadDocument(MCode pStandardimportbatch, MCode pUnit, MCode pDocument)
        {
            return Connection.SendGet<BinaryData>("/database/code({database})/standardimportbatch/code({standardimportbatch})/unit/code({unit})/document/code({document})/file", new[] { "standardimportbatch", "unit", "document" }, new IMessage[] { pStandardimportbatch, pUnit, pDocument }, new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Follows the shared helper order: reject a blank destination, download, create any
        /// missing parent folder, copy, then dispose.
        /// </summary>
        public void DownloadDocumentToFile(MCode pStandardimportbatch, MCode pUnit, MCode pDocument, string pDestinationFile)
        {
            if (String.IsNullOrWhiteSpace(pDestinationFile))
            {
                throw new ArgumentException("Destination file name is null or empty", nameof(pDestinationFile));
            }

            using var bd = DownloadDocument(pStandardimportbatch, pUnit, pDocument);
            var destination = Path.GetDirectoryName(pDestinationFile);
            if (!String.IsNullOrWhiteSpace(destination) && !Directory.Exists(destination))
            {
                Directory.CreateDirectory(destination);
            }
            bd.CopyToUnmanagedFile(pDestinationFile);
        }

        /// <summary>
        /// Sends the same request as DownloadDocument without blocking.
        /// </summary>
        public Task<BinaryData> DownloadDocumentAsync(MCode pStandardimportbatch, MCode pUnit, MCode pDocument)
        {
            return Connection.SendGetAsync<BinaryData>("/database/code({database})/standardimportbatch/code({standardimportbatch})/unit/code({unit})/document/code({document})/file", new[] { "standardimportbatch", "unit", "document" }, new IMessage[] { pStandardimportbatch, pUnit, pDocument }, new string[0], new IMessage[0]);
        }

        /// <summary>
        /// The data is awaited before the synchronous folder creation and copy, and disposed after
        /// them.
        /// </summary>
        public async Task DownloadDocumentToFileAsync(MCode pStandardimportbatch, MCode pUnit, MCode pDocument, string pDestinationFile)
        {
            if (String.IsNullOrWhiteSpace(pDestinationFile))
            {
                throw new ArgumentException("Destination file name is null or empty", nameof(pDestinationFile));
            }

            using var bd = await DownloadDocumentAsync(pStandardimportbatch, pUnit, pDocument);
            var destination = Path.GetDirectoryName(pDestinationFile);
            if (!String.IsNullOrWhiteSpace(destination) && !Directory.Exists(destination))
            {
                Directory.CreateDirectory(destination);
            }
            bd.CopyToUnmanagedFile(pDestinationFile);
        }

        /// <summary>
        /// POSTs changes to the document's item route. Metadata updates go through this POST, while
        /// content goes through the PUT in UploadDocument.
        /// </summary>
        public void UpdateDocument(MCode pStandardimportbatch, MCode pUnit, MCode pDocument, MSIDocumentUpdateData pData)
        {
            Connection.SendPost<object>("/database/code({database})/standardimportbatch/code({standardimportbatch})/unit/code({unit})/document/code({document})", new[] { "standardimportbatch", "unit", "document" }, new IMessage[] { pStandardimportbatch, pUnit, pDocument }, pData);
        }

        /// <summary>
        /// Sends the same request as UpdateDocument without blocking.
        /// </summary>
        public Task UpdateDocumentAsync(MCode pStandardimportbatch, MCode pUnit, MCode pDocument, MSIDocumentUpdateData pData)
        {
            return Connection.SendPostAsync<object>("/database/code({database})/standardimportbatch/code({standardimportbatch})/unit/code({unit})/document/code({document})", new[] { "standardimportbatch", "unit", "document" }, new IMessage[] { pStandardimportbatch, pUnit, pDocument }, pData);
        }

        /// <summary>
        /// Sends the delete verb to the document's item route, with all three codes bound in order.
        /// </summary>
        public void DeleteDocument(MCode pStandardimportbatch, MCode pUnit, MCode pDocument)
        {
            Connection.SendDelete<object>("/database/code({database})/standardimportbatch/code({standardimportbatch})/unit/code({unit})/document/code({document})", new[] { "standardimportbatch", "unit", "document" }, new IMessage[] { pStandardimportbatch, pUnit, pDocument });
        }

        /// <summary>
        /// Sends the same request as DeleteDocument without blocking.
        /// </summary>
        public Task DeleteDocumentAsync(MCode pStandardimportbatch, MCode pUnit, MCode pDocument)
        {
            return Connection.SendDeleteAsync<object>("/database/code({database})/standardimportbatch/code({standardimportbatch})/unit/code({unit})/document/code({document})", new[] { "standardimportbatch", "unit", "document" }, new IMessage[] { pStandardimportbatch, pUnit, pDocument });
        }

        /// <summary>
        /// Pages are the deepest level, so the batch, unit and document codes must all be known
        /// first. The returned MCode is the type the page-level calls take as pPage.
        /// </summary>
        public MCode AddPage(MCode pStandardimportbatch, MCode pUnit, MCode pDocument, MSIPageCreateData pPage)
        {
            return Connection.SendPost<MCode>("/database/code({database})/standardimportbatch/code({standardimportbatch})/unit/code({unit})/document/code({document})/page", new[] { "standardimportbatch", "unit", "document" }, new IMessage[] { pStandardimportbatch, pUnit, pDocument }, pPage);
        }

        /// <summary>
        /// Sends the same request as AddPage without blocking.
        /// </summary>
        public Task<MCode> AddPageAsync(MCode pStandardimportbatch, MCode pUnit, MCode pDocument, MSIPageCreateData pPage)
        {
            return Connection.SendPostAsync<MCode>("/database/code({database})/standardimportbatch/code({standardimportbatch})/unit/code({unit})/document/code({document})/page", new[] { "standardimportbatch", "unit", "document" }, new IMessage[] { pStandardimportbatch, pUnit, pDocument }, pPage);
        }

        /// <summary>
        /// For codes B, U, D and P the names array lines up as standardimportbatch→B, unit→U,
        /// document→D, page→P, and format "shortinfo" selects the short reply.
        /// </summary>
        public MSIPageShortInfo LoadPageShortInfo(MCode pStandardimportbatch, MCode pUnit, MCode pDocument, MCode pPage)
        {
            return Connection.SendGet<MSIPageShortInfo>("/database/code({database})/standardimportbatch/code({standardimportbatch})/unit/code({unit})/document/code({document})/page/code({page})", new[] { "standardimportbatch", "unit", "document", "page" }, new IMessage[] { pStandardimportbatch, pUnit, pDocument, pPage }, new[] { "format" }, new IMessage[] { new MCode("shortinfo") });
        }

        /// <summary>
        /// Sends the same request as LoadPageShortInfo without blocking.
        /// </summary>
        public Task<MSIPageShortInfo> LoadPageShortInfoAsync(MCode pStandardimportbatch, MCode pUnit, MCode pDocument, MCode pPage)
        {
            return Connection.SendGetAsync<MSIPageShortInfo>("/database/code({database})/standardimportbatch/code({standardimportbatch})/unit/code({unit})/document/code({document})/page/code({page})", new[] { "standardimportbatch", "unit", "document", "page" }, new IMessage[] { pStandardimportbatch, pUnit, pDocument, pPage }, new[] { "format" }, new IMessage[] { new MCode("shortinfo") });
        }

        /// <summary>
        /// Uses the same route as LoadPageShortInfo, with format "info" for the fuller MSIPageInfo
        /// reply.
        /// </summary>
        public MSIPageInfo LoadPageInfo(MCode pStandardimportbatch, MCode pUnit, MCode pDocument, MCode pPage)
        {
            return Connection.SendGet<MSIPageInfo>("/database/code({database})/standardimportbatch/code({standardimportbatch})/unit/code({unit})/document/code({document})/page/code({page})", new[] { "standardimportbatch", "unit", "document", "page" }, new IMessage[] { pStandardimportbatch, pUnit, pDocument, pPage }, new[] { "format" }, new IMessage[] { new MCode("info") });
        }

        /// <summary>
        /// Sends the same request as LoadPageInfo without blocking.
        /// </summary>
        public Task<MSIPageInfo> LoadPageInfoAsync(MCode pStandardimportbatch, MCode pUnit, MCode pDocument, MCode pPage)
        {
            return Connection.SendGetAsync<MSIPageInfo>("/database/code({database})/standardimportbatch/code({standardimportbatch})/unit/code({unit})/document/code({document})/page/code({page})", new[] { "standardimportbatch", "unit", "document", "page" }, new IMessage[] { pStandardimportbatch, pUnit, pDocument, pPage }, new[] { "format" }, new IMessage[] { new MCode("info") });
        }

        /// <summary>
        /// PUTs page content to the page's nested file route. The caller keeps and disposes the
        /// BinaryData.
        /// </summary>
        public void UploadPage(MCode pStandardimportbatch, MCode pUnit, MCode pDocument, MCode pPage, BinaryData pDataToUpload)
        {
            Connection.SendPutFile<object>("/database/code({database})/standardimportbatch/code({standardimportbatch})/unit/code({unit})/document/code({document})/page/code({page})/file", new[] { "standardimportbatch", "unit", "document", "page" }, new IMessage[] { pStandardimportbatch, pUnit, pDocument, pPage }, pDataToUpload);
        }

        /// <summary>
        /// Checks the name and the file's existence before reading anything, then wraps the file
        /// and passes it to UploadPage.
        /// </summary>
        public void UploadPageFromFile(MCode pStandardimportbatch, MCode pUnit, MCode pDocument, MCode pPage, string pFileToUpload)
        {
            if (String.IsNullOrWhiteSpace(pFileToUpload))
            {
                throw new ArgumentException("File name to upload is null or empty", nameof(pFileToUpload));
            }
            if (!File.Exists(pFileToUpload))
            {
                throw new FileNotFoundException("File to upload not found", pFileToUpload);
            }
            // Disposed once UploadPage returns or throws.
            using var bd = new BinaryData(pFileToUpload, false);
            UploadPage(pStandardimportbatch, pUnit, pDocument, pPage, bd);
        }

        /// <summary>
        /// Sends the same request as UploadPage without blocking and leaves disposal to the caller.
        /// </summary>
        public Task UploadPageAsync(MCode pStandardimportbatch, MCode pUnit, MCode pDocument, MCode pPage, BinaryData pDataToUpload)
        {
            return Connection.SendPutFileAsync<object>("/database/code({database})/standardimportbatch/code({standardimportbatch})/unit/code({unit})/document/code({document})/page/code({page})/file", new[] { "standardimportbatch", "unit", "document", "page" }, new IMessage[] { pStandardimportbatch, pUnit, pDocument, pPage }, pDataToUpload);
        }

        /// <summary>
        /// Argument and missing-file errors arrive through the returned task because the checks run
        /// inside this async method.
        /// </summary>
        public async Task UploadPageFromFileAsync(MCode pStandardimportbatch, MCode pUnit, MCode pDocument, MCode pPage, string pFileToUpload)
        {
            if (String.IsNullOrWhiteSpace(pFileToUpload))
            {
                throw new ArgumentException("File name to upload is null or empty", nameof(pFileToUpload));
            }
            if (!File.Exists(pFileToUpload))
            {
                throw new FileNotFoundException("File to upload not found", pFileToUpload);
            }
            using var bd = new BinaryData(pFileToUpload, false);
            // Awaiting keeps the wrapped file alive until the upload completes, before the using
            // disposes it.
            await UploadPageAsync(pStandardimportbatch, pUnit, pDocument, pPage, bd);
        }

        /// <summary>
        /// Reads the page's stored file through the full nested route, unlike the DownloadPageAs
        /// methods above, which reach a page by code alone and choose the format by route suffix.
        /// </summary>
        public BinaryData DownloadPage(MCode pStandardimportbatch, MCode pUnit, MCode pDocument, MCode pPage)
        {
            return Connection.SendGet<BinaryData>("/database/code({database})/standardimportbatch/code({standardimportbatch})/unit/code({unit})/document/code({document})/page/code({page})/file", new[] { "standardimportbatch", "unit", "document", "page" }, new IMessage[] { pStandardimportbatch, pUnit, pDocument, pPage }, new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Uses the shared pattern: a blank path is rejected before the request, and folders are
        /// created only after a successful download.
        /// </summary>
        public void DownloadPageToFile(MCode pStandardimportbatch, MCode pUnit, MCode pDocument, MCode pPage, string pDestinationFile)
        {
            if (String.IsNullOrWhiteSpace(pDestinationFile))
            {
                throw new ArgumentException("Destination file name is null or empty", nameof(pDestinationFile));
            }

            using var bd = DownloadPage(pStandardimportbatch, pUnit, pDocument, pPage);
            var destination = Path.GetDirectoryName(pDestinationFile);
            if (!String.IsNullOrWhiteSpace(destination) && !Directory.Exists(destination))
            {
                Directory.CreateDirectory(destination);
            }
            bd.CopyToUnmanagedFile(pDestinationFile);
        }

        /// <summary>
        /// Sends the same request as DownloadPage without blocking.
        /// </summary>
        public Task<BinaryData> DownloadPageAsync(MCode pStandardimportbatch, MCode pUnit, MCode pDocument, MCode pPage)
        {
            return Connection.SendGetAsync<BinaryData>("/database/code({database})/standardimportbatch/code({standardimportbatch})/unit/code({unit})/document/code({document})/page/code({page})/file", new[] { "standardimportbatch", "unit", "document", "page" }, new IMessage[] { pStandardimportbatch, pUnit, pDocument, pPage }, new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Disposal waits until after the awaited download and the synchronous copy.
        /// </summary>
        public async Task DownloadPageToFileAsync(MCode pStandardimportbatch, MCode pUnit, MCode pDocument, MCode pPage, string pDestinationFile)
        {
            if (String.IsNullOrWhiteSpace(pDestinationFile))
            {
                throw new ArgumentException("Destination file name is null or empty", nameof(pDestinationFile));
            }

            using var bd = await DownloadPageAsync(pStandardimportbatch, pUnit, pDocument, pPage);
            var destination = Path.GetDirectoryName(pDestinationFile);
            if (!String.IsNullOrWhiteSpace(destination) && !Directory.Exists(destination))
            {
                Directory.CreateDirectory(destination);
            }
            bd.CopyToUnmanagedFile(pDestinationFile);
        }

        /// <summary>
        /// POSTs changes to the page's item route and discards the reply, as the other Update
        /// methods do.
        /// </summary>
        public void UpdatePage(MCode pStandardimportbatch, MCode pUnit, MCode pDocument, MCode pPage, MSIPageUpdateData pData)
        {
            Connection.SendPost<object>("/database/code({database})/standardimportbatch/code({standardimportbatch})/unit/code({unit})/document/code({document})/page/code({page})", new[] { "standardimportbatch", "unit", "document", "page" }, new IMessage[] { pStandardimportbatch, pUnit, pDocument, pPage }, pData);
        }

        /// <summary>
        /// Sends the same request as UpdatePage without blocking.
        /// </summary>
        public Task UpdatePageAsync(MCode pStandardimportbatch, MCode pUnit, MCode pDocument, MCode pPage, MSIPageUpdateData pData)
        {
            return Connection.SendPostAsync<object>("/database/code({database})/standardimportbatch/code({standardimportbatch})/unit/code({unit})/document/code({document})/page/code({page})", new[] { "standardimportbatch", "unit", "document", "page" }, new IMessage[] { pStandardimportbatch, pUnit, pDocument, pPage }, pData);
        }

        /// <summary>
        /// Sends the delete verb to the page's item route, which needs all four codes in batch,
        /// unit, document, page order.
        /// </summary>
        public void DeletePage(MCode pStandardimportbatch, MCode pUnit, MCode pDocument, MCode pPage)
        {
            Connection.SendDelete<object>("/database/code({database})/standardimportbatch/code({standardimportbatch})/unit/code({unit})/document/code({document})/page/code({page})", new[] { "standardimportbatch", "unit", "document", "page" }, new IMessage[] { pStandardimportbatch, pUnit, pDocument, pPage });
        }

        /// <summary>
        /// Sends the same request as DeletePage without blocking.
        /// </summary>
        public Task DeletePageAsync(MCode pStandardimportbatch, MCode pUnit, MCode pDocument, MCode pPage)
        {
            return Connection.SendDeleteAsync<object>("/database/code({database})/standardimportbatch/code({standardimportbatch})/unit/code({unit})/document/code({document})/page/code({page})", new[] { "standardimportbatch", "unit", "document", "page" }, new IMessage[] { pStandardimportbatch, pUnit, pDocument, pPage });
        }
    }
}
