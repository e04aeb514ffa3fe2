/*
 * Wraps the importbatch routes under a database path as pairs of synchronous and asynchronous
 * methods. Each method sends one GET, POST, PUT or DELETE request through the injected connection.
 * A route template's placeholders are filled from an array of names and a matching array of
 * message values, paired by position. A second name/value pair of arrays carries query parameters,
 * and a "format" value there chooses the shape of the reply. StartCreate returns an MCode, and
 * every other batch method takes an MCode that fills {importbatch}, so a batch's code must be in
 * hand before its documents, logs, commit, rollback, retry, cancel or delete can be reached.
 */
using LanvaLio.Connection;
using LanvaLio.Messages;
using TorroVan.Types;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

namespace LanvaLio.Services.API
{
	/// <summary>
	/// The only state kept is the connection. Each sync/async pair sends an identical route and
	/// identical arguments, so a change to one route has to be copied into its twin.
	/// </summary>
	internal sealed class ImportBatchService : IImportBatchService
	{
		#region IService implementation

		/// <summary>
		/// The connection is stored as given, with no null check. Every method dereferences it, so
		/// a null connection fails only at the first request, with a NullReferenceException.
		/// </summary>
		public ImportBatchService(IConnection pConnection)
		{
			Connection = pConnection;
		}

		#endregion IService implementation

		#region IImportBatchService implementation

		public IConnection Connection
		{
			get;
		}

		/// <summary>
		/// The empty name and value arrays bind no placeholder here. {database} appears in every
		/// route in this class but never in these arrays.
		/// </summary>
		public MCode StartCreate(MImportBatchCreateData pBatch)
		{
			return Connection.SendPost<MCode>("/database/code({database})/importbatch", new String[] { }, new IMessage[] { }, pBatch);
		}

		/// <summary>
		/// Same route and body as StartCreate. The Task is returned without being awaited, so
		/// errors surface when the caller awaits it.
		/// </summary>
		public Task<MCode> StartCreateAsync(MImportBatchCreateData pBatch)
		{
			return Connection.SendPostAsync<MCode>("/database/code({database})/importbatch", new String[] { }, new IMessage[] { }, pBatch);
		}

		/// <summary>
		/// Count and Search hit the same route with the same criteria and differ only in the
		/// "format" query value. "count" returns an MInteger total, while "info" returns a list of
		/// MImportBatchInfo.
		/// </summary>
		public MInteger Count(MImportBatchSearchCriteria pCriteria)
		{
			return Connection.SendGet<MInteger>("/database/code({database})/importbatch",
													  new String[] { }, new IMessage[] { },
													  new String[] { "format", "criteria" }, new IMessage[] { new MCode("count"), pCriteria });
		}

		public Task<MInteger> CountAsync(MImportBatchSearchCriteria pCriteria)
		{
			return Connection.SendGetAsync<MInteger>("/database/code({database})/importbatch",
													  new String[] { }, new IMessage[] { },
													  new String[] { "format", "criteria" }, new IMessage[] { new MCode("count"), pCriteria});
		}

		public IList<MImportBatchInfo> Search(MImportBatchSearchCriteria pCriteria)
		{
			return Connection.SendGet<IList<MImportBatchInfo>>("/database/code({database})/importbatch",
													  new String[] { }, new IMessage[] { },
													  new String[] { "format", "criteria" }, new IMessage[] { new MCode("info"), pCriteria });
		}

		public Task<IList<MImportBatchInfo>> SearchAsync(MImportBatchSearchCriteria pCriteria)
		{
			return Connection.SendGetAsync<IList<MImportBatchInfo>>("/database/code({database})/importbatch",
													  new String[] { }, new IMessage[] { },
													  new String[] { "format", "criteria" }, new IMessage[] { new MCode("info"), pCriteria });
		}

		/// <summary>
		/// Asks the single-batch route for format "fullinfo", which is read as MImportBatchFullInfo
		/// rather than the MImportBatchInfo shape that Search returns.
		/// </summary>
		public MImportBatchFullInfo Load(MCode pImportbatch)
		{
			return Connection.SendGet<MImportBatchFullInfo>("/database/code({database})/importbatch/code({importbatch})",
													  new String[] { "importbatch" }, new IMessage[] { pImportbatch },
													  new String[] { "format" }, new IMessage[] { new MCode("fullinfo") });
		}

		public Task<MImportBatchFullInfo> LoadAsync(MCode pImportbatch)
		{
			return Connection.SendGetAsync<MImportBatchFullInfo>("/database/code({database})/importbatch/code({importbatch})",
													  new String[] { "importbatch" }, new IMessage[] { pImportbatch },
													  new String[] { "format" }, new IMessage[] { new MCode("fullinfo") });
		}

