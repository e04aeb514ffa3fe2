/*
 * Wraps the standard import batch routes of the shared ConnectionWeb, covering batches,
 * containers, units, documents and pages. Routes nest batch, unit, document and page, so a deeper
 * item needs every parent code. The codes go in a values array whose order matches a names array,
 * and each name fills the code({name}) placeholder it matches. GET calls pass query names and
 * values the same way, and format chooses the info, shortinfo or count view of one route. The
 * ...ToFile and ...FromFile helpers wrap the BinaryData download and upload methods, checking the
 * path first and disposing the data once the copy or upload ends.
 */
using TorroVan.LowLevel;
using TorroVan.Messages;
using TorroVan.Types;
using System;
using System.Collections.Generic;
using System.IO;

namespace TorroVan.Services.Proprietary
{
	/// <summary>
	/// Holds no state besides the connection, so every call stands alone and builds its route from
	/// the codes passed in.
	/// </summary>
	internal sealed class StandardImportBatchProprietaryService : IStandardImportBatchService, IService
	{
		public StandardImportBatchProprietaryService(ConnectionWeb pConnection)
		{
			Connection = pConnection;
		}
		public ConnectionWeb Connection { get; }

		#region IStandardImportBatchService Members

		#region Batch

		/// <summary>
		/// Posts the create data to the batch collection route and returns the MCode from the
		/// reply.
		/// </summary>
		public MCode StartCreateBatch(MSIBatchCreateData pBatch)
		{
			return Connection.SendPost<MCode>("/database/code({database})/standardimportbatch", new string[0], new IMessage[0], pBatch);
		}

		public MInteger CountBatch(MSIBatchSearchCriteria pCriteria)
		{
			// Shares its route and criteria with SearchBatchShortInfo; only the format value
			// "count" differs, so the reply is a single MInteger rather than a list.
			return Connection.SendGet<MInteger>("/database/code({database})/standardimportbatch", new string[0], new IMessage[0], new string[] { "format", "criteria" }, new IMessage[] { new MCode("count"), pCriteria });
		}

		public MSIContainerInfo LoadContainerInfo(MCode pContainer)
		{
			// Containers are addressed directly under standardimportbatch, not inside a batch, so
			// only the container code is needed; format=info selects the detailed view.
			return Connection.SendGet<MSIContainerInfo>("/database/code({database})/standardimportbatch/container/code({container})", new string[] { "container" }, new IMessage[] { pContainer }, new string[] { "format" }, new IMessage[] { new MCode("info") });
		}

		public IList<MSIBatchShortInfo> SearchBatchShortInfo(MSIBatchSearchCriteria pCriteria)
		{
			return Connection.SendGet<IList<MSIBatchShortInfo>>("/database/code({database})/standardimportbatch", new string[0], new IMessage[0], new string[] { "format", "criteria" }, new IMessage[] { new MCode("shortinfo"), pCriteria });
		}

		public MState LoadBatchState(MCode pBatch)
		{
			// The state has its own /state sub-route, so no format parameter is passed.
			return Connection.SendGet<MState>("/database/code({database})/standardimportbatch/code({batch})/state", new string[] { "batch" }, new IMessage[] { pBatch }, new string[0], new IMessage[0]);
		}

		public MSIBatchShortInfo LoadBatchShortInfo(MCode pBatch)
		{
			// LoadBatchShortInfo and LoadBatchInfo hit the same route, and the format query value,
			// shortinfo or info, decides which message type comes back.
			return Connection.SendGet<MSIBatchShortInfo>("/database/code({database})/standardimportbatch/code({batch})", new string[] { "batch" }, new IMessage[] { pBatch }, new string[] { "format" }, new IMessage[] { new MCode("shortinfo") });
		}

		public MSIBatchInfo LoadBatchInfo(MCode pBatch)
		{
			return Connection.SendGet<MSIBatchInfo>("/database/code({database})/standardimportbatch/code({batch})", new string[] { "batch" }, new IMessage[] { pBatch }, new string[] { "format" }, new IMessage[] { new MCode("info") });
		}

