/*
 * Declares the contract for batch processing, whose data forms a four-level tree: a batch holds
 * units, a unit holds documents, and a document holds pages. Each level is addressed by passing
 * the codes of all its ancestors followed by its own, so page methods take four MCode arguments.
 * Each Add method returns the code of the new child, which later calls at that level take. Every
 * operation pairs a blocking call with a Task-returning one, and each content transfer comes as a
 * BinaryData variant and a file-path variant.
 */
namespace LanvaLio.Services
{
	using System;
	using System.Collections.Generic;
	using System.Threading.Tasks;
	using LanvaLio.Messages;
	using TorroVan.Types;

	public interface IBatchProcessingService : IService
	{
		/// <summary>
		/// Batch creation returns the batch's MCode, which is the pInstance that the update,
		/// lifecycle and child methods below expect.
		/// </summary>
		MCode StartCreateBatch(MSIBatchCreateData pBatch);
		Task<MCode> StartCreateBatchAsync(MSIBatchCreateData pBatch);

		/// <summary>
		/// CountBatch and SearchBatchShortInfo take the same criteria type, so a count can be taken
		/// with the criteria used for a search.
		/// </summary>
		MInteger CountBatch(MSIBatchSearchCriteria pCriteria);
		Task<MInteger> CountBatchAsync(MSIBatchSearchCriteria pCriteria);

		IList<MSIBatchShortInfo> SearchBatchShortInfo(MSIBatchSearchCriteria pCriteria);
		Task<IList<MSIBatchShortInfo>> SearchBatchShortInfoAsync(MSIBatchSearchCriteria pCriteria);

		/// <summary>
		/// Batch data comes at two levels of detail, a short info and a full info, and the same
		/// split repeats for units, documents and pages.
		/// </summary>
		MSIBatchShortInfo LoadBatchShortInfo(MCode pBatch);
		Task<MSIBatchShortInfo> LoadBatchShortInfoAsync(MCode pBatch);

		MSIBatchInfo LoadBatchInfo(MCode pBatch);
		Task<MSIBatchInfo> LoadBatchInfoAsync(MCode pBatch);

		/// <summary>
		/// These document downloads take only the document's code, without the batch and unit codes
		/// that DownloadDocument further down requires.
		/// </summary>
		BinaryData DownloadDocumentDirectly(MCode pDocument);
		Task<BinaryData> DownloadDocumentDirectlyAsync(MCode pDocument);

		/// <summary>
		/// File variants take a plain String path rather than an MString and return nothing,
		/// because the content goes to pDestinationFile instead of coming back as BinaryData.
		/// </summary>
		void DownloadDocumentDirectlyToFile(MCode pDocument, String pDestinationFile);
		Task DownloadDocumentDirectlyToFileAsync(MCode pDocument, String pDestinationFile);

		BinaryData DownloadDocumentResult(MCode pDocument, MString pName);
		Task<BinaryData> DownloadDocumentResultAsync(MCode pDocument, MString pName);

		void DownloadDocumentResultToFile(MCode pDocument, MString pName, String pDestinationFile);
		Task DownloadDocumentResultToFileAsync(MCode pDocument, MString pName, String pDestinationFile);

		/// <summary>
		/// Lists format names as MString values for a page. The page is addressed by its code
		/// alone, as in the page-format downloads that follow.
		/// </summary>
		IList<MString> AvailablePageDownloadFormat(MCode pPage);
		Task<IList<MString>> AvailablePageDownloadFormatAsync(MCode pPage);

		/// <summary>
		/// Each page-format download below takes only the page's code and returns the content as
		/// BinaryData. A ToFile twin writes the same content to a path instead.
		/// </summary>
		BinaryData DownloadPageAsBitonalTiff(MCode pPage);
		Task<BinaryData> DownloadPageAsBitonalTiffAsync(MCode pPage);

		void DownloadPageAsBitonalTiffToFile(MCode pPage, String pDestinationFile);
		Task DownloadPageAsBitonalTiffToFileAsync(MCode pPage, String pDestinationFile);

		BinaryData DownloadPageAsPdf(MCode pPage);
		Task<BinaryData> DownloadPageAsPdfAsync(MCode pPage);

		void DownloadPageAsPdfToFile(MCode pPage, String pDestinationFile);
		Task DownloadPageAsPdfToFileAsync(MCode pPage, String pDestinationFile);

		BinaryData DownloadPageAsJpeg(MCode pPage);
		Task<BinaryData> DownloadPageAsJpegAsync(MCode pPage);

		void DownloadPageAsJpegToFile(MCode pPage, String pDestinationFile);
		Task DownloadPageAsJpegToFileAsync(MCode pPage, String pDestinationFile);