		/// <summary>
		/// This is the only call in the class sent as a multipart post. The reply describes the
		/// document that was added.
		/// </summary>
		public MImportBatchDocumentInfo AddDocument(MCode pImportbatch, MImportBatchDocumentCreateData pDocument)
		{
			return Connection.SendPostMultipart<MImportBatchDocumentInfo>("/database/code({database})/importbatch/code({importbatch})/document",
						new String[] { "importbatch" }, new IMessage[] { pImportbatch },
						pDocument);
		}
		public Task<MImportBatchDocumentInfo> AddDocumentAsync(MCode pImportbatch, MImportBatchDocumentCreateData pDocument)
		{
			return Connection.SendPostMultipartAsync<MImportBatchDocumentInfo>("/database/code({database})/importbatch/code({importbatch})/document",
						new String[] { "importbatch" }, new IMessage[] { pImportbatch },
						pDocument);
		}

		/// <summary>
		/// Documents are addressed by an MString, not an MCode. Index 0 pairs "importbatch" with
		/// pImportbatch, and index 1 pairs "document" with pDocument.
		/// </summary>
		public MImportBatchDocumentInfo LoadDocument(MCode pImportbatch, MString pDocument)
		{
			return Connection.SendGet<MImportBatchDocumentInfo>("/database/code({database})/importbatch/code({importbatch})/document/code({document})",
												  new String[] { "importbatch", "document" }, new IMessage[] { pImportbatch, pDocument },
												  new String[] { }, new IMessage[] { });
		}

		public Task<MImportBatchDocumentInfo> LoadDocumentAsync(MCode pImportbatch, MString pDocument)
		{
			return Connection.SendGetAsync<MImportBatchDocumentInfo>("/database/code({database})/importbatch/code({importbatch})/document/code({document})",
												  new String[] { "importbatch", "document" }, new IMessage[] { pImportbatch, pDocument },
												  new String[] { }, new IMessage[] { });
		}

		/// <summary>
		/// Same route as LoadDocument plus a trailing /file, and the reply is read as raw
		/// BinaryData rather than metadata. BinaryData is disposable, so a caller that keeps it
		/// should dispose it, as the ToFile methods do with using.
		/// </summary>
		public BinaryData DownloadDocument(MCode pImportbatch, MString pDocument)
		{
			return Connection.SendGet<BinaryData>("/database/code({database})/importbatch/code({importbatch})/document/code({document})/file",
												  new String[] { "importbatch","document" }, new IMessage[] { pImportbatch, pDocument },
												  new String[] { }, new IMessage[] { });
		}

		public void DownloadDocumentToFile(MCode pImportbatch, MString pDocument, string pDestinationFile)
		{
			// The path is checked before any request is sent, so a blank destination throws
			// ArgumentException and no download takes place.
			if (String.IsNullOrWhiteSpace(pDestinationFile))
				throw new ArgumentException("Destination file name is null or empty", nameof(pDestinationFile));
			using (BinaryData data = DownloadDocument(pImportbatch, pDocument))
			{
				// For "out/docs/a.pdf", GetDirectoryName gives "out/docs", which is created along
				// with any missing parents. For a bare "a.pdf" it gives an empty string, so
				// nothing is created and the file lands relative to the current directory. For a
				// root path it gives null, which the whitespace test also skips.
				string destDir = Path.GetDirectoryName(pDestinationFile);
				if (!String.IsNullOrWhiteSpace(destDir) && !Directory.Exists(destDir))
					Directory.CreateDirectory(destDir);
				// The copy runs inside the using block, so the downloaded data is disposed after
				// the write whether the copy succeeds or throws.
				data.CopyToUnmanagedFile(pDestinationFile);
			}
		}

		/// <summary>
		/// Returns the connection's task directly, so the BinaryData it yields belongs to whoever
		/// awaits it.
		/// </summary>
		public Task<BinaryData> DownloadDocumentAsync(MCode pImportbatch, MString pDocument)
		{
			return Connection.SendGetAsync<BinaryData>("/database/code({database})/importbatch/code({importbatch})/document/code({document})/file",
												  new String[] { "importbatch", "document" }, new IMessage[] { pImportbatch, pDocument },
												  new String[] { }, new IMessage[] { });
		}

		/// <summary>
		/// Validation happens before the await, so a blank path throws before any request starts.
		/// </summary>
		public async Task DownloadDocumentToFileAsync(MCode pImportbatch, MString pDocument, string pDestinationFile)
		{
			if (String.IsNullOrWhiteSpace(pDestinationFile))
				throw new ArgumentException("Destination file name is null or empty", nameof(pDestinationFile));
			// Only the download is awaited. Directory creation and the copy then run synchronously
			// in the continuation.
			using (BinaryData data = await DownloadDocumentAsync(pImportbatch, pDocument))
			{
				string destDir = Path.GetDirectoryName(pDestinationFile);
				if (!String.IsNullOrWhiteSpace(destDir) && !Directory.Exists(destDir))
					Directory.CreateDirectory(destDir);
				data.CopyToUnmanagedFile(pDestinationFile);
			}
		}