		public BinaryData DownloadDocumentDirectly(MCode pDocument)
		{
			// Reaches a document by its code alone, without batch or unit codes, unlike
			// DownloadDocument further down. The returned BinaryData is disposable, as the using
			// blocks below show, so the caller must dispose it.
			return Connection.SendGet<BinaryData>("/database/code({database})/standardimportbatch/document/code({document})/file", new string[] { "document" }, new IMessage[] { pDocument }, new string[0], new IMessage[0]);
		}
		public void DownloadDocumentDirectlyToFile(MCode pDocument, string pDestinationFile)
		{
			// The name is checked before any request is made, so a blank path fails without
			// touching the network.
			if (string.IsNullOrWhiteSpace(pDestinationFile)) throw new ArgumentException("Destination file name is null or empty", nameof(pDestinationFile));
			// The using block disposes the downloaded data once it is copied, including when
			// directory creation or the copy throws.
			using (var xData = this.DownloadDocumentDirectly(pDocument))
			{
				// GetDirectoryName gives an empty string for a bare name such as doc.bin and null
				// for a root path; in both cases no directory is created and the copy goes to the
				// path as given. For out\a\doc.bin it gives out\a, which CreateDirectory makes
				// along with any missing parents.
				string xDirectory = Path.GetDirectoryName(pDestinationFile);
				if (!string.IsNullOrWhiteSpace(xDirectory) && !Directory.Exists(xDirectory)) Directory.CreateDirectory(xDirectory);
				xData.CopyToUnmanagedFile(pDestinationFile);
			}
		}

		public BinaryData DownloadPageAsBitonalTiff(MCode pPage)
		{
			// The TIFF, PDF and JPEG page downloads differ only in the final route segment:
			// tiffile, pdffile or jpgfile.
			return Connection.SendGet<BinaryData>("/database/code({database})/standardimportbatch/page/code({page})/tiffile", new string[] { "page" }, new IMessage[] { pPage }, new string[0], new IMessage[0]);
		}
		public void DownloadPageAsBitonalTiffToFile(MCode pPage, string pDestinationFile)
		{
			// Runs the same validate, download, create-folder and copy steps as
			// DownloadDocumentDirectlyToFile, against the TIFF route.
			if (string.IsNullOrWhiteSpace(pDestinationFile)) throw new ArgumentException("Destination file name is null or empty", nameof(pDestinationFile));
			using (var xData = this.DownloadPageAsBitonalTiff(pPage))
			{
				string xDirectory = Path.GetDirectoryName(pDestinationFile);
				if (!string.IsNullOrWhiteSpace(xDirectory) && !Directory.Exists(xDirectory)) Directory.CreateDirectory(xDirectory);
				xData.CopyToUnmanagedFile(pDestinationFile);
			}
		}

		public BinaryData DownloadPageAsPdf(MCode pPage)
		{
			return Connection.SendGet<BinaryData>("/database/code({database})/standardimportbatch/page/code({page})/pdffile", new string[] { "page" }, new IMessage[] { pPage }, new string[0], new IMessage[0]);
		}
		public void DownloadPageAsPdfToFile(MCode pPage, string pDestinationFile)
		{
			if (string.IsNullOrWhiteSpace(pDestinationFile)) throw new ArgumentException("Destination file name is null or empty", nameof(pDestinationFile));
			using (var xData = this.DownloadPageAsPdf(pPage))
			{
				string xDirectory = Path.GetDirectoryName(pDestinationFile);
				if (!string.IsNullOrWhiteSpace(xDirectory) && !Directory.Exists(xDirectory)) Directory.CreateDirectory(xDirectory);
				xData.CopyToUnmanagedFile(pDestinationFile);
			}
		}

		public BinaryData DownloadPageAsJpeg(MCode pPage)
		{
			return Connection.SendGet<BinaryData>("/database/code({database})/standardimportbatch/page/code({page})/jpgfile", new string[] { "page" }, new IMessage[] { pPage }, new string[0], new IMessage[0]);
		}
		public void DownloadPageAsJpegToFile(MCode pPage, string pDestinationFile)
		{
			// Follows the same pattern for JPEG; the steps are repeated in each helper rather than
			// shared, so a change to the folder handling has to be made in every one of them.
			if (string.IsNullOrWhiteSpace(pDestinationFile)) throw new ArgumentException("Destination file name is null or empty", nameof(pDestinationFile));
			using (var xData = this.DownloadPageAsJpeg(pPage))
			{
				string xDirectory = Path.GetDirectoryName(pDestinationFile);
				if (!string.IsNullOrWhiteSpace(xDirectory) && !Directory.Exists(xDirectory)) Directory.CreateDirectory(xDirectory);
				xData.CopyToUnmanagedFile(pDestinationFile);
			}
		}


