/*
 * Exposes digital-signature operations as HTTP calls through the injected IConnection, each in a
 * blocking form and a Task-returning form that share route and arguments. Preparation, validation
 * and synchronization requests go as plain POST bodies. Signing, batch preparation, batch signing
 * and adding a signature go as multipart posts. Searches reuse one GET route and choose the
 * response shape through the "format" query value. The download methods fetch a BinaryData
 * payload, and the ToFile variants write it to disk after creating any missing target folder.
 * Besides the connection the class keeps no state.
 */
using System.IO;
using System.Collections.Generic;
using System.Threading.Tasks;
using LanvaLio.Connection;
using LanvaLio.Messages;
using TorroVan.Types;

namespace LanvaLio.Services.API
{
  internal sealed class DigitalSignatureService : IDigitalSignatureService
  {
    #region construction

    public DigitalSignatureService(IConnection pConnection)
    {
      Connection = pConnection;
    }

    #endregion

    #region properties

    public IConnection Connection { get; }

    #endregion

    #region methods

    public MSignatureData PrepareSign(MSignatureData pDefinition)
    {
      // Sends the signature definition as the POST body and returns a message of the same
      // MSignatureData type as the request.
      return Connection.SendPost<MSignatureData>("/database/code({database})/digitalsignature/preparesign", new string[0], new IMessage[0], pDefinition);
    }

    public Task<MSignatureData> PrepareSignAsync(MSignatureData pDefinition)
    {
      return Connection.SendPostAsync<MSignatureData>("/database/code({database})/digitalsignature/preparesign", new string[0], new IMessage[0], pDefinition);
    }

    public MCode Sign(MSignatureCreateData pSignData)
    {
      // Sign, PrepareSignBatch, SignBatch and AddSignature use the multipart send methods instead
      // of the plain-body ones. They all pass empty path-parameter arrays, since their routes hold
      // only {database}.
      return Connection.SendPostMultipart<MCode>("/database/code({database})/digitalsignature", new string[0], new IMessage[0], pSignData);
    }

    public Task<MCode> SignAsync(MSignatureCreateData pSignData)
    {
      return Connection.SendPostMultipartAsync<MCode>("/database/code({database})/digitalsignature", new string[0], new IMessage[0], pSignData);
    }

    public MSignatureBatchData PrepareSignBatch(MSignatureBatchData pBatchData)
    {
      return Connection.SendPostMultipart<MSignatureBatchData>("/database/code({database})/digitalsignature/preparesignbatch", new string[0], new IMessage[0], pBatchData);
    }

    public Task<MSignatureBatchData> PrepareSignBatchAsync(MSignatureBatchData pBatchData)
    {
      return Connection.SendPostMultipartAsync<MSignatureBatchData>("/database/code({database})/digitalsignature/preparesignbatch", new string[0], new IMessage[0], pBatchData);
    }

    public IList<MCode> SignBatch(MSignatureBatchCreateData pSignBatchData)
    {
      // SignBatch returns a list of codes, while the single Sign returns one MCode.
      return Connection.SendPostMultipart<IList<MCode>>("/database/code({database})/digitalsignature/signbatch", new string[0], new IMessage[0], pSignBatchData);
    }

    public Task<IList<MCode>> SignBatchAsync(MSignatureBatchCreateData pSignBatchData)
    {
      return Connection.SendPostMultipartAsync<IList<MCode>>("/database/code({database})/digitalsignature/signbatch", new string[0], new IMessage[0], pSignBatchData);
    }

    public MCode AddSignature(MSignatureAddData pSignData)
    {
      return Connection.SendPostMultipart<MCode>("/database/code({database})/digitalsignature/add", new string[0], new IMessage[0], pSignData);
    }

    public Task<MCode> AddSignatureAsync(MSignatureAddData pSignData)
    {
      return Connection.SendPostMultipartAsync<MCode>("/database/code({database})/digitalsignature/add", new string[0], new IMessage[0], pSignData);
    }

    public MInteger Count(MSignatureSearchCriteria pCriteria)
    {
      // Count, SearchIds and Search share this GET route and the same criteria, and the "format"
      // value picks the result: "count" gives an MInteger, "code" a list of MCode, and "info" a
      // list of MSignatureInfo. Names and values are paired by their position in the two arrays.
      return Connection.SendGet<MInteger>("/database/code({database})/digitalsignature", new string[0], new IMessage[0], new[] { "format", "criteria" },  new IMessage[] { new MCode("count"), pCriteria });
    }

    public Task<MInteger> CountAsync(MSignatureSearchCriteria pCriteria)
    {
      return Connection.SendGetAsync<MInteger>("/database/code({database})/digitalsignature", new string[0], new IMessage[0], new[] { "format", "criteria" },  new IMessage[] { new MCode("count"), pCriteria });
    }

    public IList<MCode> SearchIds(MSignatureSearchCriteria pCriteria)
    {
      return Connection.SendGet<IList<MCode>>("/database/code({database})/digitalsignature", new string[0], new IMessage[0], new[] { "format", "criteria" },  new IMessage[] { new MCode("code"), pCriteria });
    }