		/// <summary>
		/// Documents are updated with PUT, while UpdateBatch changes a batch with POST. The reply
		/// is the document's info after the update.
		/// </summary>
		public MImportBatchDocumentInfo UpdateDocument(MCode pImportbatch, MString pDocument, MImportBatchDocumentUpdateData pData)
		{
			return Connection.SendPut<MImportBatchDocumentInfo>("/database/code({database})/importbatch/code({importbatch})/document/code({document})",
												  new String[] { "importbatch","document" }, new IMessage[] { pImportbatch, pDocument },
												  pData);
		}

		public Task<MImportBatchDocumentInfo> UpdateDocumentAsync(MCode pImportbatch, MString pDocument, MImportBatchDocumentUpdateData pData)
		{
			return Connection.SendPutAsync<MImportBatchDocumentInfo>("/database/code({database})/importbatch/code({importbatch})/document/code({document})",
												  new String[] { "importbatch","document" }, new IMessage[] { pImportbatch, pDocument },
												  pData);
		}

		/// <summary>
		/// The Object type argument only satisfies the generic call. The reply is discarded, and
		/// the method returns nothing.
		/// </summary>
		public void DeleteDocument(MCode pImportbatch, MString pDocument)
		{
			Connection.SendDelete<Object>("/database/code({database})/importbatch/code({importbatch})/document/code({document})",
												  new String[] { "importbatch", "document" }, new IMessage[] { pImportbatch, pDocument });
		}
		/// <summary>
		/// The Task&lt;Object&gt; is handed back as a plain Task, so callers can await completion
		/// but see no result.
		/// </summary>
		public Task DeleteDocumentAsync(MCode pImportbatch, MString pDocument)
		{
			return Connection.SendDeleteAsync<Object>("/database/code({database})/importbatch/code({importbatch})/document/code({document})",
												  new String[] { "importbatch","document" }, new IMessage[] { pImportbatch, pDocument });
		}

		/// <summary>
		/// Posts to the batch's own route, the same path that Load reads and Delete removes; only
		/// the verb tells them apart.
		/// </summary>
		public void UpdateBatch(MCode pImportbatch, MImportBatchUpdateData pData)
		{
			Connection.SendPost<Object>("/database/code({database})/importbatch/code({importbatch})",
											   new String[] { "importbatch" }, new IMessage[] { pImportbatch },
											   pData);
		}

		public Task UpdateBatchAsync(MCode pImportbatch, MImportBatchUpdateData pData)
		{
			return Connection.SendPostAsync<Object>("/database/code({database})/importbatch/code({importbatch})",
											   new String[] { "importbatch" }, new IMessage[] { pImportbatch },
											   pData);
		}

		/// <summary>
		/// Commit, rollback, retry and cancel all post a null body to a sub-route of the batch, so
		/// the route alone selects the action. Commit and rollback return nothing, while retry and
		/// cancel return the batch's MImportBatchInfo.
		/// </summary>
		public void CommitCreate(MCode pImportbatch)
		{
			Connection.SendPost<Object>("/database/code({database})/importbatch/code({importbatch})/commit",
											   new String[] { "importbatch" }, new IMessage[] { pImportbatch },
											   null);
		}

		public Task CommitCreateAsync(MCode pImportbatch)
		{
			return Connection.SendPostAsync<Object>("/database/code({database})/importbatch/code({importbatch})/commit",
											   new String[] { "importbatch" }, new IMessage[] { pImportbatch },
											   null);
		}

		public void RollbackCreate(MCode pImportbatch)
		{
			Connection.SendPost<Object>("/database/code({database})/importbatch/code({importbatch})/rollback",
											   new String[] { "importbatch" }, new IMessage[] { pImportbatch },
											   null);
		}

		public Task RollbackCreateAsync(MCode pImportbatch)
		{
			return Connection.SendPostAsync<Object>("/database/code({database})/importbatch/code({importbatch})/rollback",
											   new String[] { "importbatch" }, new IMessage[] { pImportbatch },
											   null);
		}

		/// <summary>
		/// The reply is read as MImportBatchInfo, the same shape that Search returns for each
		/// batch.
		/// </summary>
		public MImportBatchInfo Retry(MCode pImportbatch)
		{
			return Connection.SendPost<MImportBatchInfo>("/database/code({database})/importbatch/code({importbatch})/retry",
											   new String[] { "importbatch" }, new IMessage[] { pImportbatch },
											   null);
		}
		public Task<MImportBatchInfo> RetryAsync(MCode pImportbatch)
		{
			return Connection.SendPostAsync<MImportBatchInfo>("/database/code({database})/importbatch/code({importbatch})/retry",
											   new String[] { "importbatch" }, new IMessage[] { pImportbatch },
											   null);
		}