		public void UpdateBatch(MCode pStandardimportbatch, MSIBatchUpdateData pData)
		{
			// Posts update data to the batch's own route, with the batch code filling the
			// {standardimportbatch} placeholder.
			Connection.SendPost<object>("/database/code({database})/standardimportbatch/code({standardimportbatch})", new string[] { "standardimportbatch" }, new IMessage[] { pStandardimportbatch }, pData);
		}

		public void CommitBatch(MCode pStandardimportbatch)
		{
			// Commit, processing, processed, processfail, rollback, retry and cancel all post a
			// null body to a sub-route of the batch, and the final path segment alone selects the
			// operation.
			Connection.SendPost<object>("/database/code({database})/standardimportbatch/code({standardimportbatch})/commit", new string[] { "standardimportbatch" }, new IMessage[] { pStandardimportbatch }, null);
		}

		public void StartBatchProcessing(MCode pStandardimportbatch)
		{
			// No order among StartBatchProcessing, FinishBatchProcessing and FailBatchProcessing
			// is enforced on this side; each is a single independent request.
			Connection.SendPost<object>("/database/code({database})/standardimportbatch/code({standardimportbatch})/processing", new string[] { "standardimportbatch" }, new IMessage[] { pStandardimportbatch }, null);
		}

		public void FinishBatchProcessing(MCode pStandardimportbatch)
		{
			Connection.SendPost<object>("/database/code({database})/standardimportbatch/code({standardimportbatch})/processed", new string[] { "standardimportbatch" }, new IMessage[] { pStandardimportbatch }, null);
		}

		public void FailBatchProcessing(MCode pStandardimportbatch)
		{
			Connection.SendPost<object>("/database/code({database})/standardimportbatch/code({standardimportbatch})/processfail", new string[] { "standardimportbatch" }, new IMessage[] { pStandardimportbatch }, null);
		}

		public void RollbackBatch(MCode pStandardimportbatch)
		{
			Connection.SendPost<object>("/database/code({database})/standardimportbatch/code({standardimportbatch})/rollback", new string[] { "standardimportbatch" }, new IMessage[] { pStandardimportbatch }, null);
		}

		public void RetryBatch(MCode pStandardimportbatch)
		{
			Connection.SendPost<object>("/database/code({database})/standardimportbatch/code({standardimportbatch})/retry", new string[] { "standardimportbatch" }, new IMessage[] { pStandardimportbatch }, null);
		}

		public void CancelBatch(MCode pStandardimportbatch)
		{
			Connection.SendPost<object>("/database/code({database})/standardimportbatch/code({standardimportbatch})/cancel", new string[] { "standardimportbatch" }, new IMessage[] { pStandardimportbatch }, null);
		}

		public void DeleteBatch(MCode pStandardimportbatch)
		{
			// Deletes the batch with the DELETE verb on the same route that UpdateBatch posts to.
			Connection.SendDelete<object>("/database/code({database})/standardimportbatch/code({standardimportbatch})", new string[] { "standardimportbatch" }, new IMessage[] { pStandardimportbatch });
		}

		#endregion

		#region Unit

		public MCode AddUnit(MCode pStandardimportbatch, MSIUnitCreateData pUnit)
		{
			// Units sit under a batch, so the batch code is required; the MCode in the reply is
			// returned.
			return Connection.SendPost<MCode>("/database/code({database})/standardimportbatch/code({standardimportbatch})/unit", new string[] { "standardimportbatch" }, new IMessage[] { pStandardimportbatch }, pUnit);
		}

		public MSIUnitShortInfo LoadUnitShortInfo(MCode pStandardimportbatch, MCode pUnit)
		{
			// As with batches, shortinfo and info share this route, and the format value picks the
			// returned type.
			return Connection.SendGet<MSIUnitShortInfo>("/database/code({database})/standardimportbatch/code({standardimportbatch})/unit/code({unit})", new string[] { "standardimportbatch", "unit" }, new IMessage[] { pStandardimportbatch, pUnit }, new string[] { "format" }, new IMessage[] { new MCode("shortinfo") });
		}