		BinaryData DownloadPageAsPng(MCode pPage);
		Task<BinaryData> DownloadPageAsPngAsync(MCode pPage);

		void DownloadPageAsPngToFile(MCode pPage, String pDestinationFile);
		Task DownloadPageAsPngToFileAsync(MCode pPage, String pDestinationFile);

		BinaryData DownloadPageAsIRecoJson(MCode pPage);
		Task<BinaryData> DownloadPageAsIRecoJsonAsync(MCode pPage);

		void DownloadPageAsIRecoJsonToFile(MCode pPage, String pDestinationFile);
		Task DownloadPageAsIRecoJsonToFileAsync(MCode pPage, String pDestinationFile);

		BinaryData DownloadPageAsIRecoBin(MCode pPage);
		Task<BinaryData> DownloadPageAsIRecoBinAsync(MCode pPage);

		void DownloadPageAsIRecoBinToFile(MCode pPage, String pDestinationFile);
		Task DownloadPageAsIRecoBinToFileAsync(MCode pPage, String pDestinationFile);

		BinaryData DownloadPageAsDocText(MCode pPage);
		Task<BinaryData> DownloadPageAsDocTextAsync(MCode pPage);

		void DownloadPageAsDocTextToFile(MCode pPage, String pDestinationFile);
		Task DownloadPageAsDocTextToFileAsync(MCode pPage, String pDestinationFile);

		BinaryData DownloadPageImage(MCode pPage);
		Task<BinaryData> DownloadPageImageAsync(MCode pPage);

		void DownloadPageImageToFile(MCode pPage, String pDestinationFile);
		Task DownloadPageImageToFileAsync(MCode pPage, String pDestinationFile);

		/// <summary>
		/// Batch-level changes take only the batch's code, and UpdateBatch also takes
		/// MSIBatchUpdateData.
		/// </summary>
		void UpdateBatch(MCode pInstance, MSIBatchUpdateData pData);
		Task UpdateBatchAsync(MCode pInstance, MSIBatchUpdateData pData);

		/// <summary>
		/// Commit, rollback, retry and cancel each take just the batch code and return nothing, so
		/// the resulting batch state has to be fetched afterwards with a Load or Search call.
		/// </summary>
		void CommitBatch(MCode pInstance);
		Task CommitBatchAsync(MCode pInstance);

		void RollbackBatch(MCode pInstance);
		Task RollbackBatchAsync(MCode pInstance);

		void RetryBatch(MCode pInstance);
		Task RetryBatchAsync(MCode pInstance);

		void CancelBatch(MCode pInstance);
		Task CancelBatchAsync(MCode pInstance);

		void DeleteBatch(MCode pInstance);
		Task DeleteBatchAsync(MCode pInstance);

		/// <summary>
		/// AddUnit opens the first child level: it takes the batch code and returns the new unit's
		/// code.
		/// </summary>
		MCode AddUnit(MCode pInstance, MSIUnitCreateData pUnit);
		Task<MCode> AddUnitAsync(MCode pInstance, MSIUnitCreateData pUnit);

		MSIUnitShortInfo LoadUnitShortInfo(MCode pInstance, MCode pUnit);
		Task<MSIUnitShortInfo> LoadUnitShortInfoAsync(MCode pInstance, MCode pUnit);

		MSIUnitInfo LoadUnitInfo(MCode pInstance, MCode pUnit);
		Task<MSIUnitInfo> LoadUnitInfoAsync(MCode pInstance, MCode pUnit);

		void UpdateUnit(MCode pInstance, MCode pUnit, MSIUnitUpdateData pData);
		Task UpdateUnitAsync(MCode pInstance, MCode pUnit, MSIUnitUpdateData pData);

		void DeleteUnit(MCode pInstance, MCode pUnit);
		Task DeleteUnitAsync(MCode pInstance, MCode pUnit);

		/// <summary>
		/// Documents are addressed by the batch, unit and document codes, in that order, and
		/// AddDocument returns the document code that the methods below take as pDocument.
		/// </summary>
		MCode AddDocument(MCode pInstance, MCode pUnit, MSIDocumentCreateData pDocument);
		Task<MCode> AddDocumentAsync(MCode pInstance, MCode pUnit, MSIDocumentCreateData pDocument);

		MSIDocumentShortInfo LoadDocumentShortInfo(MCode pInstance, MCode pUnit, MCode pDocument);
		Task<MSIDocumentShortInfo> LoadDocumentShortInfoAsync(MCode pInstance, MCode pUnit, MCode pDocument);