		/// <summary>
		/// Like Retry, this returns MImportBatchInfo, read from the reply after the post.
		/// </summary>
		public MImportBatchInfo Cancel(MCode pImportbatch)
		{
			return Connection.SendPost<MImportBatchInfo>("/database/code({database})/importbatch/code({importbatch})/cancel",
											   new String[] { "importbatch" }, new IMessage[] { pImportbatch },
											   null);
		}

		public Task<MImportBatchInfo> CancelAsync(MCode pImportbatch)
		{
			return Connection.SendPostAsync<MImportBatchInfo>("/database/code({database})/importbatch/code({importbatch})/cancel",
											   new String[] { "importbatch" }, new IMessage[] { pImportbatch },
											   null);
		}

		/// <summary>
		/// DELETE on the batch route. The Object reply is discarded.
		/// </summary>
		public void Delete(MCode pImportbatch)
		{
			Connection.SendDelete<Object>("/database/code({database})/importbatch/code({importbatch})",
												  new String[] { "importbatch" }, new IMessage[] { pImportbatch });
		}

		public Task DeleteAsync(MCode pImportbatch)
		{
			return Connection.SendDeleteAsync<Object>("/database/code({database})/importbatch/code({importbatch})",
												  new String[] { "importbatch" }, new IMessage[] { pImportbatch });
		}

		/// <summary>
		/// Logs follow the document pattern: an MString fills {log}, and the reply is raw
		/// BinaryData, not metadata.
		/// </summary>
		public BinaryData DownloadLog(MCode pImportbatch, MString pLog)
		{
			return Connection.SendGet<BinaryData>("/database/code({database})/importbatch/code({importbatch})/log/code({log})",
												  new String[] { "importbatch", "log" }, new IMessage[] { pImportbatch, pLog },
												  new String[] { }, new IMessage[] { });
		}

		/// <summary>
		/// Same order as DownloadDocumentToFile: the path is checked, then the log is downloaded,
		/// any missing directory is created, the copy is made and the data is disposed.
		/// </summary>
		public void DownloadLogToFile(MCode pImportbatch, MString pLog, string pDestinationFile)
		{
			if (String.IsNullOrWhiteSpace(pDestinationFile))
				throw new ArgumentException("Destination file name is null or empty", nameof(pDestinationFile));
			using (BinaryData data = DownloadLog(pImportbatch, pLog))
			{
				string destDir = Path.GetDirectoryName(pDestinationFile);
				if (!String.IsNullOrWhiteSpace(destDir) && !Directory.Exists(destDir))
					Directory.CreateDirectory(destDir);
				data.CopyToUnmanagedFile(pDestinationFile);
			}
		}

		/// <summary>
		/// Returns the connection's task unawaited. The awaiting caller owns the BinaryData it
		/// yields.
		/// </summary>
		public Task<BinaryData> DownloadLogAsync(MCode pImportbatch, MString pLog)
		{
			return Connection.SendGetAsync<BinaryData>("/database/code({database})/importbatch/code({importbatch})/log/code({log})",
												  new String[] { "importbatch", "log" }, new IMessage[] { pImportbatch, pLog },
												  new String[] { }, new IMessage[] { });
		}

		/// <summary>
		/// The path check comes before the await, so a blank destination fails without a request.
		/// </summary>
		public async Task DownloadLogToFileAsync(MCode pImportbatch, MString pLog, string pDestinationFile)
		{
			if (String.IsNullOrWhiteSpace(pDestinationFile))
				throw new ArgumentException("Destination file name is null or empty", nameof(pDestinationFile));
			using (BinaryData data = await DownloadLogAsync(pImportbatch, pLog))
			{
				string destDir = Path.GetDirectoryName(pDestinationFile);
				if (!String.IsNullOrWhiteSpace(destDir) && !Directory.Exists(destDir))
					Directory.CreateDirectory(destDir);
				data.CopyToUnmanagedFile(pDestinationFile);
			}
		}

		/// <summary>
		/// DELETE on the same route that DownloadLog reads. No result comes back.
		/// </summary>
		public void DeleteLog(MCode pImportbatch, MString pLog)
		{
			Connection.SendDelete<Object>("/database/code({database})/importbatch/code({importbatch})/log/code({log})",
												  new String[] { "importbatch", "log" }, new IMessage[] { pImportbatch, pLog });
		}

		public Task DeleteLogAsync(MCode pImportbatch, MString pLog)
		{
			return Connection.SendDeleteAsync<Object>("/database/code({database})/importbatch/code({importbatch})/log/code({log})",
												  new String[] { "importbatch", "log" }, new IMessage[] { pImportbatch, pLog });
		}
		#endregion IImportBatchService implementation
	}
}
