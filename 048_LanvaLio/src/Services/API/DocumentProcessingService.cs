namespace LanvaLio.Services.API
{
  using System;
  using System.Collections.Generic;
  using System.IO;
  using System.Threading.Tasks;
  using LanvaLio.Connection;
  using LanvaLio.Messages;
  using TorroVan.Types;

  /// <summary>
  /// Service implementation that interface document proccesing
  /// </summary>
  internal sealed class DocumentProcessingService : IDocumentProcessingService
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="DocumentProcessingService" /> class.
    /// </summary>
    /// <param name="pConnection">Connection to be used</param>
    public DocumentProcessingService(IConnection pConnection)
    {
      // The connection is stored as given. Every request in this class goes through it, and so
      // does the filling of the {database} placeholder, which none of the key arrays here bind.
      this.Connection = pConnection;
    }

    /// <summary>
    /// Gets the active connection
    /// </summary>
    public IConnection Connection { get; }

    /// <summary>
    /// Starts document processing job, synchronous variant
    /// </summary>
    /// <param name="pData">Doc process info</param>
    /// <returns>Code referencing started document processing job</returns>
    public MCode Process(MDocumentProcessingCreateData pData)
    {
      // The job is started with a multipart POST to the collection route. The two empty arrays
      // mean no route placeholders are bound here besides whatever the connection fills for
      // {database}. The payload goes as the multipart body.
      return this.Connection.SendPostMultipart<MCode>("/database/code({database})/documentprocessing", Array.Empty<string>(), Array.Empty<IMessage>(), pData);
    }

    /// <summary>
    /// Starts document processing job, asynchronous variant
    /// </summary>
    /// <param name="pData">Doc process info</param>
    /// <returns>Document processing job code</returns>
    public Task<MCode> ProcessAsync(MDocumentProcessingCreateData pData)
    {
      // This is the same route and payload as Process. Only the transport call differs, so keep
      // the two in step when either changes.
      return this.Connection.SendPostMultipartAsync<MCode>("/database/code({database})/documentprocessing", Array.Empty<string>(), Array.Empty<IMessage>(), pData);
    }

    /// <summary>
    /// Returns list of short informations of the started document processing jobs
    /// </summary>
    /// <param name="pCriteria">Search criteria</param>
    /// <returns>List of available document processing information</returns>
    public IList<MDocumentProcessingShortInfo> SearchShortInfo(MDocumentProcessingSearchCriteria pCriteria)
    {
      // Keys and values are paired by position, so "format" takes the "shortinfo" code and
      // "criteria" takes the caller's criteria. Reordering one array without the other would send
      // the wrong value under each key.
      var parameterKeys = new[] { "format", "criteria" };
      // The format value selects the response shape on a route that is shared with other searches.
      // "shortinfo" must match the element type requested below, or the response would not
      // deserialize into MDocumentProcessingShortInfo.
      var parameterValues = new IMessage[] { new MCode("shortinfo"), pCriteria };
      return this.Connection.SendGet<IList<MDocumentProcessingShortInfo>>("/database/code({database})/documentprocessing", Array.Empty<string>(), Array.Empty<IMessage>(), parameterKeys, parameterValues);
    }

    /// <summary>
    /// Returns list of short informations of the started document processing jobs
    /// </summary>
    /// <param name="pCriteria">Search criteria</param>
    /// <returns>List of available document processing information</returns>
    public Task<IList<MDocumentProcessingShortInfo>> SearchShortInfoAsync(MDocumentProcessingSearchCriteria pCriteria)
    {
      // This mirrors SearchShortInfo: the keys and values stay aligned by index, and the format
      // stays "shortinfo".
      var parameterKeys = new[] { "format", "criteria" };
      var parameterValues = new IMessage[] { new MCode("shortinfo"), pCriteria };
      return this.Connection.SendGetAsync<IList<MDocumentProcessingShortInfo>>("/database/code({database})/documentprocessing", Array.Empty<string>(), Array.Empty<IMessage>(), parameterKeys, parameterValues);
    }

    /// <summary>
    /// Gets the short information of a started document processing job
    /// </summary>
    /// <param name="pDocumentProcessing">Processing code</param>
    /// <returns>Short information</returns>
    public MDocumentProcessingShortInfo LoadShortInfo(MCode pDocumentProcessing)
    {
      // The single job route is used here, with the job code bound to the {documentProcessing}
      // placeholder. The "format" query value decides whether the short or the full info comes
      // back.
      var parameterKeys = new[] { "format" };
      var parameterValues = new IMessage[] { new MCode("shortinfo") };
      // The placeholder key is spelled "documentProcessing" with a capital P, and it must match
      // the token in the route string exactly. The download and delete routes below use the
      // lowercase "documentprocessing" in both places.
      return this.Connection.SendGet<MDocumentProcessingShortInfo>("/database/code({database})/documentprocessing/code({documentProcessing})", new[] { "documentProcessing" }, new IMessage[] { pDocumentProcessing }, parameterKeys, parameterValues);
    }

    /// <summary>
    /// Gets the short information of a started document processing job
    /// </summary>
    /// <param name="pDocumentProcessing">Processing code</param>
    /// <returns>Short information</returns>
    public Task<MDocumentProcessingShortInfo> LoadShortInfoAsync(MCode pDocumentProcessing)
    {
      // This is the asynchronous twin of LoadShortInfo, using the same route, the same placeholder
      // key and the same "shortinfo" format.
      var parameterKeys = new[] { "format" };
      var parameterValues = new IMessage[] { new MCode("shortinfo") };
      return this.Connection.SendGetAsync<MDocumentProcessingShortInfo>("/database/code({database})/documentprocessing/code({documentProcessing})", new[] { "documentProcessing" }, new IMessage[] { pDocumentProcessing }, parameterKeys, parameterValues);
    }

    /// <summary>
    /// Gets status and meta info of the given document processing job
    /// </summary>
    /// <param name="pDocumentProcessing">Processing code</param>
    /// <returns>Status and meta info</returns>
    public MDocumentProcessingInfo LoadInfo(MCode pDocumentProcessing)
    {
      // This uses the same route as LoadShortInfo and differs only in the format value "info",
      // which must match the MDocumentProcessingInfo type requested.
      var parameterKeys = new[] { "format" };
      var parameterValues = new IMessage[] { new MCode("info") };
      return this.Connection.SendGet<MDocumentProcessingInfo>("/database/code({database})/documentprocessing/code({documentProcessing})", new[] { "documentProcessing" }, new IMessage[] { pDocumentProcessing }, parameterKeys, parameterValues);
    }

    /// <summary>
    /// Gets status and meta info of the given document processing job
    /// </summary>
    /// <param name="pDocumentProcessing">Processing code</param>
    /// <returns>Status and meta info</returns>
    public Task<MDocumentProcessingInfo> LoadInfoAsync(MCode pDocumentProcessing)
    {
      // This is the asynchronous twin of LoadInfo; the "info" format must stay paired with
      // MDocumentProcessingInfo.
      var parameterKeys = new[] { "format" };
      var parameterValues = new IMessage[] { new MCode("info") };
      return this.Connection.SendGetAsync<MDocumentProcessingInfo>("/database/code({database})/documentprocessing/code({documentProcessing})", new[] { "documentProcessing" }, new IMessage[] { pDocumentProcessing }, parameterKeys, parameterValues);
    }

    /// <summary>
    /// Downloads a job related result file
    /// </summary>
    /// <param name="pDocumentprocessing">Processing code</param>
    /// <param name="pName">Filename of the result</param>
    /// <returns>BinaryData of the result</returns>
    public BinaryData Download(MCode pDocumentprocessing, MString pName)
    {
      // The name placeholder is written {*name}, unlike the code placeholders. The two key arrays
      // bind "documentprocessing" and "name" by position, to the job code and then the file name,
      // so their order must follow the arrays of values.
      return this.Connection.SendGet<BinaryData>("/database/code({database})/documentprocessing/code({documentprocessing})/file/{*name}", new[] { "documentprocessing", "name" }, new IMessage[] { pDocumentprocessing, pName }, Array.Empty<string>(), Array.Empty<IMessage>());
    }

    /// <summary>
    /// Downloads a job related result file
    /// </summary>
    /// <param name="pDocumentprocessing">Processing code</param>
    /// <param name="pName">Filename of the result</param>
    /// <param name="pDestinationFile">Filename of the destination file</param>
    /// <exception cref="ArgumentException">Thrown if the destination file is null or empty</exception>
    public void DownloadToFile(MCode pDocumentprocessing, MString pName, string pDestinationFile)
    {
      // The destination is checked before anything is requested, so a null, empty or
      // whitespace-only path throws without any network traffic. The same guard and the same order
      // appear in every ToFile method below.
      if (string.IsNullOrWhiteSpace(pDestinationFile))
      {
        throw new ArgumentException("Destination file name is null or empty", nameof(pDestinationFile));
      }

      // The using block disposes the downloaded data on every exit path, including when directory
      // creation or the copy throws, so a failed write does not leave the result undisposed.
      using (var binaryData = this.Download(pDocumentprocessing, pName))
      {
        // Only the folder part of the path is taken. For example "C:\out\job1\page.pdf" gives
        // "C:\out\job1", while a bare name such as "page.pdf" gives an empty string, so the folder
        // step is skipped and the path is resolved against the process's current directory.
        var directoryName = Path.GetDirectoryName(pDestinationFile);
        // The whitespace test skips folder creation for a bare file name and for a root path,
        // where there is no parent folder. Directory.CreateDirectory also creates any missing
        // intermediate folders, so "C:\out\a\b\c.tif" works even when only "C:\out" exists.
        if (!string.IsNullOrWhiteSpace(directoryName) && !Directory.Exists(directoryName))
        {
          Directory.CreateDirectory(directoryName);
        }

        // The file is written only after the download has finished and the folder exists, so a
        // failed request never creates or touches the destination file.
        binaryData.CopyToUnmanagedFile(pDestinationFile);
      }
    }

    /// <summary>
    /// Downloads a job related result file
    /// </summary>
    /// <param name="pDocumentprocessing">Processing code</param>
    /// <param name="pName">Filename of the result</param>
    /// <returns>BinaryData of the result</returns>
    public Task<BinaryData> DownloadAsync(MCode pDocumentprocessing, MString pName)
    {
      // The route and binding are identical to Download; keep them in step with it.
      return this.Connection.SendGetAsync<BinaryData>("/database/code({database})/documentprocessing/code({documentprocessing})/file/{*name}", new[] { "documentprocessing", "name" }, new IMessage[] { pDocumentprocessing, pName }, Array.Empty<string>(), Array.Empty<IMessage>());
    }

    /// <summary>
    /// Downloads a job related result file
    /// </summary>
    /// <param name="pDocumentprocessing">Processing code</param>
    /// <param name="pName">Filename of the result</param>
    /// <param name="pDestinationFile">Filename of the destination file</param>
    /// <returns>Response of the command</returns>
    /// <exception cref="ArgumentException">Thrown if the destination file is null or empty</exception>
    public async Task DownloadToFileAsync(MCode pDocumentprocessing, MString pName, string pDestinationFile)
    {
      // The guard runs before the first await, so the ArgumentException surfaces through the
      // returned task rather than being thrown synchronously, because the method is async.
      if (string.IsNullOrWhiteSpace(pDestinationFile))
      {
        throw new ArgumentException("Destination file name is null or empty", nameof(pDestinationFile));
      }

      // The download is awaited inside the using, so the data is disposed after the copy finishes
      // or fails, exactly as in the synchronous version.
      using (var binaryData = await this.DownloadAsync(pDocumentprocessing, pName))
      {
        var directoryName = Path.GetDirectoryName(pDestinationFile);
        if (!string.IsNullOrWhiteSpace(directoryName) && !Directory.Exists(directoryName))
        {
          Directory.CreateDirectory(directoryName);
        }

        binaryData.CopyToUnmanagedFile(pDestinationFile);
      }
    }

    /// <summary>
    /// Downloads a file after a docparser job
    /// </summary>
    /// <param name="pDocumentprocessing">Processing code</param>
    /// <param name="pPage">Page source code</param>
    /// <param name="pName">Result filename</param>
    /// <returns>BinaryData of the result</returns>
    public BinaryData DownloadPage(MCode pDocumentprocessing, MCode pPage, MString pName)
    {
      // Three placeholders are bound by position: the job code, then the page code, then the
      // result name. A swapped job and page code would address a different resource without any
      // compile-time error, because both are MCode.
      return this.Connection.SendGet<BinaryData>("/database/code({database})/documentprocessing/code({documentprocessing})/page/code({page})/file/{*name}", new[] { "documentprocessing", "page", "name" }, new IMessage[] { pDocumentprocessing, pPage, pName }, Array.Empty<string>(), Array.Empty<IMessage>());
    }

    /// <summary>
    /// Downloads a page result to file
    /// </summary>
    /// <param name="pDocumentprocessing">Processing code</param>
    /// <param name="pPage">Page source code</param>
    /// <param name="pName">Result filename</param>
    /// <param name="pDestinationFile">Destination filename</param>
    /// <exception cref="ArgumentException">Thrown if the destination file name is null or empty.</exception>
    public void DownloadPageToFile(MCode pDocumentprocessing, MCode pPage, MString pName, string pDestinationFile)
    {
      if (string.IsNullOrWhiteSpace(pDestinationFile))
      {
        throw new ArgumentException("Destination file name is null or empty", nameof(pDestinationFile));
      }

      // Apart from the download call, this matches DownloadToFile: the path is checked first, the
      // parent folder is created when it is missing, and the data is disposed on every path.
      using (var binaryData = this.DownloadPage(pDocumentprocessing, pPage, pName))
      {
        var directoryName = Path.GetDirectoryName(pDestinationFile);
        if (!string.IsNullOrWhiteSpace(directoryName) && !Directory.Exists(directoryName))
        {
          Directory.CreateDirectory(directoryName);
        }

        binaryData.CopyToUnmanagedFile(pDestinationFile);
      }
    }

    /// <summary>
    /// Downloads a file after a docparser job
    /// </summary>
    /// <param name="pDocumentprocessing">Processing code</param>
    /// <param name="pPage">Page source code</param>
    /// <param name="pName">Result filename</param>
    /// <returns>BinaryData of the result</returns>
    public Task<BinaryData> DownloadPageAsync(MCode pDocumentprocessing, MCode pPage, MString pName)
    {
      // The route and binding order are the same as DownloadPage.
      return this.Connection.SendGetAsync<BinaryData>("/database/code({database})/documentprocessing/code({documentprocessing})/page/code({page})/file/{*name}", new[] { "documentprocessing", "page", "name" }, new IMessage[] { pDocumentprocessing, pPage, pName }, Array.Empty<string>(), Array.Empty<IMessage>());
    }

    /// <summary>
    /// Downloads a page result to file
    /// </summary>
    /// <param name="pDocumentprocessing">Processing code</param>
    /// <param name="pPage">Page source code</param>
    /// <param name="pName">Result filename</param>
    /// <param name="pDestinationFile">Destination filename</param>
    /// <returns>Reponse of the command</returns>
    /// <exception cref="ArgumentException">Thrown if the destination file name is null or empty.</exception>
    public async Task DownloadPageToFileAsync(MCode pDocumentprocessing, MCode pPage, MString pName, string pDestinationFile)
    {
      if (string.IsNullOrWhiteSpace(pDestinationFile))
      {
        throw new ArgumentException("Destination file name is null or empty", nameof(pDestinationFile));
      }

      using (var binaryData = await this.DownloadPageAsync(pDocumentprocessing, pPage, pName))
      {
        var directoryName = Path.GetDirectoryName(pDestinationFile);
        if (!string.IsNullOrWhiteSpace(directoryName) && !Directory.Exists(directoryName))
        {
          Directory.CreateDirectory(directoryName);
        }

        binaryData.CopyToUnmanagedFile(pDestinationFile);
      }
    }

    /// <summary>
    /// Returns available page download formats
    /// </summary>
    /// <param name="pDocumentprocessing">Processing code</param>
    /// <param name="pPage">Page source code</param>
    /// <returns>List of supported download formats</returns>
    public IList<MString> AvailablePageDownloadFormat(MCode pDocumentprocessing, MCode pPage)
    {
      // This lists the format names the server offers for one page. The names it returns can be
      // passed as the name of DownloadPage.
      return this.Connection.SendGet<IList<MString>>("/database/code({database})/documentprocessing/code({documentprocessing})/page/code({page})/dlformat", new[] { "documentprocessing", "page" }, new IMessage[] { pDocumentprocessing, pPage }, Array.Empty<string>(), Array.Empty<IMessage>());
    }

    /// <summary>
    /// Returns available page download formats
    /// </summary>
    /// <param name="pDocumentprocessing">Processing code</param>
    /// <param name="pPage">Page source code</param>
    /// <returns>List of supported download formats</returns>
    public Task<IList<MString>> AvailablePageDownloadFormatAsync(MCode pDocumentprocessing, MCode pPage)
    {
      return this.Connection.SendGetAsync<IList<MString>>("/database/code({database})/documentprocessing/code({documentprocessing})/page/code({page})/dlformat", new[] { "documentprocessing", "page" }, new IMessage[] { pDocumentprocessing, pPage }, Array.Empty<string>(), Array.Empty<IMessage>());
    }

    /// <summary>
    /// Downloads a processed blank page result
    /// </summary>
    /// <param name="pDocumentprocessing">Processing code</param>
    /// <param name="pPage">Page source code</param>
    /// <returns>BinaryData of the result</returns>
    public BinaryData DownloadPageAsBitonalTiff(MCode pDocumentprocessing, MCode pPage)
    {
      // Each fixed-format page download below differs only in its final route segment ("tiffile",
      // "pdffile", "jpgfile", "pngfile", "ijsonfile", "ibinfile", "doctextfile", "imagefile"). The
      // job code and page code are bound in that order.
      return this.Connection.SendGet<BinaryData>("/database/code({database})/documentprocessing/code({documentprocessing})/page/code({page})/tiffile", new[] { "documentprocessing", "page" }, new IMessage[] { pDocumentprocessing, pPage }, Array.Empty<string>(), Array.Empty<IMessage>());
    }

    /// <summary>
    /// Downloads a processed blank page result to file
    /// </summary>
    /// <param name="pDocumentprocessing">Processing code</param>
    /// <param name="pPage">Page source code</param>
    /// <param name="pDestinationFile">Destination file name</param>
    public void DownloadPageAsBitonalTiffToFile(MCode pDocumentprocessing, MCode pPage, string pDestinationFile)
    {
      if (string.IsNullOrWhiteSpace(pDestinationFile))
      {
        throw new ArgumentException("Destination file name is null or empty", nameof(pDestinationFile));
      }

      // This follows the same pattern as the other ToFile methods: the guard, then the download,
      // then the folder, then the copy, with disposal guaranteed by using.
      using (var binaryData = this.DownloadPageAsBitonalTiff(pDocumentprocessing, pPage))
      {
        var directoryName = Path.GetDirectoryName(pDestinationFile);
        if (!string.IsNullOrWhiteSpace(directoryName) && !Directory.Exists(directoryName))
        {
          Directory.CreateDirectory(directoryName);
        }

        binaryData.CopyToUnmanagedFile(pDestinationFile);
      }
    }

    /// <summary>
    /// Downloads a processed blank page result
    /// </summary>
    /// <param name="pDocumentprocessing">Processing code</param>
    /// <param name="pPage">Page source code</param>
    /// <returns>BinaryData of the result</returns>
    public Task<BinaryData> DownloadPageAsBitonalTiffAsync(MCode pDocumentprocessing, MCode pPage)
    {
      // This must use the same "tiffile" segment as the synchronous variant.
      return this.Connection.SendGetAsync<BinaryData>("/database/code({database})/documentprocessing/code({documentprocessing})/page/code({page})/tiffile", new[] { "documentprocessing", "page" }, new IMessage[] { pDocumentprocessing, pPage }, Array.Empty<string>(), Array.Empty<IMessage>());
    }

    /// <summary>
    /// Downloads a processed blank page result to file
    /// </summary>
    /// <param name="pDocumentprocessing">Processing code</param>
    /// <param name="pPage">Page source code</param>
    /// <param name="pDestinationFile">Destination file name</param>
    public async Task DownloadPageAsBitonalTiffToFileAsync(MCode pDocumentprocessing, MCode pPage, string pDestinationFile)
    {
      if (string.IsNullOrWhiteSpace(pDestinationFile))
      {
        throw new ArgumentException("Destination file name is null or empty", nameof(pDestinationFile));
      }

      using (var binaryData = await this.DownloadPageAsBitonalTiffAsync(pDocumentprocessing, pPage))
      {
        var directoryName = Path.GetDirectoryName(pDestinationFile);
        if (!string.IsNullOrWhiteSpace(directoryName) && !Directory.Exists(directoryName))
        {
          Directory.CreateDirectory(directoryName);
        }

        binaryData.CopyToUnmanagedFile(pDestinationFile);
      }
    }

    /// <summary>
    /// Downloads a processed blank page result
    /// </summary>
    /// <param name="pDocumentprocessing">Processing code</param>
    /// <param name="pPage">Page source code</param>
    /// <returns>BinaryData of the result</returns>
    public BinaryData DownloadPageAsPdf(MCode pDocumentprocessing, MCode pPage)
    {
      // The "pdffile" segment selects the PDF rendering of the page.
      return this.Connection.SendGet<BinaryData>("/database/code({database})/documentprocessing/code({documentprocessing})/page/code({page})/pdffile", new[] { "documentprocessing", "page" }, new IMessage[] { pDocumentprocessing, pPage }, Array.Empty<string>(), Array.Empty<IMessage>());
    }

    /// <summary>
    /// Downloads a processed blank page result to file
    /// </summary>
    /// <param name="pDocumentprocessing">Processing code</param>
    /// <param name="pPage">Page source code</param>
    /// <param name="pDestinationFile">Destination file name</param>
    /// <exception cref="ArgumentException">Thrown if the destination file name is null or empty</exception>
    public void DownloadPageAsPdfToFile(MCode pDocumentprocessing, MCode pPage, string pDestinationFile)
    {
      if (string.IsNullOrWhiteSpace(pDestinationFile))
      {
        throw new ArgumentException("Destination file name is null or empty", nameof(pDestinationFile));
      }

      using (var binaryData = this.DownloadPageAsPdf(pDocumentprocessing, pPage))
      {
        var directoryName = Path.GetDirectoryName(pDestinationFile);
        if (!string.IsNullOrWhiteSpace(directoryName) && !Directory.Exists(directoryName))
        {
          Directory.CreateDirectory(directoryName);
        }

        binaryData.CopyToUnmanagedFile(pDestinationFile);
      }
    }

    /// <summary>
    /// Downloads a processed blank page result
    /// </summary>
    /// <param name="pDocumentprocessing">Processing code</param>
    /// <param name="pPage">Page source code</param>
    /// <returns>BinaryData of the result</returns>
    public Task<BinaryData> DownloadPageAsPdfAsync(MCode pDocumentprocessing, MCode pPage)
    {
      return this.Connection.SendGetAsync<BinaryData>("/database/code({database})/documentprocessing/code({documentprocessing})/page/code({page})/pdffile", new[] { "documentprocessing", "page" }, new IMessage[] { pDocumentprocessing, pPage }, Array.Empty<string>(), Array.Empty<IMessage>());
    }

    /// <summary>
    /// Downloads a processed blank page result to file
    /// </summary>
    /// <param name="pDocumentprocessing">Processing code</param>
    /// <param name="pPage">Page source code</param>
    /// <param name="pDestinationFile">Destination file name</param>
    /// <exception cref="ArgumentException">Thrown if the destination file name is null or empty</exception>
    public async Task DownloadPageAsPdfToFileAsync(MCode pDocumentprocessing, MCode pPage, string pDestinationFile)
    {
      if (string.IsNullOrWhiteSpace(pDestinationFile))
      {
        throw new ArgumentException("Destination file name is null or empty", nameof(pDestinationFile));
      }

      using (var binaryData = await this.DownloadPageAsPdfAsync(pDocumentprocessing, pPage))
      {
        var directoryName = Path.GetDirectoryName(pDestinationFile);
        if (!string.IsNullOrWhiteSpace(directoryName) && !Directory.Exists(directoryName))
        {
          Directory.CreateDirectory(directoryName);
        }

        binaryData.CopyToUnmanagedFile(pDestinationFile);
      }
    }

    /// <summary>
    /// Downloads a processed blank page result
    /// </summary>
    /// <param name="pDocumentprocessing">Processing code</param>
    /// <param name="pPage">Page source code</param>
    /// <returns>BinaryData of the result</returns>
    public BinaryData DownloadPageAsJpeg(MCode pDocumentprocessing, MCode pPage)
    {
      // The "jpgfile" segment selects the JPEG rendering of the page.
      return this.Connection.SendGet<BinaryData>("/database/code({database})/documentprocessing/code({documentprocessing})/page/code({page})/jpgfile", new[] { "documentprocessing", "page" }, new IMessage[] { pDocumentprocessing, pPage }, Array.Empty<string>(), Array.Empty<IMessage>());
    }

    /// <summary>
    /// Downloads a processed blank page result to file
    /// </summary>
    /// <param name="pDocumentprocessing">Processing code</param>
    /// <param name="pPage">Page source code</param>
    /// <param name="pDestinationFile">Destination file</param>
    /// <exception cref="ArgumentException">Thrown if the destination file name is null or empty</exception>
    public void DownloadPageAsJpegToFile(MCode pDocumentprocessing, MCode pPage, string pDestinationFile)
    {
      if (string.IsNullOrWhiteSpace(pDestinationFile))
      {
        throw new ArgumentException("Destination file name is null or empty", nameof(pDestinationFile));
      }

      using (var binaryData = this.DownloadPageAsJpeg(pDocumentprocessing, pPage))
      {
        var directoryName = Path.GetDirectoryName(pDestinationFile);
        if (!string.IsNullOrWhiteSpace(directoryName) && !Directory.Exists(directoryName))
        {
          Directory.CreateDirectory(directoryName);
        }

        binaryData.CopyToUnmanagedFile(pDestinationFile);
      }
    }

    /// <summary>
    /// Downloads a processed blank page result
    /// </summary>
    /// <param name="pDocumentprocessing">Processing code</param>
    /// <param name="pPage">Page source code</param>
    /// <returns>BinaryData of the result</returns>
    public Task<BinaryData> DownloadPageAsJpegAsync(MCode pDocumentprocessing, MCode pPage)
    {
      return this.Connection.SendGetAsync<BinaryData>("/database/code({database})/documentprocessing/code({documentprocessing})/page/code({page})/jpgfile", new[] { "documentprocessing", "page" }, new IMessage[] { pDocumentprocessing, pPage }, Array.Empty<string>(), Array.Empty<IMessage>());
    }

    /// <summary>
    /// Downloads a processed blank page result to file
    /// </summary>
    /// <param name="pDocumentprocessing">Processing code</param>
    /// <param name="pPage">Page source code</param>
    /// <param name="pDestinationFile">Destination file</param>
    /// <exception cref="ArgumentException">Thrown if the destination file name is null or empty</exception>
    public async Task DownloadPageAsJpegToFileAsync(MCode pDocumentprocessing, MCode pPage, string pDestinationFile)
    {
      if (string.IsNullOrWhiteSpace(pDestinationFile))
      {
        throw new ArgumentException("Destination file name is null or empty", nameof(pDestinationFile));
      }

      using (var binaryData = await this.DownloadPageAsJpegAsync(pDocumentprocessing, pPage))
      {
        var directoryName = Path.GetDirectoryName(pDestinationFile);
        if (!string.IsNullOrWhiteSpace(directoryName) && !Directory.Exists(directoryName))
        {
          Directory.CreateDirectory(directoryName);
        }

        binaryData.CopyToUnmanagedFile(pDestinationFile);
      }
    }

    /// <summary>
    /// Downloads a processed blank page result
    /// </summary>
    /// <param name="pDocumentprocessing">Processing code</param>
    /// <param name="pPage">Page source code</param>
    /// <returns>BinaryData of the result</returns>
    public BinaryData DownloadPageAsPng(MCode pDocumentprocessing, MCode pPage)
    {
      // The "pngfile" segment selects the PNG rendering of the page.
      return this.Connection.SendGet<BinaryData>("/database/code({database})/documentprocessing/code({documentprocessing})/page/code({page})/pngfile", new[] { "documentprocessing", "page" }, new IMessage[] { pDocumentprocessing, pPage }, Array.Empty<string>(), Array.Empty<IMessage>());
    }

    /// <summary>
    /// Downloads a processed blank page result to file
    /// </summary>
    /// <param name="pDocumentprocessing">Processing code</param>
    /// <param name="pPage">Page source code</param>
    /// <param name="pDestinationFile">Destination file</param>
    /// <exception cref="ArgumentException">Thrown if the destination file name is null or empty</exception>
    public void DownloadPageAsPngToFile(MCode pDocumentprocessing, MCode pPage, string pDestinationFile)
    {
      if (string.IsNullOrWhiteSpace(pDestinationFile))
      {
        throw new ArgumentException("Destination file name is null or empty", nameof(pDestinationFile));
      }

      using (var binaryData = this.DownloadPageAsPng(pDocumentprocessing, pPage))
      {
        var directoryName = Path.GetDirectoryName(pDestinationFile);
        if (!string.IsNullOrWhiteSpace(directoryName) && !Directory.Exists(directoryName))
        {
          Directory.CreateDirectory(directoryName);
        }

        binaryData.CopyToUnmanagedFile(pDestinationFile);
      }
    }

    /// <summary>
    /// Downloads a processed blank page result
    /// </summary>
    /// <param name="pDocumentprocessing">Processing code</param>
    /// <param name="pPage">Page source code</param>
    /// <returns>BinaryData of the result</returns>
    public Task<BinaryData> DownloadPageAsPngAsync(MCode pDocumentprocessing, MCode pPage)
    {
      return this.Connection.SendGetAsync<BinaryData>("/database/code({database})/documentprocessing/code({documentprocessing})/page/code({page})/pngfile", new[] { "documentprocessing", "page" }, new IMessage[] { pDocumentprocessing, pPage }, Array.Empty<string>(), Array.Empty<IMessage>());
    }

    /// <summary>
    /// Downloads a processed blank page result to file
    /// </summary>
    /// <param name="pDocumentprocessing">Processing code</param>
    /// <param name="pPage">Page source code</param>
    /// <param name="pDestinationFile">Destination file</param>
    /// <exception cref="ArgumentException">Thrown if the destination file name is null or empty</exception>
    public async Task DownloadPageAsPngToFileAsync(MCode pDocumentprocessing, MCode pPage, string pDestinationFile)
    {
      if (string.IsNullOrWhiteSpace(pDestinationFile))
      {
        throw new ArgumentException("Destination file name is null or empty", nameof(pDestinationFile));
      }

      using (var binaryData = await this.DownloadPageAsPngAsync(pDocumentprocessing, pPage))
      {
        var directoryName = Path.GetDirectoryName(pDestinationFile);
        if (!string.IsNullOrWhiteSpace(directoryName) && !Directory.Exists(directoryName))
        {
          Directory.CreateDirectory(directoryName);
        }

        binaryData.CopyToUnmanagedFile(pDestinationFile);
      }
    }

    /// <summary>
    /// Downloads a processed blank page result
    /// </summary>
    /// <param name="pDocumentprocessing">Processing code</param>
    /// <param name="pPage">Page source code</param>
    /// <returns>BinaryData of the result</returns>
    public BinaryData DownloadPageAsIRecoJson(MCode pDocumentprocessing, MCode pPage)
    {
      // The "ijsonfile" segment selects the recognition data in its JSON form.
      // DownloadPageAsIRecoBin fetches the binary form from "ibinfile".
      return this.Connection.SendGet<BinaryData>("/database/code({database})/documentprocessing/code({documentprocessing})/page/code({page})/ijsonfile", new[] { "documentprocessing", "page" }, new IMessage[] { pDocumentprocessing, pPage }, Array.Empty<string>(), Array.Empty<IMessage>());
    }

    /// <summary>
    /// Downloads a processed blank page result to file
    /// </summary>
    /// <param name="pDocumentprocessing">Processing code</param>
    /// <param name="pPage">Page source code</param>
    /// <param name="pDestinationFile">Destination file</param>
    /// <exception cref="ArgumentException">Thrown if the destination file name is null or empty</exception>
    public void DownloadPageAsIRecoJsonToFile(MCode pDocumentprocessing, MCode pPage, string pDestinationFile)
    {
      if (string.IsNullOrWhiteSpace(pDestinationFile))
      {
        throw new ArgumentException("Destination file name is null or empty", nameof(pDestinationFile));
      }

      using (var binaryData = this.DownloadPageAsIRecoJson(pDocumentprocessing, pPage))
      {
        var directoryName = Path.GetDirectoryName(pDestinationFile);
        if (!string.IsNullOrWhiteSpace(directoryName) && !Directory.Exists(directoryName))
        {
          Directory.CreateDirectory(directoryName);
        }

        binaryData.CopyToUnmanagedFile(pDestinationFile);
      }
    }

    /// <summary>
    /// Downloads a processed blank page result
    /// </summary>
    /// <param name="pDocumentprocessing">Processing code</param>
    /// <param name="pPage">Page source code</param>
    /// <returns>BinaryData of the result</returns>
    public Task<BinaryData> DownloadPageAsIRecoJsonAsync(MCode pDocumentprocessing, MCode pPage)
    {
      return this.Connection.SendGetAsync<BinaryData>("/database/code({database})/documentprocessing/code({documentprocessing})/page/code({page})/ijsonfile", new[] { "documentprocessing", "page" }, new IMessage[] { pDocumentprocessing, pPage }, Array.Empty<string>(), Array.Empty<IMessage>());
    }

    /// <summary>
    /// Downloads a processed blank page result to file
    /// </summary>
    /// <param name="pDocumentprocessing">Processing code</param>
    /// <param name="pPage">Page source code</param>
    /// <param name="pDestinationFile">Destination file</param>
    /// <exception cref="ArgumentException">Thrown if the destination file name is null or empty</exception>
    public async Task DownloadPageAsIRecoJsonToFileAsync(MCode pDocumentprocessing, MCode pPage, string pDestinationFile)
    {
      if (string.IsNullOrWhiteSpace(pDestinationFile))
      {
        throw new ArgumentException("Destination file name is null or empty", nameof(pDestinationFile));
      }

      using (var binaryData = await this.DownloadPageAsIRecoJsonAsync(pDocumentprocessing, pPage))
      {
        var directoryName = Path.GetDirectoryName(pDestinationFile);
        if (!string.IsNullOrWhiteSpace(directoryName) && !Directory.Exists(directoryName))
        {
          Directory.CreateDirectory(directoryName);
        }

        binaryData.CopyToUnmanagedFile(pDestinationFile);
      }
    }

    /// <summary>
    /// Downloads a processed blank page result
    /// </summary>
    /// <param name="pDocumentprocessing">Processing code</param>
    /// <param name="pPage">Page source code</param>
    /// <returns>BinaryData of the result</returns>
    public BinaryData DownloadPageAsIRecoBin(MCode pDocumentprocessing, MCode pPage)
    {
      // The "ibinfile" segment selects the binary form of the recognition data that the JSON
      // variant also serves.
      return this.Connection.SendGet<BinaryData>("/database/code({database})/documentprocessing/code({documentprocessing})/page/code({page})/ibinfile", new[] { "documentprocessing", "page" }, new IMessage[] { pDocumentprocessing, pPage }, Array.Empty<string>(), Array.Empty<IMessage>());
    }

    /// <summary>
    /// Downloads a processed blank page result to file
    /// </summary>
    /// <param name="pDocumentprocessing">Processing code</param>
    /// <param name="pPage">Page source code</param>
    /// <param name="pDestinationFile">Destination file</param>
    public void DownloadPageAsIRecoBinToFile(MCode pDocumentprocessing, MCode pPage, string pDestinationFile)
    {
      if (string.IsNullOrWhiteSpace(pDestinationFile))
      {
        throw new ArgumentException("Destination file name is null or empty", nameof(pDestinationFile));
      }

      using (var binaryData = this.DownloadPageAsIRecoBin(pDocumentprocessing, pPage))
      {
        var directoryName = Path.GetDirectoryName(pDestinationFile);
        if (!string.IsNullOrWhiteSpace(directoryName) && !Directory.Exists(directoryName))
        {
          Directory.CreateDirectory(directoryName);
        }

        binaryData.CopyToUnmanagedFile(pDestinationFile);
      }
    }

    /// <summary>
    /// Downloads a processed blank page result
    /// </summary>
    /// <param name="pDocumentprocessing">Processing code</param>
    /// <param name="pPage">Page source code</param>
    /// <returns>BinaryData of the result</returns>
    public Task<BinaryData> DownloadPageAsIRecoBinAsync(MCode pDocumentprocessing, MCode pPage)
    {
      return this.Connection.SendGetAsync<BinaryData>("/database/code({database})/documentprocessing/code({documentprocessing})/page/code({page})/ibinfile", new[] { "documentprocessing", "page" }, new IMessage[] { pDocumentprocessing, pPage }, Array.Empty<string>(), Array.Empty<IMessage>());
    }

    /// <summary>
    /// Downloads a processed blank page result to file
    /// </summary>
    /// <param name="pDocumentprocessing">Processing code</param>
    /// <param name="pPage">Page source code</param>
    /// <param name="pDestinationFile">Destination file</param>
    public async Task DownloadPageAsIRecoBinToFileAsync(MCode pDocumentprocessing, MCode pPage, string pDestinationFile)
    {
      if (string.IsNullOrWhiteSpace(pDestinationFile))
      {
        throw new ArgumentException("Destination file name is null or empty", nameof(pDestinationFile));
      }

      using (var binaryData = await this.DownloadPageAsIRecoBinAsync(pDocumentprocessing, pPage))
      {
        var directoryName = Path.GetDirectoryName(pDestinationFile);
        if (!string.IsNullOrWhiteSpace(directoryName) && !Directory.Exists(directoryName))
        {
          Directory.CreateDirectory(directoryName);
        }

        binaryData.CopyToUnmanagedFile(pDestinationFile);
      }
    }

    /// <summary>
    /// Downloads a processed blank page result
    /// </summary>
    /// <param name="pDocumentprocessing">Processing code</param>
    /// <param name="pPage">Page source code</param>
    /// <returns>BinaryData of the result</returns>
    public BinaryData DownloadPageAsDocText(MCode pDocumentprocessing, MCode pPage)
    {
      // The "doctextfile" segment selects the page's text result.
      return this.Connection.SendGet<BinaryData>("/database/code({database})/documentprocessing/code({documentprocessing})/page/code({page})/doctextfile", new[] { "documentprocessing", "page" }, new IMessage[] { pDocumentprocessing, pPage }, Array.Empty<string>(), Array.Empty<IMessage>());
    }

    /// <summary>
    /// Downloads a processed blank page result to file
    /// </summary>
    /// <param name="pDocumentprocessing">Processing code</param>
    /// <param name="pPage">Page source code</param>
    /// <param name="pDestinationFile">Destination file</param>
    /// <exception cref="ArgumentException">Thrown if the destination file name is null or empty</exception>
    public void DownloadPageAsDocTextToFile(MCode pDocumentprocessing, MCode pPage, string pDestinationFile)
    {
      if (string.IsNullOrWhiteSpace(pDestinationFile))
      {
        throw new ArgumentException("Destination file name is null or empty", nameof(pDestinationFile));
      }

      using (var binaryData = this.DownloadPageAsDocText(pDocumentprocessing, pPage))
      {
        var directoryName = Path.GetDirectoryName(pDestinationFile);
        if (!string.IsNullOrWhiteSpace(directoryName) && !Directory.Exists(directoryName))
        {
          Directory.CreateDirectory(directoryName);
        }

        binaryData.CopyToUnmanagedFile(pDestinationFile);
      }
    }

    /// <summary>
    /// Downloads a processed blank page result
    /// </summary>
    /// <param name="pDocumentprocessing">Processing code</param>
    /// <param name="pPage">Page source code</param>
    /// <returns>BinaryData of the result</returns>
    public Task<BinaryData> DownloadPageAsDocTextAsync(MCode pDocumentprocessing, MCode pPage)
    {
      return this.Connection.SendGetAsync<BinaryData>("/database/code({database})/documentprocessing/code({documentprocessing})/page/code({page})/doctextfile", new[] { "documentprocessing", "page" }, new IMessage[] { pDocumentprocessing, pPage }, Array.Empty<string>(), Array.Empty<IMessage>());
    }

    /// <summary>
    /// Downloads a processed blank page result to file
    /// </summary>
    /// <param name="pDocumentprocessing">Processing code</param>
    /// <param name="pPage">Page source code</param>
    /// <param name="pDestinationFile">Destination file</param>
    /// <exception cref="ArgumentException">Thrown if the destination file name is null or empty</exception>
    public async Task DownloadPageAsDocTextToFileAsync(MCode pDocumentprocessing, MCode pPage, string pDestinationFile)
    {
      if (string.IsNullOrWhiteSpace(pDestinationFile))
      {
        throw new ArgumentException("Destination file name is null or empty", nameof(pDestinationFile));
      }

      using (var binaryData = await this.DownloadPageAsDocTextAsync(pDocumentprocessing, pPage))
      {
        var directoryName = Path.GetDirectoryName(pDestinationFile);
        if (!string.IsNullOrWhiteSpace(directoryName) && !Directory.Exists(directoryName))
        {
          Directory.CreateDirectory(directoryName);
        }

        binaryData.CopyToUnmanagedFile(pDestinationFile);
      }
    }

    /// <summary>
    /// Downloads a processed blank page result
    /// </summary>
    /// <param name="pDocumentprocessing">Processing code</param>
    /// <param name="pPage">Page source code</param>
    /// <returns>BinaryData of the result</returns>
    public BinaryData DownloadPageImage(MCode pDocumentprocessing, MCode pPage)
    {
      // The "imagefile" segment is a separate endpoint from the fixed image formats above, and
      // this method names no format of its own.
      return this.Connection.SendGet<BinaryData>("/database/code({database})/documentprocessing/code({documentprocessing})/page/code({page})/imagefile", new[] { "documentprocessing", "page" }, new IMessage[] { pDocumentprocessing, pPage }, Array.Empty<string>(), Array.Empty<IMessage>());
    }

    /// <summary>
    /// Downloads a processed blank page result to file
    /// </summary>
    /// <param name="pDocumentprocessing">Processing code</param>
    /// <param name="pPage">Page source code</param>
    /// <param name="pDestinationFile">Destination file</param>
    public void DownloadPageImageToFile(MCode pDocumentprocessing, MCode pPage, string pDestinationFile)
    {
      if (string.IsNullOrWhiteSpace(pDestinationFile))
      {
        throw new ArgumentException("Destination file name is null or empty", nameof(pDestinationFile));
      }

      using (var binaryData = this.DownloadPageImage(pDocumentprocessing, pPage))
      {
        var directoryName = Path.GetDirectoryName(pDestinationFile);
        if (!string.IsNullOrWhiteSpace(directoryName) && !Directory.Exists(directoryName))
        {
          Directory.CreateDirectory(directoryName);
        }

        binaryData.CopyToUnmanagedFile(pDestinationFile);
      }
    }

    /// <summary>
    /// Downloads a processed blank page result
    /// </summary>
    /// <param name="pDocumentprocessing">Processing code</param>
    /// <param name="pPage">Page source code</param>
    /// <returns>BinaryData of the result</returns>
    public Task<BinaryData> DownloadPageImageAsync(MCode pDocumentprocessing, MCode pPage)
    {
      return this.Connection.SendGetAsync<BinaryData>("/database/code({database})/documentprocessing/code({documentprocessing})/page/code({page})/imagefile", new[] { "documentprocessing", "page" }, new IMessage[] { pDocumentprocessing, pPage }, Array.Empty<string>(), Array.Empty<IMessage>());
    }

    /// <summary>
    /// Downloads a processed blank page result to file
    /// </summary>
    /// <param name="pDocumentprocessing">Processing code</param>
    /// <param name="pPage">Page source code</param>
    /// <param name="pDestinationFile">Destination file</param>
    public async Task DownloadPageImageToFileAsync(MCode pDocumentprocessing, MCode pPage, string pDestinationFile)
    {
      if (string.IsNullOrWhiteSpace(pDestinationFile))
      {
        throw new ArgumentException("Destination file name is null or empty", nameof(pDestinationFile));
      }

      using (var binaryData = await this.DownloadPageImageAsync(pDocumentprocessing, pPage))
      {
        var directoryName = Path.GetDirectoryName(pDestinationFile);
        if (!string.IsNullOrWhiteSpace(directoryName) && !Directory.Exists(directoryName))
        {
          Directory.CreateDirectory(directoryName);
        }

        binaryData.CopyToUnmanagedFile(pDestinationFile);
      }
    }

    /// <summary>
    /// Deletes all documents related to a documentprocessing job
    /// </summary>
    /// <param name="pDocumentprocessing">DocumentProcessing code</param>
    public void Delete(MCode pDocumentprocessing)
    {
      // The delete targets the job route itself, so every document under the job is addressed at
      // once. The response is read as object and discarded, and this method returns nothing to the
      // caller.
      this.Connection.SendDelete<object>("/database/code({database})/documentprocessing/code({documentprocessing})", new[] { "documentprocessing" }, new IMessage[] { pDocumentprocessing });
    }

    /// <summary>
    /// Deletes all documents related to a documentprocessing job
    /// </summary>
    /// <param name="pDocumentprocessing">DocuemntProcessing code</param>
    /// <returns>Response of the command</returns>
    public Task DeleteAsync(MCode pDocumentprocessing)
    {
      // The returned Task completes when the delete request finishes; the object result is not
      // exposed to the caller.
      return this.Connection.SendDeleteAsync<object>("/database/code({database})/documentprocessing/code({documentprocessing})", new[] { "documentprocessing" }, new IMessage[] { pDocumentprocessing });
    }
  }
}
