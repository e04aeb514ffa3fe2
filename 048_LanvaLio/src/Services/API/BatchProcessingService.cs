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
    /// Batch processing service.
    /// </summary>
    internal sealed class BatchProcessingService : IBatchProcessingService
    {
        /// <summary>
        /// Creates the service.
        /// </summary>
        /// <param name="pConnection">Connection to use</param>
        public BatchProcessingService(IConnection pConnection)
        {
            Connection = pConnection;
        }

        /// <summary>
        /// Connection to use.
        /// </summary>
        public IConnection Connection { get; }
 
        /// <summary>
        /// Starts batch creation.
        /// </summary>
        /// <param name="pBatch">Batch to create.</param>
        /// <returns>The new batch ID.</returns>
        public MCode StartCreateBatch(MSIBatchCreateData pBatch)
        {
            // The name and value arrays pair up by position. Here both are empty, and {database}
            // has no entry in them.
            return Connection.SendPost<MCode>("/database/code({database})/batchprocessing",
                                              new string[0],
                                              new IMessage[0],
                                              pBatch);
        }
        
        /// <summary>
        /// Starts batch creation.
        /// </summary>
        /// <param name="pBatch">Batch to create.</param>
        /// <returns>Task with the new batch ID.</returns>
        public Task<MCode> StartCreateBatchAsync(MSIBatchCreateData pBatch)
        {
            return Connection.SendPostAsync<MCode>("/database/code({database})/batchprocessing",
                                                   new string[0],
                                                   new IMessage[0],
                                                   pBatch);
        }

        /// <summary>
        /// Counts batches.
        /// </summary>
        /// <param name="pCriteria">Search criteria to apply.</param>
        /// <returns>Number of batches matching the criteria.</returns>
        public MInteger CountBatch(MSIBatchSearchCriteria pCriteria)
        {
            // The same route as the search, with the "format" query value set to "count", returns
            // a number instead of a list. The "format" and "criteria" names must stay in the same
            // order as their values.
            return Connection.SendGet<MInteger>("/database/code({database})/batchprocessing",
                                                new string[0],
                                                new IMessage[0],
                                                new[] {"format", "criteria"},
                                                new IMessage[] {new MCode("count"), pCriteria});
        }
        
        /// <summary>
        /// Counts batches.
        /// </summary>
        /// <param name="pCriteria">Search criteria to apply.</param>
        /// <returns>Task with the number of batches matching the criteria.</returns>
        public Task<MInteger> CountBatchAsync(MSIBatchSearchCriteria pCriteria)
        {
            return Connection.SendGetAsync<MInteger>("/database/code({database})/batchprocessing",
                                                     new string[0],
                                                     new IMessage[0],
                                                     new[] {"format", "criteria"},
                                                     new IMessage[] {new MCode("count"), pCriteria});
        }
        
        /// <summary>
        /// Search short infos for all batches.
        /// </summary>
        /// <param name="pCriteria">Optional search criteria, can be null.</param>
        /// <returns>The list of search result or an empty list.</returns>
        public IList<MSIBatchShortInfo> SearchBatchShortInfo(MSIBatchSearchCriteria pCriteria)
        {
            // The "format" value "shortinfo" selects the short representation. pCriteria may be
            // null and is passed on as the second query value unchanged.
            return Connection.SendGet<IList<MSIBatchShortInfo>>("/database/code({database})/batchprocessing",
                                                                new string[0],
                                                                new IMessage[0],
                                                                new[] {"format", "criteria"},
                                                                new IMessage[] {new MCode("shortinfo"), pCriteria});
        }
        
        /// <summary>
        /// Search short infos for all batches.
        /// </summary>
        /// <param name="pCriteria">Optional search criteria, can be null.</param>
        /// <returns>Task with the list of search result.</returns>
        public Task<IList<MSIBatchShortInfo>> SearchBatchShortInfoAsync(MSIBatchSearchCriteria pCriteria)
        {
            return Connection.SendGetAsync<IList<MSIBatchShortInfo>>("/database/code({database})/batchprocessing",
                                                                     new string[0],
                                                                     new IMessage[0],
                                                                     new[] {"format", "criteria"},
                                                                     new IMessage[] {new MCode("shortinfo"), pCriteria});
        }
        
        /// <summary>
        /// Loads short info for a batch.
        /// </summary>
        /// <param name="pBatch">Batch ID.</param>
        /// <returns>Batch info.</returns>
        public MSIBatchShortInfo LoadBatchShortInfo(MCode pBatch)
        {
            // The "format" value picks the representation of the same resource: "shortinfo" here,
            // "info" in LoadBatchInfo.
            return Connection.SendGet<MSIBatchShortInfo>("/database/code({database})/batchprocessing/code({batch})",
                                                         new[] {"batch"},
                                                         new IMessage[] {pBatch},
                                                         new[] {"format"},
                                                         new IMessage[] {new MCode("shortinfo")});
        }
        
        /// <summary>
        /// Loads short info for a batch.
        /// </summary>
        /// <param name="pBatch">Batch ID.</param>
        /// <returns>Task with the batch info.</returns>
        public Task<MSIBatchShortInfo> LoadBatchShortInfoAsync(MCode pBatch)
        {
            return Connection.SendGetAsync<MSIBatchShortInfo>("/database/code({database})/batchprocessing/code({batch})",
                                                              new[] {"batch"},
                                                              new IMessage[] {pBatch},
                                                              new[] {"format"},
                                                              new IMessage[] {new MCode("shortinfo")});
        }

        /// <summary>
        /// Loads detail for a batch.
        /// </summary>
        /// <param name="pBatch">Batch ID.</param>
        /// <returns>The batch.</returns>
        public MSIBatchInfo LoadBatchInfo(MCode pBatch)
        {
            // The "info" format returns the detailed representation from the same route as the
            // short info.
            return Connection.SendGet<MSIBatchInfo>("/database/code({database})/batchprocessing/code({batch})",
                                                    new[] {"batch"},
                                                    new IMessage[] {pBatch},
                                                    new[] {"format"},
                                                    new IMessage[] {new MCode("info")});
        }

        /// <summary>
        /// Loads detail for a batch.
        /// </summary>
        /// <param name="pBatch">Batch ID.</param>
        /// <returns>Task with the batch.</returns>
        public Task<MSIBatchInfo> LoadBatchInfoAsync(MCode pBatch)
        {
            return Connection.SendGetAsync<MSIBatchInfo>("/database/code({database})/batchprocessing/code({batch})",
                                                         new[] {"batch"},
                                                         new IMessage[] {pBatch},
                                                         new[] {"format"},
                                                         new IMessage[] {new MCode("info")});
        }

        /// <summary>
        /// Download a document result directly.
        /// </summary>
        /// <param name="pDocument">Document ID.</param>
        /// <returns>The document binary data.</returns>
        public BinaryData DownloadDocumentDirectly(MCode pDocument)
        {
            // This route addresses the document by its own ID only, without the batch, unit and
            // document path used by DownloadDocument.
            return Connection.SendGet<BinaryData>("/database/code({database})/batchprocessing/document/code({document})/file",
                                                  new[] {"document"},
                                                  new IMessage[] {pDocument},
                                                  new string[0],
                                                  new IMessage[0]);
        }

        /// <summary>
        /// Download a document result directly to a file.
        /// </summary>
        /// <param name="pDocument">Document ID.</param>
        /// <param name="pDestinationFile">File path.</param>
        /// <exception cref="ArgumentException"><paramref name="pDestinationFile" /> is null or empty.</exception>
        public void DownloadDocumentDirectlyToFile(MCode pDocument,
                                                   String pDestinationFile)
        {
            // The path is validated before the request is sent, so a bad destination never costs a
            // download.
            if (String.IsNullOrWhiteSpace(pDestinationFile))
            {
                throw new ArgumentException("Destination file name is null or empty", nameof(pDestinationFile));
            }
            
            // The download finishes before the directory is touched, so a failed request leaves
            // nothing new on disk. The downloaded data is disposed once it has been copied or the
            // copy throws.
            using (BinaryData bd = DownloadDocumentDirectly(pDocument))
            {
                // An empty or null directory means the file has no parent folder to create.
                // CreateDirectory is only called for a real, missing folder.
                string dir = Path.GetDirectoryName(pDestinationFile);
                if (!String.IsNullOrWhiteSpace(dir) && !Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }

                // This overwrites or creates the file at the given path. Intermediate folders
                // exist by this point.
                bd.CopyToUnmanagedFile(pDestinationFile);
            }
        }

        /// <summary>
        /// Download a document result directly.
        /// </summary>
        /// <param name="pDocument">Document ID.</param>
        /// <returns>Task with the document binary data.</returns>
        public Task<BinaryData> DownloadDocumentDirectlyAsync(MCode pDocument)
        {
            return Connection.SendGetAsync<BinaryData>("/database/code({database})/batchprocessing/document/code({document})/file",
                                                       new[] {"document"},
                                                       new IMessage[] {pDocument},
                                                       new string[0],
                                                       new IMessage[0]);
        }

        /// <summary>
        /// Download a document result directly to a file.
        /// </summary>
        /// <param name="pDocument">Document ID.</param>
        /// <param name="pDestinationFile">File path.</param>
        /// <exception cref="ArgumentException"><paramref name="pDestinationFile" /> is null or empty.</exception>
        /// <returns>Asynchronous task.</returns>
        public async Task DownloadDocumentDirectlyToFileAsync(MCode pDocument,
                                                              String pDestinationFile)
        {
            // The path is validated before the request is sent, so a bad destination never costs a
            // download.
            if (String.IsNullOrWhiteSpace(pDestinationFile))
            {
                throw new ArgumentException("Destination file name is null or empty", nameof(pDestinationFile));
            }
            
            // The download finishes before the directory is touched, so a failed request leaves
            // nothing new on disk. The downloaded data is disposed once it has been copied or the
            // copy throws.
            using (BinaryData bd = await DownloadDocumentDirectlyAsync(pDocument))
            {
                // GetDirectoryName gives an empty string for a bare file name and null for a root
                // path. Both skip creation, because the file then goes to the current or root
                // directory and CreateDirectory would throw on an empty path.
                string dir = Path.GetDirectoryName(pDestinationFile);
                if (!String.IsNullOrWhiteSpace(dir) && !Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }

                bd.CopyToUnmanagedFile(pDestinationFile);
            }
        }

        /// <summary>
        /// Retrieve binary content of a processing result.
        /// </summary>
        /// <param name="pDocument">Document ID.</param>
        /// <param name="pName">Result file name.</param>
        /// <returns>The result content.</returns>
        public BinaryData DownloadDocumentResult(MCode   pDocument,
                                                 MString pName)
        {
            // pName selects which result file of the document is returned. It is sent as the
            // "name" query value.
            return Connection.SendGet<BinaryData>("/database/code({database})/batchprocessing/document/code({document})/resultfile",
                                                  new[] {"document"},
                                                  new IMessage[] {pDocument},
                                                  new[] {"name"},
                                                  new IMessage[] {pName});
        }

        /// <summary>
        /// Retrieve binary content of a processing result to a file.
        /// </summary>
        /// <param name="pDocument">Document ID.</param>
        /// <param name="pName">Result file name.</param>
        /// <param name="pDestinationFile">File path.</param>
        /// <exception cref="ArgumentException"><paramref name="pDestinationFile" /> is null or empty.</exception>
        public void DownloadDocumentResultToFile(MCode    pDocument,
                                                 MString  pName,
                                                 String   pDestinationFile)
        {
            // The path is validated before the request is sent, so a bad destination never costs a
            // download.
            if (String.IsNullOrWhiteSpace(pDestinationFile))
            {
                throw new ArgumentException("Destination file name is null or empty", nameof(pDestinationFile));
            }
            
            using (BinaryData bd = DownloadDocumentResult(pDocument, pName))
            {
                // An empty or null directory means the file has no parent folder to create.
                string dir = Path.GetDirectoryName(pDestinationFile);
                if (!String.IsNullOrWhiteSpace(dir) && !Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }

                bd.CopyToUnmanagedFile(pDestinationFile);
            }
        }

        /// <summary>
        /// Retrieve binary content of a processing result.
        /// </summary>
        /// <param name="pDocument">Document ID.</param>
        /// <param name="pName">Result file name.</param>
        /// <returns>Task with the result content.</returns>
        public Task<BinaryData> DownloadDocumentResultAsync(MCode   pDocument,
                                                            MString pName)
        {
            return Connection.SendGetAsync<BinaryData>("/database/code({database})/batchprocessing/document/code({document})/resultfile",
                                                       new[] {"document"},
                                                       new IMessage[] {pDocument},
                                                       new[] {"name"},
                                                       new IMessage[] {pName});
        }

        /// <summary>
        /// Retrieve binary content of a processing result to a file.
        /// </summary>
        /// <param name="pDocument">Document ID.</param>
        /// <param name="pName">Result file name.</param>
        /// <param name="pDestinationFile">File path.</param>
        /// <exception cref="ArgumentException"><paramref name="pDestinationFile" /> is null or empty.</exception>
        /// <returns>Asynchronous task.</returns>
        public async Task DownloadDocumentResultToFileAsync(MCode    pDocument,
                                                            MString  pName,
                                                            String   pDestinationFile)
        {
            if (String.IsNullOrWhiteSpace(pDestinationFile))
            {
                throw new ArgumentException("Destination file name is null or empty", nameof(pDestinationFile));
            }
            
            using (BinaryData bd = await DownloadDocumentResultAsync(pDocument, pName))
            {
                string dir = Path.GetDirectoryName(pDestinationFile);
                if (!String.IsNullOrWhiteSpace(dir) && !Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }

                bd.CopyToUnmanagedFile(pDestinationFile);
            }
        }

        /// <summary>
        /// Get list of formats available for the page.
        /// </summary>
        /// <param name="pPage">Page ID.</param>
        /// <returns>List of formats.</returns>
        public IList<MString> AvailablePageDownloadFormat(MCode pPage)
        {
            // The formats listed here can be used to pick which of the page download methods below
            // to call.
            return Connection.SendGet<IList<MString>>("/database/code({database})/batchprocessing/page/code({page})/dlformat",
                                                      new[] {"page"},
                                                      new IMessage[] {pPage},
                                                      new string[0],
                                                      new IMessage[0]);
        }

        /// <summary>
        /// Get list of formats available for the page.
        /// </summary>
        /// <param name="pPage">Page ID.</param>
        /// <returns>Task with the list of formats.</returns>
        public Task<IList<MString>> AvailablePageDownloadFormatAsync(MCode pPage)
        {
            return Connection.SendGetAsync<IList<MString>>("/database/code({database})/batchprocessing/page/code({page})/dlformat",
                                                           new[] {"page"},
                                                           new IMessage[] {pPage},
                                                           new string[0],
                                                           new IMessage[0]);
        }

        /// <summary>
        /// Download a page as bitonal TIF.
        /// </summary>
        /// <param name="pPage">Page ID.</param>
        /// <returns>Page content.</returns>
        public BinaryData DownloadPageAsBitonalTiff(MCode pPage)
        {
            // Every page download below uses the page ID alone. Only the last path segment differs
            // between formats.
            return Connection.SendGet<BinaryData>("/database/code({database})/batchprocessing/page/code({page})/tiffile",
                                                  new[] {"page"},
                                                  new IMessage[] {pPage},
                                                  new string[0],
                                                  new IMessage[0]);
        }

        /// <summary>
        /// Download a page as bitonal TIFF to a file.
        /// </summary>
        /// <param name="pPage">Page ID.</param>
        /// <param name="pDestinationFile">File path.</param>
        /// <exception cref="ArgumentException"><paramref name="pDestinationFile" /> is null or empty.</exception>
        public void DownloadPageAsBitonalTiffToFile(MCode  pPage,
                                                    String pDestinationFile)
        {
            if (String.IsNullOrWhiteSpace(pDestinationFile))
            {
                throw new ArgumentException("Destination file name is null or empty", nameof(pDestinationFile));
            }
            
            using (BinaryData bd = DownloadPageAsBitonalTiff(pPage))
            {
                string dir = Path.GetDirectoryName(pDestinationFile);
                if (!String.IsNullOrWhiteSpace(dir) && !Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }

                bd.CopyToUnmanagedFile(pDestinationFile);
            }
        }

        /// <summary>
        /// Download a page as bitonal TIF.
        /// </summary>
        /// <param name="pPage">Page ID.</param>
        /// <returns>Task with the page content.</returns>
        public Task<BinaryData> DownloadPageAsBitonalTiffAsync(MCode pPage)
        {
            return Connection.SendGetAsync<BinaryData>("/database/code({database})/batchprocessing/page/code({page})/tiffile",
                                                       new[] {"page"},
                                                       new IMessage[] {pPage},
                                                       new string[0],
                                                       new IMessage[0]);
        }

        /// <summary>
        /// Download a page as bitonal TIFF to a file.
        /// </summary>
        /// <param name="pPage">Page ID.</param>
        /// <param name="pDestinationFile">File path.</param>
        /// <exception cref="ArgumentException"><paramref name="pDestinationFile" /> is null or empty.</exception>
        /// <returns>Asynchronous task.</returns>
        public async Task DownloadPageAsBitonalTiffToFileAsync(MCode  pPage,
                                                               String pDestinationFile)
        {
            if (String.IsNullOrWhiteSpace(pDestinationFile))
            {
                throw new ArgumentException("Destination file name is null or empty", nameof(pDestinationFile));
            }
            
            using (BinaryData bd = await DownloadPageAsBitonalTiffAsync(pPage))
            {
                string dir = Path.GetDirectoryName(pDestinationFile);
                if (!String.IsNullOrWhiteSpace(dir) && !Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }

                bd.CopyToUnmanagedFile(pDestinationFile);
            }
        }

        /// <summary>
        /// Download a page as PDF.
        /// </summary>
        /// <param name="pPage">Page ID.</param>
        /// <returns>Page content.</returns>
        public BinaryData DownloadPageAsPdf(MCode pPage)
        {
            return Connection.SendGet<BinaryData>("/database/code({database})/batchprocessing/page/code({page})/pdffile",
                                                  new[] {"page"},
                                                  new IMessage[] {pPage},
                                                  new string[0],
                                                  new IMessage[0]);
        }
        
        /// <summary>
        /// Download a page as PDF to a file.
        /// </summary>
        /// <param name="pPage">Page ID.</param>
        /// <param name="pDestinationFile">File path.</param>
        /// <exception cref="ArgumentException"><paramref name="pDestinationFile" /> is null or empty.</exception>
        public void DownloadPageAsPdfToFile(MCode  pPage,
                                            String pDestinationFile)
        {
            if (String.IsNullOrWhiteSpace(pDestinationFile))
            {
                throw new ArgumentException("Destination file name is null or empty", nameof(pDestinationFile));
            }
            
            using (BinaryData bd = DownloadPageAsPdf(pPage))
            {
                string dir = Path.GetDirectoryName(pDestinationFile);
                if (!String.IsNullOrWhiteSpace(dir) && !Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }

                bd.CopyToUnmanagedFile(pDestinationFile);
            }
        }

        /// <summary>
        /// Download a page as PDF.
        /// </summary>
        /// <param name="pPage">Page ID.</param>
        /// <returns>Task with the page content.</returns>
        public Task<BinaryData> DownloadPageAsPdfAsync(MCode pPage)
        {
            return Connection.SendGetAsync<BinaryData>("/database/code({database})/batchprocessing/page/code({page})/pdffile",
                                                       new[] {"page"},
                                                       new IMessage[] {pPage},
                                                       new string[0],
                                                       new IMessage[0]);
        }
        
        /// <summary>
        /// Download a page as PDF to a file.
        /// </summary>
        /// <param name="pPage">Page ID.</param>
        /// <param name="pDestinationFile">File path.</param>
        /// <exception cref="ArgumentException"><paramref name="pDestinationFile" /> is null or empty.</exception>
        /// <returns>Asynchronous task.</returns>
        public async Task DownloadPageAsPdfToFileAsync(MCode  pPage,
                                                       String pDestinationFile)
        {
            if (String.IsNullOrWhiteSpace(pDestinationFile))
            {
                throw new ArgumentException("Destination file name is null or empty", nameof(pDestinationFile));
            }
            
            using (BinaryData bd = await DownloadPageAsPdfAsync(pPage))
            {
                string dir = Path.GetDirectoryName(pDestinationFile);
                if (!String.IsNullOrWhiteSpace(dir) && !Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }

                bd.CopyToUnmanagedFile(pDestinationFile);
            }
        }

        /// <summary>
        /// Download a page as JPEG.
        /// </summary>
        /// <param name="pPage">Page ID.</param>
        /// <returns>Page content.</returns>
        public BinaryData DownloadPageAsJpeg(MCode pPage)
        {
            return Connection.SendGet<BinaryData>("/database/code({database})/batchprocessing/page/code({page})/jpgfile",
                                                  new[] {"page"},
                                                  new IMessage[] {pPage},
                                                  new string[0],
                                                  new IMessage[0]);
        }
        
        /// <summary>
        /// Download a page as JPEG to a file.
        /// </summary>
        /// <param name="pPage">Page ID.</param>
        /// <param name="pDestinationFile">File path.</param>
        /// <exception cref="ArgumentException"><paramref name="pDestinationFile" /> is null or empty.</exception>
        public void DownloadPageAsJpegToFile(MCode  pPage,
                                             String pDestinationFile)
        {
            if (String.IsNullOrWhiteSpace(pDestinationFile))
            {
                throw new ArgumentException("Destination file name is null or empty", nameof(pDestinationFile));
            }
            
            using (BinaryData bd = DownloadPageAsJpeg(pPage))
            {
                string dir = Path.GetDirectoryName(pDestinationFile);
                if (!String.IsNullOrWhiteSpace(dir) && !Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }

                bd.CopyToUnmanagedFile(pDestinationFile);
            }
        }

        /// <summary>
        /// Download a page as JPEG.
        /// </summary>
        /// <param name="pPage">Page ID.</param>
        /// <returns>Task with the page content.</returns>
        public Task<BinaryData> DownloadPageAsJpegAsync(MCode pPage)
        {
            return Connection.SendGetAsync<BinaryData>("/database/code({database})/batchprocessing/page/code({page})/jpgfile",
                                                       new[] {"page"},
                                                       new IMessage[] {pPage},
                                                       new string[0],
                                                       new IMessage[0]);
        }
        
        /// <summary>
        /// Download a page as JPEG to a file.
        /// </summary>
        /// <param name="pPage">Page ID.</param>
        /// <param name="pDestinationFile">File path.</param>
        /// <exception cref="ArgumentException"><paramref name="pDestinationFile" /> is null or empty.</exception>
        /// <returns>Asynchronous task.</returns>
        public async Task DownloadPageAsJpegToFileAsync(MCode  pPage,
                                                        String pDestinationFile)
        {
            if (String.IsNullOrWhiteSpace(pDestinationFile))
            {
                throw new ArgumentException("Destination file name is null or empty", nameof(pDestinationFile));
            }
            
            using (BinaryData bd = await DownloadPageAsJpegAsync(pPage))
            {
                string dir = Path.GetDirectoryName(pDestinationFile);
                if (!String.IsNullOrWhiteSpace(dir) && !Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }

                bd.CopyToUnmanagedFile(pDestinationFile);
            }
        }

        /// <summary>
        /// Download a page as PNG.
        /// </summary>
        /// <param name="pPage">Page ID.</param>
        /// <returns>Page content.</returns>
        public BinaryData DownloadPageAsPng(MCode pPage)
        {
            return Connection.SendGet<BinaryData>("/database/code({database})/batchprocessing/page/code({page})/pngfile",
                                                  new[] {"page"},
                                                  new IMessage[] {pPage},
                                                  new string[0],
                                                  new IMessage[0]);
        }
        
        /// <summary>
        /// Download a page as PNG to a file.
        /// </summary>
        /// <param name="pPage">Page ID.</param>
        /// <param name="pDestinationFile">File path.</param>
        /// <exception cref="ArgumentException"><paramref name="pDestinationFile" /> is null or empty.</exception>
        public void DownloadPageAsPngToFile(MCode  pPage,
                                            String pDestinationFile)
        {
            if (String.IsNullOrWhiteSpace(pDestinationFile))
            {
                throw new ArgumentException("Destination file name is null or empty", nameof(pDestinationFile));
            }
            
            using (BinaryData bd = DownloadPageAsPng(pPage))
            {
                string dir = Path.GetDirectoryName(pDestinationFile);
                if (!String.IsNullOrWhiteSpace(dir) && !Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }

                bd.CopyToUnmanagedFile(pDestinationFile);
            }
        }

        /// <summary>
        /// Download a page as PNG.
        /// </summary>
        /// <param name="pPage">Page ID.</param>
        /// <returns>Task with the page content.</returns>
        public Task<BinaryData> DownloadPageAsPngAsync(MCode pPage)
        {
            return Connection.SendGetAsync<BinaryData>("/database/code({database})/batchprocessing/page/code({page})/pngfile",
                                                       new[] {"page"},
                                                       new IMessage[] {pPage},
                                                       new string[0],
                                                       new IMessage[0]);
        }
        
        /// <summary>
        /// Download a page as PNG to a file.
        /// </summary>
        /// <param name="pPage">Page ID.</param>
        /// <param name="pDestinationFile">File path.</param>
        /// <exception cref="ArgumentException"><paramref name="pDestinationFile" /> is null or empty.</exception>
        /// <returns>Asynchronous task.</returns>
        public async Task DownloadPageAsPngToFileAsync(MCode  pPage,
                                                       String pDestinationFile)
        {
            if (String.IsNullOrWhiteSpace(pDestinationFile))
            {
                throw new ArgumentException("Destination file name is null or empty", nameof(pDestinationFile));
            }
            
            using (BinaryData bd = await DownloadPageAsPngAsync(pPage))
            {
                string dir = Path.GetDirectoryName(pDestinationFile);
                if (!String.IsNullOrWhiteSpace(dir) && !Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }

                bd.CopyToUnmanagedFile(pDestinationFile);
            }
        }

        /// <summary>
        /// Download a page as iReco JSON.
        /// </summary>
        /// <param name="pPage">Page ID.</param>
        /// <returns>Page content.</returns>
        public BinaryData DownloadPageAsIRecoJson(MCode pPage)
        {
            return Connection.SendGet<BinaryData>("/database/code({database})/batchprocessing/page/code({page})/ijsonfile",
                                                  new[] {"page"},
                                                  new IMessage[] {pPage},
                                                  new string[0],
                                                  new IMessage[0]);
        }
        
        /// <summary>
        /// Download a page as iReco JSON to a file.
        /// </summary>
        /// <param name="pPage">Page ID.</param>
        /// <param name="pDestinationFile">File path.</param>
        /// <exception cref="ArgumentException"><paramref name="pDestinationFile" /> is null or empty.</exception>
        public void DownloadPageAsIRecoJsonToFile(MCode  pPage,
                                                  String pDestinationFile)
        {
            if (String.IsNullOrWhiteSpace(pDestinationFile))
            {
                throw new ArgumentException("Destination file name is null or empty", nameof(pDestinationFile));
            }
            
            using (BinaryData bd = DownloadPageAsIRecoJson(pPage))
            {
                string dir = Path.GetDirectoryName(pDestinationFile);
                if (!String.IsNullOrWhiteSpace(dir) && !Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }

                bd.CopyToUnmanagedFile(pDestinationFile);
            }
        }

        /// <summary>
        /// Download a page as iReco JSON.
        /// </summary>
        /// <param name="pPage">Page ID.</param>
        /// <returns>Task with the page content.</returns>
        public Task<BinaryData> DownloadPageAsIRecoJsonAsync(MCode pPage)
        {
            return Connection.SendGetAsync<BinaryData>("/database/code({database})/batchprocessing/page/code({page})/ijsonfile",
                                                       new[] {"page"},
                                                       new IMessage[] {pPage},
                                                       new string[0],
                                                       new IMessage[0]);
        }
        
        /// <summary>
        /// Download a page as iReco JSON to a file.
        /// </summary>
        /// <param name="pPage">Page ID.</param>
        /// <param name="pDestinationFile">File path.</param>
        /// <exception cref="ArgumentException"><paramref name="pDestinationFile" /> is null or empty.</exception>
        /// <returns>Asynchronous task.</returns>
        public async Task DownloadPageAsIRecoJsonToFileAsync(MCode  pPage,
                                                             String pDestinationFile)
        {
            if (String.IsNullOrWhiteSpace(pDestinationFile))
            {
                throw new ArgumentException("Destination file name is null or empty", nameof(pDestinationFile));
            }
            
            using (BinaryData bd = await DownloadPageAsIRecoJsonAsync(pPage))
            {
                string dir = Path.GetDirectoryName(pDestinationFile);
                if (!String.IsNullOrWhiteSpace(dir) && !Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }

                bd.CopyToUnmanagedFile(pDestinationFile);
            }
        }

        /// <summary>
        /// Download a page as iReco binary JSON.
        /// </summary>
        /// <param name="pPage">Page ID.</param>
        /// <returns>Page content.</returns>
        public BinaryData DownloadPageAsIRecoBin(MCode pPage)
        {
            return Connection.SendGet<BinaryData>("/database/code({database})/batchprocessing/page/code({page})/ibinfile",
                                                  new[] {"page"},
                                                  new IMessage[] {pPage},
                                                  new string[0],
                                                  new IMessage[0]);
        }
        
        /// <summary>
        /// Download a page as iReco binary JSON to a file.
        /// </summary>
        /// <param name="pPage">Page ID.</param>
        /// <param name="pDestinationFile">File path.</param>
        /// <exception cref="ArgumentException"><paramref name="pDestinationFile" /> is null or empty.</exception>
        public void DownloadPageAsIRecoBinToFile(MCode  pPage,
                                                 String pDestinationFile)
        {
            if (String.IsNullOrWhiteSpace(pDestinationFile))
            {
                throw new ArgumentException("Destination file name is null or empty", nameof(pDestinationFile));
            }
            
            using (BinaryData bd = DownloadPageAsIRecoBin(pPage))
            {
                string dir = Path.GetDirectoryName(pDestinationFile);
                if (!String.IsNullOrWhiteSpace(dir) && !Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }

                bd.CopyToUnmanagedFile(pDestinationFile);
            }
        }

        /// <summary>
        /// Download a page as iReco binary JSON.
        /// </summary>
        /// <param name="pPage">Page ID.</param>
        /// <returns>Task with the page content.</returns>
        public Task<BinaryData> DownloadPageAsIRecoBinAsync(MCode pPage)
        {
            return Connection.SendGetAsync<BinaryData>("/database/code({database})/batchprocessing/page/code({page})/ibinfile",
                                                       new[] {"page"},
                                                       new IMessage[] {pPage},
                                                       new string[0],
                                                       new IMessage[0]);
        }
        
        /// <summary>
        /// Download a page as iReco binary JSON to a file.
        /// </summary>
        /// <param name="pPage">Page ID.</param>
        /// <param name="pDestinationFile">File path.</param>
        /// <exception cref="ArgumentException"><paramref name="pDestinationFile" /> is null or empty.</exception>
        /// <returns>Asynchronous task.</returns>
        public async Task DownloadPageAsIRecoBinToFileAsync(MCode  pPage,
                                                            String pDestinationFile)
        {
            if (String.IsNullOrWhiteSpace(pDestinationFile))
            {
                throw new ArgumentException("Destination file name is null or empty", nameof(pDestinationFile));
            }
            
            using (BinaryData bd = await DownloadPageAsIRecoBinAsync(pPage))
            {
                string dir = Path.GetDirectoryName(pDestinationFile);
                if (!String.IsNullOrWhiteSpace(dir) && !Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }

                bd.CopyToUnmanagedFile(pDestinationFile);
            }
        }

        /// <summary>
        /// Download a page as text.
        /// </summary>
        /// <param name="pPage">Page ID.</param>
        /// <returns>Page content.</returns>
        public BinaryData DownloadPageAsDocText(MCode pPage)
        {
            return Connection.SendGet<BinaryData>("/database/code({database})/batchprocessing/page/code({page})/doctextfile",
                                                  new[] {"page"},
                                                  new IMessage[] {pPage},
                                                  new string[0],
                                                  new IMessage[0]);
        }
        
        /// <summary>
        /// Download a page as text to a file.
        /// </summary>
        /// <param name="pPage">Page ID.</param>
        /// <param name="pDestinationFile">File path.</param>
        /// <exception cref="ArgumentException"><paramref name="pDestinationFile" /> is null or empty.</exception>
        public void DownloadPageAsDocTextToFile(MCode  pPage,
                                                String pDestinationFile)
        {
            if (String.IsNullOrWhiteSpace(pDestinationFile))
            {
                throw new ArgumentException("Destination file name is null or empty", nameof(pDestinationFile));
            }
            
            using (BinaryData bd = DownloadPageAsDocText(pPage))
            {
                string dir = Path.GetDirectoryName(pDestinationFile);
                if (!String.IsNullOrWhiteSpace(dir) && !Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }

                bd.CopyToUnmanagedFile(pDestinationFile);
            }
        }

        /// <summary>
        /// Download a page as text.
        /// </summary>
        /// <param name="pPage">Page ID.</param>
        /// <returns>Task with the page content.</returns>
        public Task<BinaryData> DownloadPageAsDocTextAsync(MCode pPage)
        {
            return Connection.SendGetAsync<BinaryData>("/database/code({database})/batchprocessing/page/code({page})/doctextfile",
                                                       new[] {"page"},
                                                       new IMessage[] {pPage},
                                                       new string[0],
                                                       new IMessage[0]);
        }

        /// <summary>
        /// Download a page as text to a file.
        /// </summary>
        /// <param name="pPage">Page ID.</param>
        /// <param name="pDestinationFile">File path.</param>
        /// <exception cref="ArgumentException"><paramref name="pDestinationFile" /> is null or empty.</exception>
        /// <returns>Asynchronous task.</returns>
        public async Task DownloadPageAsDocTextToFileAsync(MCode  pPage,
                                                           String pDestinationFile)
        {
            if (String.IsNullOrWhiteSpace(pDestinationFile))
            {
                throw new ArgumentException("Destination file name is null or empty", nameof(pDestinationFile));
            }
            
            using (BinaryData bd = await DownloadPageAsDocTextAsync(pPage))
            {
                string dir = Path.GetDirectoryName(pDestinationFile);
                if (!String.IsNullOrWhiteSpace(dir) && !Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }

                bd.CopyToUnmanagedFile(pDestinationFile);
            }
        }

        /// <summary>
        /// Download the page image.<br />
        /// Can be either the original image ( layer 0 ), or the leveled image ( layer 1 ).
        /// </summary>
        /// <param name="pPage">Page ID.</param>
        /// <returns>Page content.</returns>
        public BinaryData DownloadPageImage(MCode pPage)
        {
            return Connection.SendGet<BinaryData>("/database/code({database})/batchprocessing/page/code({page})/imagefile",
                                                  new[] {"page"},
                                                  new IMessage[] {pPage},
                                                  new string[0],
                                                  new IMessage[0]);
        }
        
        /// <summary>
        /// Download the page image to a file.<br />
        /// Can be either the original image ( layer 0 ), or the leveled image ( layer 1 ).
        /// </summary>
        /// <param name="pPage">Page ID.</param>
        /// <param name="pDestinationFile">File path.</param>
        /// <exception cref="ArgumentException"><paramref name="pDestinationFile" /> is null or empty.</exception>
        public void DownloadPageImageToFile(MCode  pPage,
                                            String pDestinationFile)
        {
            if (String.IsNullOrWhiteSpace(pDestinationFile))
            {
                throw new ArgumentException("Destination file name is null or empty", nameof(pDestinationFile));
            }
            
            using (BinaryData bd = DownloadPageImage(pPage))
            {
                string dir = Path.GetDirectoryName(pDestinationFile);
                if (!String.IsNullOrWhiteSpace(dir) && !Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }

                bd.CopyToUnmanagedFile(pDestinationFile);
            }
        }

        /// <summary>
        /// Download the page image.<br />
        /// Can be either the original image ( layer 0 ), or the leveled image ( layer 1 ).
        /// </summary>
        /// <param name="pPage">Page ID.</param>
        /// <returns>Task with the page content.</returns>
        public Task<BinaryData> DownloadPageImageAsync(MCode pPage)
        {
            return Connection.SendGetAsync<BinaryData>("/database/code({database})/batchprocessing/page/code({page})/imagefile",
                                                       new[] {"page"},
                                                       new IMessage[] {pPage},
                                                       new string[0],
                                                       new IMessage[0]);
        }

        /// <summary>
        /// Download the page image to a file.<br />
        /// Can be either the original image ( layer 0 ), or the leveled image ( layer 1 ).
        /// </summary>
        /// <param name="pPage">Page ID.</param>
        /// <param name="pDestinationFile">File path.</param>
        /// <exception cref="ArgumentException"><paramref name="pDestinationFile" /> is null or empty.</exception>
        /// <returns>Asynchronous task.</returns>
        public async Task DownloadPageImageToFileAsync(MCode  pPage,
                                                       String pDestinationFile)
        {
            if (String.IsNullOrWhiteSpace(pDestinationFile))
            {
                throw new ArgumentException("Destination file name is null or empty", nameof(pDestinationFile));
            }
            
            using (BinaryData bd = await DownloadPageImageAsync(pPage))
            {
                string dir = Path.GetDirectoryName(pDestinationFile);
                if (!String.IsNullOrWhiteSpace(dir) && !Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }

                bd.CopyToUnmanagedFile(pDestinationFile);
            }
        }

        /// <summary>
        /// Update a batch.<br />
        /// Can be also used to change information in the batch.
        /// </summary>
        /// <param name="pBatchprocessing">Batchprocessing ID.</param>
        /// <param name="pData">Update data.</param>
        public void UpdateBatch(MCode                   pBatchprocessing,
                                MSIBatchUpdateData      pData)
        {
            // The body is the update data. The typed result is ignored because this method returns
            // nothing.
            Connection.SendPost<object>("/database/code({database})/batchprocessing/code({batchprocessing})",
                                        new[] {"batchprocessing"},
                                        new IMessage[] {pBatchprocessing},
                                        pData);
        }

        /// <summary>
        /// Update a batch.<br />
        /// Can be also used to change information in the batch.
        /// </summary>
        /// <param name="pBatchprocessing">Batchprocessing ID.</param>
        /// <param name="pData">Update data.</param>
        /// <returns>Asynchronous task.</returns>
        public Task UpdateBatchAsync(MCode               pBatchprocessing,
                                     MSIBatchUpdateData  pData)
        {
            return Connection.SendPostAsync<object>("/database/code({database})/batchprocessing/code({batchprocessing})",
                                                    new[] {"batchprocessing"},
                                                    new IMessage[] {pBatchprocessing},
                                                    pData);
        }

        /// <summary>
        /// Commit a batch, triggering processing and collect results.
        /// </summary>
        /// <param name="pBatchprocessing">Batchprocessing ID.</param>
        public void CommitBatch(MCode pBatchprocessing)
        {
            // No body is sent. The action is chosen only by the last path segment (commit,
            // rollback, retry or cancel).
            Connection.SendPost<object>("/database/code({database})/batchprocessing/code({batchprocessing})/commit",
                                        new[] {"batchprocessing"},
                                        new IMessage[] {pBatchprocessing},
                                        null);
        }

        /// <summary>
        /// Commit a batch, triggering processing and collect results.
        /// </summary>
        /// <param name="pBatchprocessing">Batchprocessing ID.</param>
        /// <returns>Asynchronous task.</returns>
        public Task CommitBatchAsync(MCode pBatchprocessing)
        {
            return Connection.SendPostAsync<object>("/database/code({database})/batchprocessing/code({batchprocessing})/commit",
                                                    new[] {"batchprocessing"},
                                                    new IMessage[] {pBatchprocessing},
                                                    null);
        }

        /// <summary>
        /// Revert batch to uploading phase.
        /// </summary>
        /// <param name="pBatchprocessing">Batchprocessing ID.</param>
        public void RollbackBatch(MCode pBatchprocessing)
        {
            // No body is sent. This moves the batch back to the uploading phase so that units,
            // documents and pages can be changed again.
            Connection.SendPost<object>("/database/code({database})/batchprocessing/code({batchprocessing})/rollback",
                                        new[] {"batchprocessing"},
                                        new IMessage[] {pBatchprocessing},
                                        null);
        }

        /// <summary>
        /// Revert batch to uploading phase.
        /// </summary>
        /// <param name="pBatchprocessing">Batchprocessing ID.</param>
        /// <returns>Asynchronous task.</returns>
        public Task RollbackBatchAsync(MCode pBatchprocessing)
        {
            return Connection.SendPostAsync<object>("/database/code({database})/batchprocessing/code({batchprocessing})/rollback",
                                                    new[] {"batchprocessing"},
                                                    new IMessage[] {pBatchprocessing},
                                                    null);
        }
        
        /// <summary>
        /// Restart all tasks for a batchprocessing.
        /// </summary>
        /// <param name="pBatchprocessing">Batchprocessing ID.</param>
        public void RetryBatch(MCode pBatchprocessing)
        {
            // No body is sent. All tasks of the batch are restarted.
            Connection.SendPost<object>("/database/code({database})/batchprocessing/code({batchprocessing})/retry",
                                        new[] {"batchprocessing"},
                                        new IMessage[] {pBatchprocessing},
                                        null);
        }
        
        /// <summary>
        /// Restart all tasks for a batchprocessing.
        /// </summary>
        /// <param name="pBatchprocessing">Batchprocessing ID.</param>
        /// <returns>Asynchronous task.</returns>
        public Task RetryBatchAsync(MCode pBatchprocessing)
        {
            return Connection.SendPostAsync<object>("/database/code({database})/batchprocessing/code({batchprocessing})/retry",
                                                    new[] {"batchprocessing"},
                                                    new IMessage[] {pBatchprocessing},
                                                    null);
        }

        /// <summary>
        /// Cancel a batch.
        /// </summary>
        /// <param name="pBatchprocessing">Batchprocessing ID.</param>
        public void CancelBatch(MCode pBatchprocessing)
        {
            // No body is sent.
            Connection.SendPost<object>("/database/code({database})/batchprocessing/code({batchprocessing})/cancel",
                                        new[] {"batchprocessing"},
                                        new IMessage[] {pBatchprocessing},
                                        null);
        }
        
        /// <summary>
        /// Cancel a batch.
        /// </summary>
        /// <param name="pBatchprocessing">Batchprocessing ID.</param>
        /// <returns>Asynchronous task.</returns>
        public Task CancelBatchAsync(MCode pBatchprocessing)
        {
            return Connection.SendPostAsync<object>("/database/code({database})/batchprocessing/code({batchprocessing})/cancel",
                                                    new[] {"batchprocessing"},
                                                    new IMessage[] {pBatchprocessing},
                                                    null);
        }

        /// <summary>
        /// Delete a batch.
        /// </summary>
        /// <param name="pBatchprocessing">Batchprocessing ID.</param>
        public void DeleteBatch(MCode pBatchprocessing)
        {
            // This deletes the batch resource itself. The unit, document and page deletes below
            // address children by their full path.
            Connection.SendDelete<object>("/database/code({database})/batchprocessing/code({batchprocessing})",
                                          new[] {"batchprocessing"},
                                          new IMessage[] {pBatchprocessing});
        }
        
        /// <summary>
        /// Delete a batch.
        /// </summary>
        /// <param name="pBatchprocessing">Batchprocessing ID.</param>
        /// <returns>Asynchronous task.</returns>
        public Task DeleteBatchAsync(MCode pBatchprocessing)
        {
            return Connection.SendDeleteAsync<object>("/database/code({database})/batchprocessing/code({batchprocessing})",
                                                      new[] {"batchprocessing"},
                                                      new IMessage[] {pBatchprocessing});
        }
        
        /// <summary>
        /// Add a unit to a batch.
        /// </summary>
        /// <param name="pBatchprocessing">Batchprocessing ID.</param>
        /// <param name="pUnit">Batchprocessing unit data.</param>
        /// <returns>New unit ID.</returns>
        public MCode AddUnit(MCode                pBatchprocessing,
                             MSIUnitCreateData    pUnit)
        {
            // Units are created under a batch. The returned code is the ID to use as pUnit in
            // later calls.
            return Connection.SendPost<MCode>("/database/code({database})/batchprocessing/code({batchprocessing})/unit",
                                              new[] {"batchprocessing"},
                                              new IMessage[] {pBatchprocessing},
                                              pUnit);
        }

        /// <summary>
        /// Add a unit to a batch.
        /// </summary>
        /// <param name="pBatchprocessing">Batchprocessing ID.</param>
        /// <param name="pUnit">Batchprocessing unit data.</param>
        /// <returns>Task with the new unit ID.</returns>
        public Task<MCode> AddUnitAsync(MCode                pBatchprocessing,
                                        MSIUnitCreateData    pUnit)
        {
            return Connection.SendPostAsync<MCode>("/database/code({database})/batchprocessing/code({batchprocessing})/unit",
                                                   new[] {"batchprocessing"},
                                                   new IMessage[] {pBatchprocessing},
                                                   pUnit);
        }

        /// <summary>
        /// Loads short info for a unit.
        /// </summary>
        /// <param name="pBatchprocessing">Batchprocessing ID.</param>
        /// <param name="pUnit">Unit ID.</param>
        /// <returns>Unit info.</returns>
        public MSIUnitShortInfo LoadUnitShortInfo(MCode pBatchprocessing, MCode pUnit)
        {
            // Each ID in the name array is bound by position to the value array. Swapping
            // pBatchprocessing and pUnit would address a different resource.
            return Connection.SendGet<MSIUnitShortInfo>("/database/code({database})/batchprocessing/code({batchprocessing})/unit/code({unit})",
                                                        new[] {"batchprocessing", "unit"},
                                                        new IMessage[] {pBatchprocessing, pUnit},
                                                        new[] {"format"},
                                                        new IMessage[] {new MCode("shortinfo")});
        }
        
        /// <summary>
        /// Loads short info for a unit.
        /// </summary>
        /// <param name="pBatchprocessing">Batchprocessing ID.</param>
        /// <param name="pUnit">Unit ID.</param>
        /// <returns>Task with the unit info.</returns>
        public Task<MSIUnitShortInfo> LoadUnitShortInfoAsync(MCode pBatchprocessing, MCode pUnit)
        {
            return Connection.SendGetAsync<MSIUnitShortInfo>("/database/code({database})/batchprocessing/code({batchprocessing})/unit/code({unit})",
                                                             new[] {"batchprocessing", "unit"},
                                                             new IMessage[] {pBatchprocessing, pUnit},
                                                             new[] {"format"},
                                                             new IMessage[] {new MCode("shortinfo")});
        }

        /// <summary>
        /// Loads detail for a unit.
        /// </summary>
        /// <param name="pBatchprocessing">Batchprocessing ID.</param>
        /// <param name="pUnit">Unit ID.</param>
        /// <returns>Unit info.</returns>
        public MSIUnitInfo LoadUnitInfo(MCode pBatchprocessing, MCode pUnit)
        {
            return Connection.SendGet<MSIUnitInfo>("/database/code({database})/batchprocessing/code({batchprocessing})/unit/code({unit})",
                                                   new[] {"batchprocessing", "unit"},
                                                   new IMessage[] {pBatchprocessing, pUnit},
                                                   new[] {"format"},
                                                   new IMessage[] {new MCode("info")});
        }

        /// <summary>
        /// Loads detail for a unit.
        /// </summary>
        /// <param name="pBatchprocessing">Batchprocessing ID.</param>
        /// <param name="pUnit">Unit ID.</param>
        /// <returns>Task with the unit info.</returns>
        public Task<MSIUnitInfo> LoadUnitInfoAsync(MCode pBatchprocessing, MCode pUnit)
        {
            return Connection.SendGetAsync<MSIUnitInfo>("/database/code({database})/batchprocessing/code({batchprocessing})/unit/code({unit})",
                                                        new[] {"batchprocessing", "unit"},
                                                        new IMessage[] {pBatchprocessing, pUnit},
                                                        new[] {"format"},
                                                        new IMessage[] {new MCode("info")});
        }
        
        /// <summary>
        /// Update a batchprocessing unit.<br />
        /// Can be also used to change its metadata.
        /// </summary>
        /// <param name="pBatchprocessing">Batchprocessing ID.</param>
        /// <param name="pUnit">Unit ID.</param>
        /// <param name="pData">Update data.</param>
        public void UpdateUnit(MCode                    pBatchprocessing,
                               MCode                    pUnit,
                               MSIUnitUpdateData        pData)
        {
            Connection.SendPost<object>("/database/code({database})/batchprocessing/code({batchprocessing})/unit/code({unit})",
                                        new[] {"batchprocessing", "unit"},
                                        new IMessage[] {pBatchprocessing, pUnit},
                                        pData);
        }

        /// <summary>
        /// Update a batchprocessing unit.<br />
        /// Can be also used to change its metadata.
        /// </summary>
        /// <param name="pBatchprocessing">Batchprocessing ID.</param>
        /// <param name="pUnit">Unit ID.</param>
        /// <param name="pData">Update data.</param>
        /// <returns>Asynchronous task.</returns>
        public Task UpdateUnitAsync(MCode                 pBatchprocessing,
                                    MCode                 pUnit,
                                    MSIUnitUpdateData     pData)
        {
            return Connection.SendPostAsync<object>("/database/code({database})/batchprocessing/code({batchprocessing})/unit/code({unit})",
                                                    new[] {"batchprocessing", "unit"},
                                                    new IMessage[] {pBatchprocessing, pUnit},
                                                    pData);
        }

        /// <summary>
        /// Delete a batchprocessing unit ( and any associated files ).
        /// </summary>
        /// <param name="pBatchprocessing">Batchprocessing ID.</param>
        /// <param name="pUnit">Unit ID.</param>
        public void DeleteUnit(MCode pBatchprocessing, MCode pUnit)
        {
            // Deleting a unit also removes its associated files.
            Connection.SendDelete<object>("/database/code({database})/batchprocessing/code({batchprocessing})/unit/code({unit})",
                                          new[] {"batchprocessing", "unit"},
                                          new IMessage[] {pBatchprocessing, pUnit});
        }

        /// <summary>
        /// Delete a batchprocessing unit ( and any associated files ).
        /// </summary>
        /// <param name="pBatchprocessing">Batchprocessing ID.</param>
        /// <param name="pUnit">Unit ID.</param>
        /// <returns>Asynchronous task.</returns>
        public Task DeleteUnitAsync(MCode pBatchprocessing, MCode pUnit)
        {
            return Connection.SendDeleteAsync<object>("/database/code({database})/batchprocessing/code({batchprocessing})/unit/code({unit})",
                                                      new[] {"batchprocessing", "unit"},
                                                      new IMessage[] {pBatchprocessing, pUnit});
        }
        
        /// <summary>
        /// Add a document to a unit.
        /// </summary>
        /// <param name="pBatchprocessing">Batchprocessing ID.</param>
        /// <param name="pUnit">Unit ID.</param>
        /// <param name="pDocument">Serialized batchprocessing unit document.</param>
        /// <returns>New document ID.</returns>
        public MCode AddDocument(MCode                    pBatchprocessing,
                                 MCode                    pUnit,
                                 MSIDocumentCreateData    pDocument)
        {
            // The returned code is the document ID needed for uploads and for adding pages.
            return Connection.SendPost<MCode>("/database/code({database})/batchprocessing/code({batchprocessing})/unit/code({unit})/document",
                                              new[] {"batchprocessing", "unit"},
                                              new IMessage[] {pBatchprocessing, pUnit},
                                              pDocument);
        }
        
        /// <summary>
        /// Add a document to a unit.
        /// </summary>
        /// <param name="pBatchprocessing">Batchprocessing ID.</param>
        /// <param name="pUnit">Unit ID.</param>
        /// <param name="pDocument">Serialized batchprocessing unit document.</param>
        /// <returns>Task with the new document ID.</returns>
        public Task<MCode> AddDocumentAsync(MCode                    pBatchprocessing,
                                            MCode                    pUnit,
                                            MSIDocumentCreateData    pDocument)
        {
            return Connection.SendPostAsync<MCode>("/database/code({database})/batchprocessing/code({batchprocessing})/unit/code({unit})/document",
                                                   new[] {"batchprocessing", "unit"},
                                                   new IMessage[] {pBatchprocessing, pUnit},
                                                   pDocument);
        }

        /// <summary>
        /// Loads short info for a document.
        /// </summary>
        /// <param name="pBatchprocessing">Batchprocessing ID.</param>
        /// <param name="pUnit">Unit ID.</param>
        /// <param name="pDocument">Document ID.</param>
        /// <returns>Document info.</returns>
        public MSIDocumentShortInfo LoadDocumentShortInfo(MCode pBatchprocessing, MCode pUnit, MCode pDocument)
        {
            return Connection.SendGet<MSIDocumentShortInfo>("/database/code({database})/batchprocessing/code({batchprocessing})/unit/code({unit})/document/code({document})",
                                                            new[] {"batchprocessing", "unit", "document"},
                                                            new IMessage[] {pBatchprocessing, pUnit, pDocument},
                                                            new[] {"format"},
                                                            new IMessage[] {new MCode("shortinfo")});
        }
        
        /// <summary>
        /// Loads short info for a document.
        /// </summary>
        /// <param name="pBatchprocessing">Batchprocessing ID.</param>
        /// <param name="pUnit">Unit ID.</param>
        /// <param name="pDocument">Document ID.</param>
        /// <returns>Task with the document info.</returns>
        public Task<MSIDocumentShortInfo> LoadDocumentShortInfoAsync(MCode pBatchprocessing, MCode pUnit, MCode pDocument)
        {
            return Connection.SendGetAsync<MSIDocumentShortInfo>("/database/code({database})/batchprocessing/code({batchprocessing})/unit/code({unit})/document/code({document})",
                                                                 new[] {"batchprocessing", "unit", "document"},
                                                                 new IMessage[] {pBatchprocessing, pUnit, pDocument},
                                                                 new[] {"format"},
                                                                 new IMessage[] {new MCode("shortinfo")});
        }

        /// <summary>
        /// Loads detail for a document.
        /// </summary>
        /// <param name="pBatchprocessing">Batchprocessing ID.</param>
        /// <param name="pUnit">Unit ID.</param>
        /// <param name="pDocument">Document ID.</param>
        /// <returns>Document info.</returns>
        public MSIDocumentInfo LoadDocumentInfo(MCode pBatchprocessing, MCode pUnit, MCode pDocument)
        {
            return Connection.SendGet<MSIDocumentInfo>("/database/code({database})/batchprocessing/code({batchprocessing})/unit/code({unit})/document/code({document})",
                                                       new[] {"batchprocessing", "unit", "document"},
                                                       new IMessage[] {pBatchprocessing, pUnit, pDocument},
                                                       new[] {"format"},
                                                       new IMessage[] {new MCode("info")});
        }

        /// <summary>
        /// Loads detail for a document.
        /// </summary>
        /// <param name="pBatchprocessing">Batchprocessing ID.</param>
        /// <param name="pUnit">Unit ID.</param>
        /// <param name="pDocument">Document ID.</param>
        /// <returns>Task with the document info.</returns>
        public Task<MSIDocumentInfo> LoadDocumentInfoAsync(MCode pBatchprocessing, MCode pUnit, MCode pDocument)
        {
            return Connection.SendGetAsync<MSIDocumentInfo>("/database/code({database})/batchprocessing/code({batchprocessing})/unit/code({unit})/document/code({document})",
                                                            new[] {"batchprocessing", "unit", "document"},
                                                            new IMessage[] {pBatchprocessing, pUnit, pDocument},
                                                            new[] {"format"},
                                                            new IMessage[] {new MCode("info")});
        }
        
        /// <summary>
        /// Upload a document.<br />
        /// Supported formats: PDF, TIFF, JPEG, PNG. The server will detect automatically the format.<br />
        /// Multipage TIFF ( or PDF ) will automatically be splitted in several pages in the batch processing.
        /// </summary>
        /// <param name="pBatchprocessing">Batchprocessing ID.</param>
        /// <param name="pUnit">Unit ID.</param>
        /// <param name="pDocument">Document ID.</param>
        /// <param name="pDataToUpload">The data to upload.</param>
        public void UploadDocument(MCode       pBatchprocessing,
                                   MCode       pUnit,
                                   MCode       pDocument,
                                   BinaryData  pDataToUpload)
        {
            // The same file route is used by DownloadDocument with GET. Here PUT replaces the
            // document content.
            Connection.SendPutFile<object>("/database/code({database})/batchprocessing/code({batchprocessing})/unit/code({unit})/document/code({document})/file",
                                           new[] {"batchprocessing", "unit", "document"},
                                           new IMessage[] {pBatchprocessing, pUnit, pDocument},
                                           pDataToUpload);
        }

        /// <summary>
        /// Upload a document.<br />
        /// Supported formats: PDF, TIFF, JPEG, PNG. The server will detect automatically the format.<br />
        /// Multipage TIFF ( or PDF ) will automatically be splitted in several pages in the batch processing.
        /// </summary>
        /// <param name="pBatchprocessing">Batchprocessing ID.</param>
        /// <param name="pUnit">Unit ID.</param>
        /// <param name="pDocument">Document ID.</param>
        /// <param name="pFileToUpload">Path to file to upload.</param>
        /// <exception cref="ArgumentException"><paramref name="pFileToUpload" /> is empty or null.</exception>
        /// <exception cref="FileNotFoundException"><paramref name="pFileToUpload" /> not found.</exception>
        public void UploadDocumentFromFile(MCode       pBatchprocessing,
                                           MCode       pUnit,
                                           MCode       pDocument,
                                           String      pFileToUpload)
        {
            // Whitespace-only names are rejected as well as null or empty ones.
            if (String.IsNullOrWhiteSpace(pFileToUpload))
            {
                throw new ArgumentException("File name to upload is null or empty", nameof(pFileToUpload));
            }
            
            if (!File.Exists(pFileToUpload))
            {
                throw new FileNotFoundException("File to upload not found", pFileToUpload);
            }
            
            // The file is checked for existence first, so a missing path fails with
            // FileNotFoundException before any request is built.
            using (BinaryData bd = new BinaryData(pFileToUpload, false))
            {
                UploadDocument(pBatchprocessing, pUnit, pDocument, bd);
            }
        }

        /// <summary>
        /// Upload a document.<br />
        /// Supported formats: PDF, TIFF, JPEG, PNG. The server will detect automatically the format.<br />
        /// Multipage TIFF ( or PDF ) will automatically be splitted in several pages in the batch processing.
        /// </summary>
        /// <param name="pBatchprocessing">Batchprocessing ID.</param>
        /// <param name="pUnit">Unit ID.</param>
        /// <param name="pDocument">Document ID.</param>
        /// <param name="pDataToUpload">The data to upload.</param>
        /// <returns>Asynchronous task.</returns>
        public Task UploadDocumentAsync(MCode       pBatchprocessing,
                                        MCode       pUnit,
                                        MCode       pDocument,
                                        BinaryData  pDataToUpload)
        {
            return Connection.SendPutFileAsync<object>("/database/code({database})/batchprocessing/code({batchprocessing})/unit/code({unit})/document/code({document})/file",
                                                       new[] {"batchprocessing", "unit", "document"},
                                                       new IMessage[] {pBatchprocessing, pUnit, pDocument},
                                                       pDataToUpload);
        }

        /// <summary>
        /// Upload a document.<br />
        /// Supported formats: PDF, TIFF, JPEG, PNG. The server will detect automatically the format.<br />
        /// Multipage TIFF ( or PDF ) will automatically be splitted in several pages in the batch processing.
        /// </summary>
        /// <param name="pBatchprocessing">Batchprocessing ID.</param>
        /// <param name="pUnit">Unit ID.</param>
        /// <param name="pDocument">Document ID.</param>
        /// <param name="pFileToUpload">Path to file to upload.</param>
        /// <exception cref="ArgumentException"><paramref name="pFileToUpload" /> is empty or null.</exception>
        /// <exception cref="FileNotFoundException"><paramref name="pFileToUpload" /> not found.</exception>
        /// <returns>Asynchronous task.</returns>
        public async Task UploadDocumentFromFileAsync(MCode       pBatchprocessing,
                                                      MCode       pUnit,
                                                      MCode       pDocument,
                                                      String      pFileToUpload)
        {
            if (String.IsNullOrWhiteSpace(pFileToUpload))
            {
                throw new ArgumentException("File name to upload is null or empty", nameof(pFileToUpload));
            }
            
            if (!File.Exists(pFileToUpload))
            {
                throw new FileNotFoundException("File to upload not found", pFileToUpload);
            }
            
            using (BinaryData bd = new BinaryData(pFileToUpload, false))
            {
                // The await must stay inside the using block. If the task were returned instead,
                // the data would be disposed while the upload was still reading it.
                await UploadDocumentAsync(pBatchprocessing, pUnit, pDocument, bd);
            }
        }

        /// <summary>
        /// Download the content of a document.
        /// </summary>
        /// <param name="pBatchprocessing">Batchprocessing ID.</param>
        /// <param name="pUnit">Unit ID.</param>
        /// <param name="pDocument">Document ID.</param>
        /// <returns>Content.</returns>
        public BinaryData DownloadDocument(MCode pBatchprocessing, MCode pUnit, MCode pDocument)
        {
            return Connection.SendGet<BinaryData>("/database/code({database})/batchprocessing/code({batchprocessing})/unit/code({unit})/document/code({document})/file",
                                                  new[] {"batchprocessing", "unit", "document"},
                                                  new IMessage[] {pBatchprocessing, pUnit, pDocument},
                                                  new string[0],
                                                  new IMessage[0]);
        }
        
        /// <summary>
        /// Download the content of a document to a file.
        /// </summary>
        /// <param name="pBatchprocessing">Batchprocessing ID.</param>
        /// <param name="pUnit">Unit ID.</param>
        /// <param name="pDocument">Document ID.</param>
        /// <param name="pDestinationFile">File path.</param>
        /// <exception cref="ArgumentException"><paramref name="pDestinationFile" /> is null or empty.</exception>
        public void DownloadDocumentToFile(MCode  pBatchprocessing,
                                           MCode  pUnit,
                                           MCode  pDocument,
                                           String pDestinationFile)
        {
            if (String.IsNullOrWhiteSpace(pDestinationFile))
            {
                throw new ArgumentException("Destination file name is null or empty", nameof(pDestinationFile));
            }
            
            using (BinaryData bd = DownloadDocument(pBatchprocessing, pUnit, pDocument))
            {
                string dir = Path.GetDirectoryName(pDestinationFile);
                if (!String.IsNullOrWhiteSpace(dir) && !Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }

                bd.CopyToUnmanagedFile(pDestinationFile);
            }
        }

        /// <summary>
        /// Download the content of a document.
        /// </summary>
        /// <param name="pBatchprocessing">Batchprocessing ID.</param>
        /// <param name="pUnit">Unit ID.</param>
        /// <param name="pDocument">Document ID.</param>
        /// <returns>Task with the content.</returns>
        public Task<BinaryData> DownloadDocumentAsync(MCode pBatchprocessing, MCode pUnit, MCode pDocument)
        {
            return Connection.SendGetAsync<BinaryData>("/database/code({database})/batchprocessing/code({batchprocessing})/unit/code({unit})/document/code({document})/file",
                                                       new[] {"batchprocessing", "unit", "document"},
                                                       new IMessage[] {pBatchprocessing, pUnit, pDocument},
                                                       new string[0],
                                                       new IMessage[0]);
        }
        
        /// <summary>
        /// Download the content of a document to a file.
        /// </summary>
        /// <param name="pBatchprocessing">Batchprocessing ID.</param>
        /// <param name="pUnit">Unit ID.</param>
        /// <param name="pDocument">Document ID.</param>
        /// <param name="pDestinationFile">File path.</param>
        /// <returns>Asynchronous task.</returns>
        /// <exception cref="ArgumentException"><paramref name="pDestinationFile" /> is null or empty.</exception>
        public async Task DownloadDocumentToFileAsync(MCode  pBatchprocessing,
                                                      MCode  pUnit,
                                                      MCode  pDocument,
                                                      String pDestinationFile)
        {
            if (String.IsNullOrWhiteSpace(pDestinationFile))
            {
                throw new ArgumentException("Destination file name is null or empty", nameof(pDestinationFile));
            }
            
            using (BinaryData bd = await DownloadDocumentAsync(pBatchprocessing, pUnit, pDocument))
            {
                string dir = Path.GetDirectoryName(pDestinationFile);
                if (!String.IsNullOrWhiteSpace(dir) && !Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }

                bd.CopyToUnmanagedFile(pDestinationFile);
            }
        }

        /// <summary>
        /// Update a batchprocessing document.<br />
        /// Can be also used to change its metadata.
        /// </summary>
        /// <param name="pBatchprocessing">Batchprocessing ID.</param>
        /// <param name="pUnit">Unit ID.</param>
        /// <param name="pDocument">Document ID.</param>
        /// <param name="pData">Update data.</param>
        public void UpdateDocument(MCode                    pBatchprocessing,
                                   MCode                    pUnit,
                                   MCode                    pDocument,
                                   MSIDocumentUpdateData    pData)
        {
            Connection.SendPost<object>("/database/code({database})/batchprocessing/code({batchprocessing})/unit/code({unit})/document/code({document})",
                                        new[] {"batchprocessing", "unit", "document"},
                                        new IMessage[] {pBatchprocessing, pUnit, pDocument},
                                        pData);
        }

        /// <summary>
        /// Update a batchprocessing document.<br />
        /// Can be also used to change its metadata.
        /// </summary>
        /// <param name="pBatchprocessing">Batchprocessing ID.</param>
        /// <param name="pUnit">Unit ID.</param>
        /// <param name="pDocument">Document ID.</param>
        /// <param name="pData">Update data.</param>
        /// <returns>Asynchronous task.</returns>
        public Task UpdateDocumentAsync(MCode                    pBatchprocessing,
                                        MCode                    pUnit,
                                        MCode                    pDocument,
                                        MSIDocumentUpdateData    pData)
        {
            return Connection.SendPostAsync<object>("/database/code({database})/batchprocessing/code({batchprocessing})/unit/code({unit})/document/code({document})",
                                                    new[] {"batchprocessing", "unit", "document"},
                                                    new IMessage[] {pBatchprocessing, pUnit, pDocument},
                                                    pData);
        }

        /// <summary>
        /// Delete a document ( and any associated files ).
        /// </summary>
        /// <param name="pBatchprocessing">Batchprocessing ID.</param>
        /// <param name="pUnit">Unit ID.</param>
        /// <param name="pDocument">Document ID.</param>
        public void DeleteDocument(MCode pBatchprocessing, MCode pUnit, MCode pDocument)
        {
            // Deleting a document also removes its associated files.
            Connection.SendDelete<object>("/database/code({database})/batchprocessing/code({batchprocessing})/unit/code({unit})/document/code({document})",
                                          new[] {"batchprocessing", "unit", "document"},
                                          new IMessage[] {pBatchprocessing, pUnit, pDocument});
        }

        /// <summary>
        /// Delete a document ( and any associated files ).
        /// </summary>
        /// <param name="pBatchprocessing">Batchprocessing ID.</param>
        /// <param name="pUnit">Unit ID.</param>
        /// <param name="pDocument">Document ID.</param>
        /// <returns>Asynchronous task.</returns>
        public Task DeleteDocumentAsync(MCode pBatchprocessing, MCode pUnit, MCode pDocument)
        {
            return Connection.SendDeleteAsync<object>("/database/code({database})/batchprocessing/code({batchprocessing})/unit/code({unit})/document/code({document})",
                                                      new[] {"batchprocessing", "unit", "document"},
                                                      new IMessage[] {pBatchprocessing, pUnit, pDocument});
        }

        /// <summary>
        /// Add a page to a document.
        /// </summary>
        /// <param name="pBatchprocessing">Batchprocessing ID.</param>
        /// <param name="pUnit">Unit ID.</param>
        /// <param name="pDocument">Document ID.</param>
        /// <param name="pPage">Serialized batchprocessing unit document page.</param>
        /// <returns>New page ID.</returns>
        public MCode AddPage(MCode               pBatchprocessing,
                             MCode               pUnit,
                             MCode               pDocument,
                             MSIPageCreateData   pPage)
        {
            // The returned code is the page ID needed for UploadPage and the page downloads.
            return Connection.SendPost<MCode>("/database/code({database})/batchprocessing/code({batchprocessing})/unit/code({unit})/document/code({document})/page",
                                              new[] {"batchprocessing", "unit", "document"},
                                              new IMessage[] {pBatchprocessing, pUnit, pDocument},
                                              pPage);
        }

        /// <summary>
        /// Add a page to a document.
        /// </summary>
        /// <param name="pBatchprocessing">Batchprocessing ID.</param>
        /// <param name="pUnit">Unit ID.</param>
        /// <param name="pDocument">Document ID.</param>
        /// <param name="pPage">Serialized batchprocessing unit document page.</param>
        /// <returns>Task with the new page ID.</returns>
        public Task<MCode> AddPageAsync(MCode               pBatchprocessing,
                                        MCode               pUnit,
                                        MCode               pDocument,
                                        MSIPageCreateData   pPage)
        {
            return Connection.SendPostAsync<MCode>("/database/code({database})/batchprocessing/code({batchprocessing})/unit/code({unit})/document/code({document})/page",
                                                   new[] {"batchprocessing", "unit", "document"},
                                                   new IMessage[] {pBatchprocessing, pUnit, pDocument},
                                                   pPage);
        }

        /// <summary>
        /// Loads short info for a page.
        /// </summary>
        /// <param name="pBatchprocessing">Batchprocessing ID.</param>
        /// <param name="pUnit">Unit ID.</param>
        /// <param name="pDocument">Document ID.</param>
        /// <param name="pPage">Page ID.</param>
        /// <returns>Requested page.</returns>
        public MSIPageShortInfo LoadPageShortInfo(MCode pBatchprocessing, MCode pUnit, MCode pDocument, MCode pPage)
        {
            // The four IDs must be given in the order batch, unit, document, page to match the
            // path placeholders.
            return Connection.SendGet<MSIPageShortInfo>("/database/code({database})/batchprocessing/code({batchprocessing})/unit/code({unit})/document/code({document})/page/code({page})",
                                                        new[] {"batchprocessing", "unit", "document", "page"},
                                                        new IMessage[] {pBatchprocessing, pUnit, pDocument, pPage},
                                                        new[] {"format"},
                                                        new IMessage[] {new MCode("shortinfo")});
        }

        /// <summary>
        /// Loads short info for a page.
        /// </summary>
        /// <param name="pBatchprocessing">Batchprocessing ID.</param>
        /// <param name="pUnit">Unit ID.</param>
        /// <param name="pDocument">Document ID.</param>
        /// <param name="pPage">Page ID.</param>
        /// <returns>Task with the requested page.</returns>
        public Task<MSIPageShortInfo> LoadPageShortInfoAsync(MCode pBatchprocessing, MCode pUnit, MCode pDocument, MCode pPage)
        {
            return Connection.SendGetAsync<MSIPageShortInfo>("/database/code({database})/batchprocessing/code({batchprocessing})/unit/code({unit})/document/code({document})/page/code({page})",
                                                             new[] {"batchprocessing", "unit", "document", "page"},
                                                             new IMessage[] {pBatchprocessing, pUnit, pDocument, pPage},
                                                             new[] {"format"},
                                                             new IMessage[] {new MCode("shortinfo")});
        }

        /// <summary>
        /// Loads detail for a page.
        /// </summary>
        /// <param name="pBatchprocessing">Batchprocessing ID.</param>
        /// <param name="pUnit">Unit ID.</param>
        /// <param name="pDocument">Document ID.</param>
        /// <param name="pPage">Page ID.</param>
        /// <returns>Requested page.</returns>
        public MSIPageInfo LoadPageInfo(MCode pBatchprocessing, MCode pUnit, MCode pDocument, MCode pPage)
        {
            return Connection.SendGet<MSIPageInfo>("/database/code({database})/batchprocessing/code({batchprocessing})/unit/code({unit})/document/code({document})/page/code({page})",
                                                   new[] {"batchprocessing", "unit", "document", "page"},
                                                   new IMessage[] {pBatchprocessing, pUnit, pDocument, pPage},
                                                   new[] {"format"},
                                                   new IMessage[] {new MCode("info")});
        }

        /// <summary>
        /// Loads detail for a page.
        /// </summary>
        /// <param name="pBatchprocessing">Batchprocessing ID.</param>
        /// <param name="pUnit">Unit ID.</param>
        /// <param name="pDocument">Document ID.</param>
        /// <param name="pPage">Page ID.</param>
        /// <returns>Task with the requested page.</returns>
        public Task<MSIPageInfo> LoadPageInfoAsync(MCode pBatchprocessing, MCode pUnit, MCode pDocument, MCode pPage)
        {
            return Connection.SendGetAsync<MSIPageInfo>("/database/code({database})/batchprocessing/code({batchprocessing})/unit/code({unit})/document/code({document})/page/code({page})",
                                                        new[] {"batchprocessing", "unit", "document", "page"},
                                                        new IMessage[] {pBatchprocessing, pUnit, pDocument, pPage},
                                                        new[] {"format"},
                                                        new IMessage[] {new MCode("info")});
        }
        
        /// <summary>
        /// Set the page bitmap.
        /// </summary>
        /// <param name="pBatchprocessing">Batchprocessing ID.</param>
        /// <param name="pUnit">Unit ID.</param>
        /// <param name="pDocument">Document ID.</param>
        /// <param name="pPage">Page ID.</param>
        /// <param name="pDataToUpload">The data to upload.</param>
        public void UploadPage(MCode       pBatchprocessing,
                               MCode       pUnit,
                               MCode       pDocument,
                               MCode       pPage,
                               BinaryData  pDataToUpload)
        {
            // PUT on the page file route sets the page bitmap. DownloadPage reads the same route
            // with GET.
            Connection.SendPutFile<object>("/database/code({database})/batchprocessing/code({batchprocessing})/unit/code({unit})/document/code({document})/page/code({page})/file",
                                           new[] {"batchprocessing", "unit", "document", "page"},
                                           new IMessage[] {pBatchprocessing, pUnit, pDocument, pPage},
                                           pDataToUpload);
        }

        /// <summary>
        /// Set the page bitmap.
        /// </summary>
        /// <param name="pBatchprocessing">Batchprocessing ID.</param>
        /// <param name="pUnit">Unit ID.</param>
        /// <param name="pDocument">Document ID.</param>
        /// <param name="pPage">Page ID.</param>
        /// <param name="pFileToUpload">Path to file to upload.</param>
        /// <exception cref="ArgumentException"><paramref name="pFileToUpload" /> is empty or null.</exception>
        /// <exception cref="FileNotFoundException"><paramref name="pFileToUpload" /> not found.</exception>
        public void UploadPageFromFile(MCode       pBatchprocessing,
                                       MCode       pUnit,
                                       MCode       pDocument,
                                       MCode       pPage,
                                       String      pFileToUpload)
        {
            // Whitespace-only names are rejected as well as null or empty ones.
            if (String.IsNullOrWhiteSpace(pFileToUpload))
            {
                throw new ArgumentException("File name to upload is null or empty", nameof(pFileToUpload));
            }
            
            if (!File.Exists(pFileToUpload))
            {
                throw new FileNotFoundException("File to upload not found", pFileToUpload);
            }
            
            // The data is disposed as soon as the upload call returns or throws.
            using (BinaryData bd = new BinaryData(pFileToUpload, false))
            {
                UploadPage(pBatchprocessing, pUnit, pDocument, pPage, bd);
            }
        }

        /// <summary>
        /// Set the page bitmap.
        /// </summary>
        /// <param name="pBatchprocessing">Batchprocessing ID.</param>
        /// <param name="pUnit">Unit ID.</param>
        /// <param name="pDocument">Document ID.</param>
        /// <param name="pPage">Page ID.</param>
        /// <param name="pDataToUpload">The data to upload.</param>
        /// <returns>Asynchronous task.</returns>
        public Task UploadPageAsync(MCode       pBatchprocessing,
                                    MCode       pUnit,
                                    MCode       pDocument,
                                    MCode       pPage,
                                    BinaryData  pDataToUpload)
        {
            return Connection.SendPutFileAsync<object>("/database/code({database})/batchprocessing/code({batchprocessing})/unit/code({unit})/document/code({document})/page/code({page})/file",
                                                       new[] {"batchprocessing", "unit", "document", "page"},
                                                       new IMessage[] {pBatchprocessing, pUnit, pDocument, pPage},
                                                       pDataToUpload);
        }

        /// <summary>
        /// Set the page bitmap.
        /// </summary>
        /// <param name="pBatchprocessing">Batchprocessing ID.</param>
        /// <param name="pUnit">Unit ID.</param>
        /// <param name="pDocument">Document ID.</param>
        /// <param name="pPage">Page ID.</param>
        /// <param name="pFileToUpload">Path to file to upload.</param>
        /// <exception cref="ArgumentException"><paramref name="pFileToUpload" /> is empty or null.</exception>
        /// <exception cref="FileNotFoundException"><paramref name="pFileToUpload" /> not found.</exception>
        /// <returns>Asynchronous task.</returns>
        public async Task UploadPageFromFileAsync(MCode       pBatchprocessing,
                                                  MCode       pUnit,
                                                  MCode       pDocument,
                                                  MCode       pPage,
                                                  String      pFileToUpload)
        {
            if (String.IsNullOrWhiteSpace(pFileToUpload))
            {
                throw new ArgumentException("File name to upload is null or empty", nameof(pFileToUpload));
            }
            
            if (!File.Exists(pFileToUpload))
            {
                throw new FileNotFoundException("File to upload not found", pFileToUpload);
            }
            
            using (BinaryData bd = new BinaryData(pFileToUpload, false))
            {
                // The await must stay inside the using block. If the task were returned instead,
                // the data would be disposed while the upload was still reading it.
                await UploadPageAsync(pBatchprocessing, pUnit, pDocument, pPage, bd);
            }
        }

        /// <summary>
        /// Retrieve the content of a page.
        /// </summary>
        /// <param name="pBatchprocessing">Batchprocessing ID.</param>
        /// <param name="pUnit">Unit ID.</param>
        /// <param name="pDocument">Document ID.</param>
        /// <param name="pPage">Page ID.</param>
        /// <returns>Content.</returns>
        public BinaryData DownloadPage(MCode pBatchprocessing, MCode pUnit, MCode pDocument, MCode pPage)
        {
            return Connection.SendGet<BinaryData>("/database/code({database})/batchprocessing/code({batchprocessing})/unit/code({unit})/document/code({document})/page/code({page})/file",
                                                  new[] {"batchprocessing", "unit", "document", "page"},
                                                  new IMessage[] {pBatchprocessing, pUnit, pDocument, pPage},
                                                  new string[0],
                                                  new IMessage[0]);
        }

        /// <summary>
        /// Retrieve the content of a page to a file.
        /// </summary>
        /// <param name="pBatchprocessing">Batchprocessing ID.</param>
        /// <param name="pUnit">Unit ID.</param>
        /// <param name="pDocument">Document ID.</param>
        /// <param name="pPage">Page ID.</param>
        /// <param name="pDestinationFile">File path.</param>
        /// <exception cref="ArgumentException"><paramref name="pDestinationFile" /> is null or empty.</exception>
        public void DownloadPageToFile(MCode  pBatchprocessing,
                                       MCode  pUnit,
                                       MCode  pDocument,
                                       MCode  pPage,
                                       String pDestinationFile)
        {
            if (String.IsNullOrWhiteSpace(pDestinationFile))
            {
                throw new ArgumentException("Destination file name is null or empty", nameof(pDestinationFile));
            }
            
            // The download finishes before the directory is touched. The data is disposed after
            // the copy.
            using (BinaryData bd = DownloadPage(pBatchprocessing, pUnit, pDocument, pPage))
            {
                string dir = Path.GetDirectoryName(pDestinationFile);
                if (!String.IsNullOrWhiteSpace(dir) && !Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }

                bd.CopyToUnmanagedFile(pDestinationFile);
            }
        }
        
        /// <summary>
        /// Retrieve the content of a page.
        /// </summary>
        /// <param name="pBatchprocessing">Batchprocessing ID.</param>
        /// <param name="pUnit">Unit ID.</param>
        /// <param name="pDocument">Document ID.</param>
        /// <param name="pPage">Page ID.</param>
        /// <returns>Task with the content.</returns>
        public Task<BinaryData> DownloadPageAsync(MCode pBatchprocessing, MCode pUnit, MCode pDocument, MCode pPage)
        {
            return Connection.SendGetAsync<BinaryData>("/database/code({database})/batchprocessing/code({batchprocessing})/unit/code({unit})/document/code({document})/page/code({page})/file",
                                                       new[] {"batchprocessing", "unit", "document", "page"},
                                                       new IMessage[] {pBatchprocessing, pUnit, pDocument, pPage},
                                                       new string[0],
                                                       new IMessage[0]);
        }

        /// <summary>
        /// Retrieve the content of a page to a file.
        /// </summary>
        /// <param name="pBatchprocessing">Batchprocessing ID.</param>
        /// <param name="pUnit">Unit ID.</param>
        /// <param name="pDocument">Document ID.</param>
        /// <param name="pPage">Page ID.</param>
        /// <param name="pDestinationFile">File path.</param>
        /// <returns>Asynchronous task.</returns>
        /// <exception cref="ArgumentException"><paramref name="pDestinationFile" /> is null or empty.</exception>
        public async Task DownloadPageToFileAsync(MCode  pBatchprocessing,
                                                  MCode  pUnit,
                                                  MCode  pDocument,
                                                  MCode  pPage,
                                                  String pDestinationFile)
        {
            if (String.IsNullOrWhiteSpace(pDestinationFile))
            {
                throw new ArgumentException("Destination file name is null or empty", nameof(pDestinationFile));
            }
            
            // The download is awaited before the directory check, so nothing is created if the
            // request fails.
            using (BinaryData bd = await DownloadPageAsync(pBatchprocessing, pUnit, pDocument, pPage))
            {
                string dir = Path.GetDirectoryName(pDestinationFile);
                if (!String.IsNullOrWhiteSpace(dir) && !Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }

                bd.CopyToUnmanagedFile(pDestinationFile);
            }
        }

        /// <summary>
        /// Update a batchprocessing page.<br />
        /// Can be also used to change its metadata.
        /// </summary>
        /// <param name="pBatchprocessing">Batchprocessing ID.</param>
        /// <param name="pUnit">Unit ID.</param>
        /// <param name="pDocument">Document ID.</param>
        /// <param name="pPage">Page ID.</param>
        /// <param name="pData">Update data.</param>
        public void UpdatePage(MCode                pBatchprocessing,
                               MCode                pUnit,
                               MCode                pDocument,
                               MCode                pPage,
                               MSIPageUpdateData    pData)
        {
            Connection.SendPost<object>("/database/code({database})/batchprocessing/code({batchprocessing})/unit/code({unit})/document/code({document})/page/code({page})",
                                        new[] {"batchprocessing", "unit", "document", "page"},
                                        new IMessage[] {pBatchprocessing, pUnit, pDocument, pPage},
                                        pData);
        }

        /// <summary>
        /// Update a batchprocessing page.<br />
        /// Can be also used to change its metadata.
        /// </summary>
        /// <param name="pBatchprocessing">Batchprocessing ID.</param>
        /// <param name="pUnit">Unit ID.</param>
        /// <param name="pDocument">Document ID.</param>
        /// <param name="pPage">Page ID.</param>
        /// <param name="pData">Update data.</param>
        /// <returns>Asynchronous task.</returns>
        public Task UpdatePageAsync(MCode                pBatchprocessing,
                                    MCode                pUnit,
                                    MCode                pDocument,
                                    MCode                pPage,
                                    MSIPageUpdateData    pData)
        {
            return Connection.SendPostAsync<object>("/database/code({database})/batchprocessing/code({batchprocessing})/unit/code({unit})/document/code({document})/page/code({page})",
                                                    new[] {"batchprocessing", "unit", "document", "page"},
                                                    new IMessage[] {pBatchprocessing, pUnit, pDocument, pPage},
                                                    pData);
        }

        /// <summary>
        /// Delete a page ( and any associated files ).
        /// </summary>
        /// <param name="pBatchprocessing">Batchprocessing ID.</param>
        /// <param name="pUnit">Unit ID.</param>
        /// <param name="pDocument">Document ID.</param>
        /// <param name="pPage">Page ID.</param>
        public void DeletePage(MCode pBatchprocessing, MCode pUnit, MCode pDocument, MCode pPage)
        {
            // Deleting a page also removes its associated files.
            Connection.SendDelete<object>("/database/code({database})/batchprocessing/code({batchprocessing})/unit/code({unit})/document/code({document})/page/code({page})",
                                          new[] {"batchprocessing", "unit", "document", "page"},
                                          new IMessage[] {pBatchprocessing, pUnit, pDocument, pPage});
        }

        /// <summary>
        /// Delete a page ( and any associated files ).
        /// </summary>
        /// <param name="pBatchprocessing">Batchprocessing ID.</param>
        /// <param name="pUnit">Unit ID.</param>
        /// <param name="pDocument">Document ID.</param>
        /// <param name="pPage">Page ID.</param>
        /// <returns>Asynchronous task.</returns>
        public Task DeletePageAsync(MCode pBatchprocessing, MCode pUnit, MCode pDocument, MCode pPage)
        {
            return Connection.SendDeleteAsync<object>("/database/code({database})/batchprocessing/code({batchprocessing})/unit/code({unit})/document/code({document})/page/code({page})",
                                                      new[] {"batchprocessing", "unit", "document", "page"},
                                                      new IMessage[] {pBatchprocessing, pUnit, pDocument, pPage});
        }
    }
}