		public MSIUnitInfo LoadUnitInfo(MCode pStandardimportbatch, MCode pUnit)
		{
			return Connection.SendGet<MSIUnitInfo>("/database/code({database})/standardimportbatch/code({standardimportbatch})/unit/code({unit})", new string[] { "standardimportbatch", "unit" }, new IMessage[] { pStandardimportbatch, pUnit }, new string[] { "format" }, new IMessage[] { new MCode("info") });
		}

		public void UpdateUnit(MCode pStandardimportbatch, MCode pUnit, MSIUnitUpdateData pData)
		{
			// Path names and values are listed in the same order, batch then unit, matching their
			// positions in the route.
			Connection.SendPost<object>("/database/code({database})/standardimportbatch/code({standardimportbatch})/unit/code({unit})", new string[] { "standardimportbatch", "unit" }, new IMessage[] { pStandardimportbatch, pUnit }, pData);
		}

		public void DeleteUnit(MCode pStandardimportbatch, MCode pUnit)
		{
			// Sends DELETE to the unit route with no body.
			Connection.SendDelete<object>("/database/code({database})/standardimportbatch/code({standardimportbatch})/unit/code({unit})", new string[] { "standardimportbatch", "unit" }, new IMessage[] { pStandardimportbatch, pUnit });
		}

		#endregion

		#region Document

		public MCode AddDocument(MCode pStandardimportbatch, MCode pUnit, MSIDocumentCreateData pDocument)
		{
			// Creating a document needs the batch and unit codes to build its route. The reply's
			// MCode is returned, and the document, page and file methods below take an MCode of
			// this kind as pDocument.
			return Connection.SendPost<MCode>("/database/code({database})/standardimportbatch/code({standardimportbatch})/unit/code({unit})/document", new string[] { "standardimportbatch", "unit" }, new IMessage[] { pStandardimportbatch, pUnit }, pDocument);
		}

		public MSIDocumentShortInfo LoadDocumentShortInfo(MCode pStandardimportbatch, MCode pUnit, MCode pDocument)
		{
			// Three placeholders are filled here, and the format query again picks between
			// shortinfo and info.
			return Connection.SendGet<MSIDocumentShortInfo>("/database/code({database})/standardimportbatch/code({standardimportbatch})/unit/code({unit})/document/code({document})", new string[] { "standardimportbatch", "unit", "document" }, new IMessage[] { pStandardimportbatch, pUnit, pDocument }, new string[] { "format" }, new IMessage[] { new MCode("shortinfo") });
		}

		public MSIDocumentInfo LoadDocumentInfo(MCode pStandardimportbatch, MCode pUnit, MCode pDocument)
		{
			return Connection.SendGet<MSIDocumentInfo>("/database/code({database})/standardimportbatch/code({standardimportbatch})/unit/code({unit})/document/code({document})", new string[] { "standardimportbatch", "unit", "document" }, new IMessage[] { pStandardimportbatch, pUnit, pDocument }, new string[] { "format" }, new IMessage[] { new MCode("info") });
		}

		public void UploadDocument(MCode pStandardimportbatch, MCode pUnit, MCode pDocument, BinaryData pDataToUpload)
		{
			// Uploads go through SendPutFile, which takes BinaryData in place of an IMessage body;
			// the route ends in /file, like the route DownloadDocument reads.
			Connection.SendPutFile<object>("/database/code({database})/standardimportbatch/code({standardimportbatch})/unit/code({unit})/document/code({document})/file", new string[] { "standardimportbatch", "unit", "document" }, new IMessage[] { pStandardimportbatch, pUnit, pDocument }, pDataToUpload);
		}
		public void UploadDocumentFromFile(MCode pStandardimportbatch, MCode pUnit, MCode pDocument, string pFileToUpload)
		{
			// The checks run in order: a blank name throws ArgumentException, then a missing file
			// throws FileNotFoundException carrying the path. Both happen before any BinaryData is
			// built.
			if (string.IsNullOrWhiteSpace(pFileToUpload)) throw new ArgumentException("File name to upload is null or empty", nameof(pFileToUpload));
			if (!File.Exists(pFileToUpload)) throw new FileNotFoundException("File to upload not found", pFileToUpload);
			// The BinaryData wrapping the local file is disposed once UploadDocument returns or
			// throws.
			using (BinaryData xData = new BinaryData(pFileToUpload, false))
			{
                this.UploadDocument(pStandardimportbatch, pUnit, pDocument, xData);
			}
		}