    public Task<IList<MCode>> SearchIdsAsync(MSignatureSearchCriteria pCriteria)
    {
      return Connection.SendGetAsync<IList<MCode>>("/database/code({database})/digitalsignature", new string[0], new IMessage[0], new[] { "format", "criteria" },  new IMessage[] { new MCode("code"), pCriteria });
    }

    public IList<MSignatureInfo> Search(MSignatureSearchCriteria pCriteria)
    {
      return Connection.SendGet<IList<MSignatureInfo>>("/database/code({database})/digitalsignature", new string[0], new IMessage[0], new[] { "format", "criteria" },  new IMessage[] { new MCode("info"), pCriteria });
    }

    public Task<IList<MSignatureInfo>> SearchAsync(MSignatureSearchCriteria pCriteria)
    {
      return Connection.SendGetAsync<IList<MSignatureInfo>>("/database/code({database})/digitalsignature", new string[0], new IMessage[0], new[] { "format", "criteria" },  new IMessage[] { new MCode("info"), pCriteria });
    }

    public MSignatureInfo Load(MCode pDigitalsignature)
    {
      // Load, Validate and Download all put the signature code into the {digitalsignature}
      // placeholder. They differ only in the route suffix (none, /validate or /file) and in the
      // result type.
      return Connection.SendGet<MSignatureInfo>("/database/code({database})/digitalsignature/code({digitalsignature})", new[] { "digitalsignature" }, new IMessage[] { pDigitalsignature }, new string[0], new IMessage[0]);
    }

    public Task<MSignatureInfo> LoadAsync(MCode pDigitalsignature)
    {
      return Connection.SendGetAsync<MSignatureInfo>("/database/code({database})/digitalsignature/code({digitalsignature})", new[] { "digitalsignature" }, new IMessage[] { pDigitalsignature }, new string[0], new IMessage[0]);
    }

    public MDocumentSignatureValidationInfo ValidateDocument(MDocumentSignatureValidationRequest pValidationRequest)
    {
      // ValidateDocument posts a request object and gets document-level validation info back.
      // Validate, by contrast, addresses one stored signature by its code through GET.
      return Connection.SendPost<MDocumentSignatureValidationInfo>("/database/code({database})/digitalsignature/validatedocument", new string[0], new IMessage[0], pValidationRequest);
    }

    public Task<MDocumentSignatureValidationInfo> ValidateDocumentAsync(MDocumentSignatureValidationRequest pValidationRequest)
    {
      return Connection.SendPostAsync<MDocumentSignatureValidationInfo>("/database/code({database})/digitalsignature/validatedocument", new string[0], new IMessage[0], pValidationRequest);
    }

    public void SynchronizeSignatures(MDocumentSignatureSynchronizationRequest pSynchronizationRequest)
    {
      // The synchronization response is requested as object and dropped, so the blocking method
      // returns nothing and the async one returns a plain Task.
      Connection.SendPost<object>("/database/code({database})/digitalsignature/synchronize", new string[0], new IMessage[0], pSynchronizationRequest);
    }

    public Task SynchronizeSignaturesAsync(MDocumentSignatureSynchronizationRequest pSynchronizationRequest)
    {
      return Connection.SendPostAsync<object>("/database/code({database})/digitalsignature/synchronize", new string[0], new IMessage[0], pSynchronizationRequest);
    }

    public BinaryData DownloadVisibleSignature(MString pVisiblesignature)
    {
      // A visible signature is keyed by an MString rather than an MCode like the other lookups,
      // and that value fills the {visiblesignature} path placeholder.
      return Connection.SendGet<BinaryData>("/database/code({database})/digitalsignature/visiblesignature/code({visiblesignature})", new[] { "visiblesignature" }, new IMessage[] { pVisiblesignature }, new string[0], new IMessage[0]);
    }

    public void DownloadVisibleSignatureToFile(MString pVisiblesignature, string pDestinationFile)
    {
      // The file name is checked before any request is sent, so a null, empty or whitespace-only
      // path throws ArgumentException without downloading anything.
      if (string.IsNullOrWhiteSpace(pDestinationFile))
      {
        throw new System.ArgumentException("Destination file name is null or empty", nameof(pDestinationFile));
      }

      // The using block disposes the downloaded data after the copy, and also when creating the
      // folder or copying throws.
      using (var data = DownloadVisibleSignature(pVisiblesignature))
      {
        // выполним проверку каталога на существование, если нет, создадим его
        var destinationDirectory = Path.GetDirectoryName(pDestinationFile);
        // For a bare name like "sig.png", Path.GetDirectoryName gives an empty string, so no
        // folder is created and the relative path resolves against the current directory. For
        // "out/a/b/sig.png", CreateDirectory builds out, out/a and out/a/b as needed.
        if (!string.IsNullOrWhiteSpace(destinationDirectory) && !Directory.Exists(destinationDirectory))
        {
          Directory.CreateDirectory(destinationDirectory);
        }

        // теперь можно будет скопировать потоки
        data.CopyToUnmanagedFile(pDestinationFile);
      }
    }