		MSIDocumentInfo LoadDocumentInfo(MCode pInstance, MCode pUnit, MCode pDocument);
		Task<MSIDocumentInfo> LoadDocumentInfoAsync(MCode pInstance, MCode pUnit, MCode pDocument);

		/// <summary>
		/// Document content is uploaded either as BinaryData or from a file path. It comes back
		/// through DownloadDocument, which, unlike DownloadDocumentDirectly, needs the batch and
		/// unit codes.
		/// </summary>
		void UploadDocument(MCode pInstance, MCode pUnit, MCode pDocument, BinaryData pDataToUpload);
		Task UploadDocumentAsync(MCode pInstance, MCode pUnit, MCode pDocument, BinaryData pDataToUpload);

		void UploadDocumentFromFile(MCode pInstance, MCode pUnit, MCode pDocument, String pFileToUpload);
		Task UploadDocumentFromFileAsync(MCode pInstance, MCode pUnit, MCode pDocument, String pFileToUpload);

		BinaryData DownloadDocument(MCode pInstance, MCode pUnit, MCode pDocument);
		Task<BinaryData> DownloadDocumentAsync(MCode pInstance, MCode pUnit, MCode pDocument);

		void DownloadDocumentToFile(MCode pInstance, MCode pUnit, MCode pDocument, String pDestinationFile);
		Task DownloadDocumentToFileAsync(MCode pInstance, MCode pUnit, MCode pDocument, String pDestinationFile);

		void UpdateDocument(MCode pInstance, MCode pUnit, MCode pDocument, MSIDocumentUpdateData pData);
		Task UpdateDocumentAsync(MCode pInstance, MCode pUnit, MCode pDocument, MSIDocumentUpdateData pData);

		void DeleteDocument(MCode pInstance, MCode pUnit, MCode pDocument);
		Task DeleteDocumentAsync(MCode pInstance, MCode pUnit, MCode pDocument);

		/// <summary>
		/// Pages sit one level deeper: AddPage takes the batch, unit and document codes and returns
		/// the page code that the following page methods take last.
		/// </summary>
		MCode AddPage(MCode pInstance, MCode pUnit, MCode pDocument, MSIPageCreateData pPage);
		Task<MCode> AddPageAsync(MCode pInstance, MCode pUnit, MCode pDocument, MSIPageCreateData pPage);

		MSIPageShortInfo LoadPageShortInfo(MCode pInstance, MCode pUnit, MCode pDocument, MCode pPage);
		Task<MSIPageShortInfo> LoadPageShortInfoAsync(MCode pInstance, MCode pUnit, MCode pDocument, MCode pPage);

		MSIPageInfo LoadPageInfo(MCode pInstance, MCode pUnit, MCode pDocument, MCode pPage);
		Task<MSIPageInfo> LoadPageInfoAsync(MCode pInstance, MCode pUnit, MCode pDocument, MCode pPage);

		/// <summary>
		/// Page content transfer mirrors that of documents, with BinaryData and file-path variants
		/// for both upload and download.
		/// </summary>
		void UploadPage(MCode pInstance, MCode pUnit, MCode pDocument, MCode pPage, BinaryData pDataToUpload);
		Task UploadPageAsync(MCode pInstance, MCode pUnit, MCode pDocument, MCode pPage, BinaryData pDataToUpload);

		void UploadPageFromFile(MCode pInstance, MCode pUnit, MCode pDocument, MCode pPage, String pFileToUpload);
		Task UploadPageFromFileAsync(MCode pInstance, MCode pUnit, MCode pDocument, MCode pPage, String pFileToUpload);

		BinaryData DownloadPage(MCode pInstance, MCode pUnit, MCode pDocument, MCode pPage);
		Task<BinaryData> DownloadPageAsync(MCode pInstance, MCode pUnit, MCode pDocument, MCode pPage);

		void DownloadPageToFile(MCode pInstance, MCode pUnit, MCode pDocument, MCode pPage, String pDestinationFile);
		Task DownloadPageToFileAsync(MCode pInstance, MCode pUnit, MCode pDocument, MCode pPage, String pDestinationFile);

		void UpdatePage(MCode pInstance, MCode pUnit, MCode pDocument, MCode pPage, MSIPageUpdateData pData);
		Task UpdatePageAsync(MCode pInstance, MCode pUnit, MCode pDocument, MCode pPage, MSIPageUpdateData pData);

		void DeletePage(MCode pInstance, MCode pUnit, MCode pDocument, MCode pPage);
		Task DeletePageAsync(MCode pInstance, MCode pUnit, MCode pDocument, MCode pPage);
	}
}