		public BinaryData DownloadDocument(MCode pStandardimportbatch, MCode pUnit, MCode pDocument)
		{
			// Reads, by GET, the same /file resource that UploadDocument writes; the returned
			// BinaryData is the caller's to dispose.
			return Connection.SendGet<BinaryData>("/database/code({database})/standardimportbatch/code({standardimportbatch})/unit/code({unit})/document/code({document})/file", new string[] { "standardimportbatch", "unit", "document" }, new IMessage[] { pStandardimportbatch, pUnit, pDocument }, new string[0], new IMessage[0]);
		}
		public void DownloadDocumentToFile(MCode pStandardimportbatch, MCode pUnit, MCode pDocument, string pDestinationFile)
		{
			// Runs the same download-to-file steps as the other ...ToFile helpers, but through the
			// nested document route.
			if (string.IsNullOrWhiteSpace(pDestinationFile)) throw new ArgumentException("Destination file name is null or empty", nameof(pDestinationFile));
			using (BinaryData xData = this.DownloadDocument(pStandardimportbatch, pUnit, pDocument))
			{
				string xDirectory = Path.GetDirectoryName(pDestinationFile);
				if (!string.IsNullOrWhiteSpace(xDirectory) && !Directory.Exists(xDirectory)) Directory.CreateDirectory(xDirectory);
				xData.CopyToUnmanagedFile(pDestinationFile);
			}
		}

		public void UpdateDocument(MCode pStandardimportbatch, MCode pUnit, MCode pDocument, MSIDocumentUpdateData pData)
		{
			// Posts update data to the document route that LoadDocumentInfo reads.
			Connection.SendPost<object>("/database/code({database})/standardimportbatch/code({standardimportbatch})/unit/code({unit})/document/code({document})", new string[] { "standardimportbatch", "unit", "document" }, new IMessage[] { pStandardimportbatch, pUnit, pDocument }, pData);
		}

		public void DeleteDocument(MCode pStandardimportbatch, MCode pUnit, MCode pDocument)
		{
			// Removes the document with DELETE on that same route.
			Connection.SendDelete<object>("/database/code({database})/standardimportbatch/code({standardimportbatch})/unit/code({unit})/document/code({document})", new string[] { "standardimportbatch", "unit", "document" }, new IMessage[] { pStandardimportbatch, pUnit, pDocument });
		}

		#endregion

		#region Page

		public MCode AddPage(MCode pStandardimportbatch, MCode pUnit, MCode pDocument, MSIPageCreateData pPage)
		{
			// Pages nest under a document, so all three parent codes are required; the method
			// returns the MCode from the reply.
			return Connection.SendPost<MCode>("/database/code({database})/standardimportbatch/code({standardimportbatch})/unit/code({unit})/document/code({document})/page", new string[] { "standardimportbatch", "unit", "document" }, new IMessage[] { pStandardimportbatch, pUnit, pDocument }, pPage);
		}

		public MSIPageShortInfo LoadPageShortInfo(MCode pStandardimportbatch, MCode pUnit, MCode pDocument, MCode pPage)
		{
			// Four placeholders are filled, batch, unit, document and page, in route order; the
			// format value picks shortinfo here.
			return Connection.SendGet<MSIPageShortInfo>("/database/code({database})/standardimportbatch/code({standardimportbatch})/unit/code({unit})/document/code({document})/page/code({page})", new string[] { "standardimportbatch", "unit", "document", "page" }, new IMessage[] { pStandardimportbatch, pUnit, pDocument, pPage }, new string[] { "format" }, new IMessage[] { new MCode("shortinfo") });
		}

		public MSIPageInfo LoadPageInfo(MCode pStandardimportbatch, MCode pUnit, MCode pDocument, MCode pPage)
		{
			// Uses the same route as LoadPageShortInfo with format=info, returning the detailed
			// MSIPageInfo.
			return Connection.SendGet<MSIPageInfo>("/database/code({database})/standardimportbatch/code({standardimportbatch})/unit/code({unit})/document/code({document})/page/code({page})", new string[] { "standardimportbatch", "unit", "document", "page" }, new IMessage[] { pStandardimportbatch, pUnit, pDocument, pPage }, new string[] { "format" }, new IMessage[] { new MCode("info") });
		}