    public Task<BinaryData> DownloadVisibleSignatureAsync(MString pVisiblesignature)
    {
      return Connection.SendGetAsync<BinaryData>("/database/code({database})/digitalsignature/visiblesignature/code({visiblesignature})", new[] { "visiblesignature" }, new IMessage[] { pVisiblesignature }, new string[0], new IMessage[0]);
    }
    
    public async Task DownloadVisibleSignatureToFileAsync(MString pVisiblesignature, string pDestinationFile)
    {
      // Because this method is async, the ArgumentException is not thrown at the call itself. It
      // is stored in the returned Task and raised when that Task is awaited.
      if (string.IsNullOrWhiteSpace(pDestinationFile))
      {
        throw new System.ArgumentException("Destination file name is null or empty", nameof(pDestinationFile));
      }

      // The download is awaited before the folder check, so a failed request leaves the disk
      // untouched.
      using(var data = await DownloadVisibleSignatureAsync(pVisiblesignature))
      {
        // выполним проверку каталога на существование, если нет, создадим его
        var destinationDirectory = Path.GetDirectoryName(pDestinationFile);
        if (!string.IsNullOrWhiteSpace(destinationDirectory) && !Directory.Exists(destinationDirectory))
        {
          Directory.CreateDirectory(destinationDirectory);
        }
        
        // теперь можно будет скопировать потоки
        data.CopyToUnmanagedFile(pDestinationFile);
      }
    }

    public MSignatureValidationInfo Validate(MCode pDigitalsignature)
    {
      // Validate sends no query values, so the /validate suffix alone selects this operation on
      // the signature.
      return Connection.SendGet<MSignatureValidationInfo>("/database/code({database})/digitalsignature/code({digitalsignature})/validate", new[] { "digitalsignature" }, new IMessage[] { pDigitalsignature }, new string[0], new IMessage[0]);
    }

    public Task<MSignatureValidationInfo> ValidateAsync(MCode pDigitalsignature)
    {
      return Connection.SendGetAsync<MSignatureValidationInfo>("/database/code({database})/digitalsignature/code({digitalsignature})/validate", new[] { "digitalsignature" }, new IMessage[] { pDigitalsignature }, new string[0], new IMessage[0]);
    }

    public BinaryData Download(MCode pDigitalsignature)
    {
      // Download fetches the signature file through the /file suffix, whereas
      // DownloadVisibleSignature fetches by MString under /visiblesignature.
      return Connection.SendGet<BinaryData>("/database/code({database})/digitalsignature/code({digitalsignature})/file", new[] { "digitalsignature" }, new IMessage[] { pDigitalsignature }, new string[0], new IMessage[0]);
    }

    public void DownloadToFile(MCode pDigitalsignature, string pDestinationFile)
    {
      // Uses the same guard, folder creation and copy steps as DownloadVisibleSignatureToFile,
      // applied to the payload from Download.
      if (string.IsNullOrWhiteSpace(pDestinationFile))
      {
        throw new System.ArgumentException("Destination file name is null or empty", nameof(pDestinationFile));
      }

      using (var data = Download(pDigitalsignature))
      {
        // выполним проверку каталога на существование, если нет, создадим его
        var destinationDirectory = Path.GetDirectoryName(pDestinationFile);
        if (!string.IsNullOrWhiteSpace(destinationDirectory) && !Directory.Exists(destinationDirectory))
        {
          Directory.CreateDirectory(destinationDirectory);
        }

        // теперь можно будет скопировать потоки
        data.CopyToUnmanagedFile(pDestinationFile);
      }
    }

    public Task<BinaryData> DownloadAsync(MCode pDigitalsignature)
    {
      return Connection.SendGetAsync<BinaryData>("/database/code({database})/digitalsignature/code({digitalsignature})/file", new[] { "digitalsignature" }, new IMessage[] { pDigitalsignature }, new string[0], new IMessage[0]);
    }

    public async Task DownloadToFileAsync(MCode pDigitalsignature, string pDestinationFile)
    {
      // As in DownloadVisibleSignatureToFileAsync, an empty destination faults the returned Task
      // instead of throwing at the call.
      if (string.IsNullOrWhiteSpace(pDestinationFile))
      {
        throw new System.ArgumentException("Destination file name is null or empty", nameof(pDestinationFile));
      }

      using (var data = await DownloadAsync(pDigitalsignature))
      {
        // выполним проверку каталога на существование, если нет, создадим его
        var destinationDirectory = Path.GetDirectoryName(pDestinationFile);
        // An existing folder is left as it is, and only a missing one is created before the copy.
        if (!string.IsNullOrWhiteSpace(destinationDirectory) && !Directory.Exists(destinationDirectory))
        {
          Directory.CreateDirectory(destinationDirectory);
        }

        // теперь можно будет скопировать потоки
        data.CopyToUnmanagedFile(pDestinationFile);
      }
    }

    #endregion
  }
}