		public void UploadPage(MCode pStandardimportbatch, MCode pUnit, MCode pDocument, MCode pPage, BinaryData pDataToUpload)
		{
			// Uploads the page content with SendPutFile to the page's /file sub-route, which
			// DownloadPage reads.
			Connection.SendPutFile<object>("/database/code({database})/standardimportbatch/code({standardimportbatch})/unit/code({unit})/document/code({document})/page/code({page})/file", new string[] { "standardimportbatch", "unit", "document", "page" }, new IMessage[] { pStandardimportbatch, pUnit, pDocument, pPage }, pDataToUpload);
		}
		public void UploadPageFromFile(MCode pStandardimportbatch, MCode pUnit, MCode pDocument, MCode pPage, string pFileToUpload)
		{
			// Makes the same checks as UploadDocumentFromFile, blank name first and then a missing
			// file, both before any request.
			if (string.IsNullOrWhiteSpace(pFileToUpload)) throw new ArgumentException("File name to upload is null or empty", nameof(pFileToUpload));
			if (!File.Exists(pFileToUpload)) throw new FileNotFoundException("File to upload not found", pFileToUpload);
			// The local file's BinaryData is disposed after UploadPage returns, even if the upload
			// fails.
			using (BinaryData xData = new BinaryData(pFileToUpload, false))
			{
                this.UploadPage(pStandardimportbatch, pUnit, pDocument, pPage, xData);
			}
		}

		public BinaryData DownloadPage(MCode pStandardimportbatch, MCode pUnit, MCode pDocument, MCode pPage)
		{
			// Reads the page's /file sub-route. This is the nested counterpart of the direct TIFF,
			// PDF and JPEG page downloads, which need only the page code.
			return Connection.SendGet<BinaryData>("/database/code({database})/standardimportbatch/code({standardimportbatch})/unit/code({unit})/document/code({document})/page/code({page})/file", new string[] { "standardimportbatch", "unit", "document", "page" }, new IMessage[] { pStandardimportbatch, pUnit, pDocument, pPage }, new string[0], new IMessage[0]);
		}
		public void DownloadPageToFile(MCode pStandardimportbatch, MCode pUnit, MCode pDocument, MCode pPage, string pDestinationFile)
		{
			// A blank destination is rejected before DownloadPage is called.
			if (string.IsNullOrWhiteSpace(pDestinationFile)) throw new ArgumentException("Destination file name is null or empty", nameof(pDestinationFile));
			using (BinaryData xData = this.DownloadPage(pStandardimportbatch, pUnit, pDocument, pPage))
			{
				string xDirectory = Path.GetDirectoryName(pDestinationFile);
				// Only a non-empty folder part of the path that does not exist yet is created; an
				// existing folder is left as it is.
				if (!string.IsNullOrWhiteSpace(xDirectory) && !Directory.Exists(xDirectory)) Directory.CreateDirectory(xDirectory);
				xData.CopyToUnmanagedFile(pDestinationFile);
			}
		}

		public void UpdatePage(MCode pStandardimportbatch, MCode pUnit, MCode pDocument, MCode pPage, MSIPageUpdateData pData)
		{
			// Posts update data to the page route that both page loaders read.
			Connection.SendPost<object>("/database/code({database})/standardimportbatch/code({standardimportbatch})/unit/code({unit})/document/code({document})/page/code({page})", new string[] { "standardimportbatch", "unit", "document", "page" }, new IMessage[] { pStandardimportbatch, pUnit, pDocument, pPage }, pData);
		}

		public void DeletePage(MCode pStandardimportbatch, MCode pUnit, MCode pDocument, MCode pPage)
		{
			// Removes the page with the DELETE verb, which needs all four codes to address it.
			Connection.SendDelete<object>("/database/code({database})/standardimportbatch/code({standardimportbatch})/unit/code({unit})/document/code({document})/page/code({page})", new string[] { "standardimportbatch", "unit", "document", "page" }, new IMessage[] { pStandardimportbatch, pUnit, pDocument, pPage });
		}

		#endregion

		#endregion
	}
}
