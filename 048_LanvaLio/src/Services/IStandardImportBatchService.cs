using LanvaLio.Messages;
using TorroVan.Types;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanvaLio.Services
{
    /// <summary>
    /// A class managing basic operations about batch standard imports 
    /// </summary>
    public interface IStandardImportBatchService : IService
    {
        /// <summary>
        /// Start a new batch import for standard import 
        /// </summary>
        /// <param name="pBatch">The batch to create</param>
        /// <returns>The key of the batch created</returns>
        MCode StartCreateBatch(MSIBatchCreateData pBatch);
       
        /// <summary>
        /// Start a new batch import for standard import 
        /// </summary>
        /// <param name="pBatch">The batch to create</param>
        /// <returns>The key of the batch created</returns>
        Task<MCode> StartCreateBatchAsync(MSIBatchCreateData pBatch);

        /// <summary>
        /// Counts the batch corresponding to the criterion
        /// </summary>
        /// <param name="pCriteria">Criterion to filter batch search</param>
        /// <returns>The number of batch matching the criterion</returns>
        MInteger CountBatch(MSIBatchSearchCriteria pCriteria);

        /// <summary>
        /// Counts the batch corresponding to the criterion
        /// </summary>
        /// <param name="pCriteria">Criterion to filter batch search</param>
        /// <returns>The number of batch matching the criterion</returns>
        Task<MInteger> CountBatchAsync(MSIBatchSearchCriteria pCriteria);

        /// <summary>
        /// Search the batches corresponding to the criterion
        /// </summary>
        /// <param name="pCriteria">Criterion to filter batch search</param>
        /// <returns>The list of short information about batches matching the criterion</returns>
        IList<MSIBatchShortInfo> SearchBatchShortInfo(MSIBatchSearchCriteria pCriteria);

        /// <summary>
        /// Search the batches corresponding to the criterion
        /// </summary>
        /// <param name="pCriteria">Criterion to filter batch search</param>
        /// <returns>The list of short information about batches matching the criterion</returns>
        Task<IList<MSIBatchShortInfo>> SearchBatchShortInfoAsync(MSIBatchSearchCriteria pCriteria);

        /// <summary>
        /// Load batch short information from batch unique id
        /// </summary>
        /// <param name="pBatch">The batch unique identifier</param>
        /// <returns>The batch information</returns>
        MSIBatchShortInfo LoadBatchShortInfo(MCode pBatch);

        /// <summary>
        /// Load batch short information from batch unique id
        /// </summary>
        /// <param name="pBatch">The batch unique identifier</param>
        /// <returns>The batch information</returns>
        Task<MSIBatchShortInfo> LoadBatchShortInfoAsync(MCode pBatch);

        /// <summary>
        /// Load batch information from batch unique id
        /// </summary>
        /// <param name="pBatch">The batch unique identifier</param>
        /// <returns>The batch information</returns>
        MSIBatchInfo LoadBatchInfo(MCode pBatch);

        /// <summary>
        /// Load batch information from batch unique id
        /// </summary>
        /// <param name="pBatch">The batch unique identifier</param>
        /// <returns>The batch information</returns>
        Task<MSIBatchInfo> LoadBatchInfoAsync(MCode pBatch);

        /// <summary>
        /// Download document (original) file content directly
        /// </summary>
        /// <param name="pDocument">Document unique identifier</param>
        /// <returns>File content</returns>
        BinaryData DownloadDocumentDirectly(MCode pDocument);

        /// <summary>
        /// Download document (original) file content directly
        /// </summary>
        /// <param name="pDocument">Document unique identifier</param>
        /// <returns>File content</returns>
        Task<BinaryData> DownloadDocumentDirectlyAsync(MCode pDocument);

        /// <summary>
        /// Download document file directly to file
        /// </summary>
        /// <param name="pDocument">Document unique identifier</param>
        /// <param name="pDestinationFile">Destination file path</param>
        void DownloadDocumentDirectlyToFile(MCode pDocument, string pDestinationFile);

        /// <summary>
        /// Download document file directly to file
        /// </summary>
        /// <param name="pDocument">Document unique identifier</param>
        /// <param name="pDestinationFile">Destination file path</param>
        Task DownloadDocumentDirectlyToFileAsync(MCode pDocument, string pDestinationFile);

        /// <summary>
        /// Download document result file content
        /// </summary>
        /// <param name="pDocument">Document unique identifier</param>
        /// <param name="pName">File name of the result file to download</param>
        /// <returns>File content</returns>
        BinaryData DownloadDocumentResult(MCode pDocument, MString pName);

        /// <summary>
        /// Download document result file content
        /// </summary>
        /// <param name="pDocument">Document unique identifier</param>
        /// <param name="pName">File name of the result file to download</param>
        /// <returns>File content</returns>
        Task<BinaryData> DownloadDocumentResultAsync(MCode pDocument, MString pName);

        /// <summary>
        /// Download document result file to file
        /// </summary>
        /// <param name="pDocument">Document unique identifier</param>
        /// <param name="pName">File name of the result file to download</param>
        /// <param name="pDestinationFile">Destination file path</param>
        void DownloadDocumentResultToFile(MCode pDocument, MString pName, string pDestinationFile);

        /// <summary>
        /// Download document result file to file
        /// </summary>
        /// <param name="pDocument">Document unique identifier</param>
        /// <param name="pName">File name of the result file to download</param>
        /// <param name="pDestinationFile">Destination file path</param>
        Task DownloadDocumentResultToFileAsync(MCode pDocument, MString pName, string pDestinationFile);

        /// <summary>
        /// Download document page file content as bitonal tiff
        /// </summary>
        /// <param name="pPage">Page unique identifier</param>
        /// <returns>File content</returns>
        BinaryData DownloadPageAsBitonalTiff(MCode pPage);

        /// <summary>
        /// Download document page file content as bitonal tiff
        /// </summary>
        /// <param name="pPage">Page unique identifier</param>
        /// <returns>File content</returns>
        Task<BinaryData> DownloadPageAsBitonalTiffAsync(MCode pPage);

        /// <summary>
        /// Download document page file content as a bitonal tiff to file
        /// </summary>
        /// <param name="pPage">Page unique identifier</param>
        /// <param name="pDestinationFile">Destination file path</param>
        void DownloadPageAsBitonalTiffToFile(MCode pPage, string pDestinationFile);

        /// <summary>
        /// Download document page file content as a bitonal tiff to file
        /// </summary>
        /// <param name="pPage">Page unique identifier</param>
        /// <param name="pDestinationFile">Destination file path</param>
        Task DownloadPageAsBitonalTiffToFileAsync(MCode pPage, string pDestinationFile);

        /// <summary>
        /// Download document page file content as pdf
        /// </summary>
        /// <param name="pPage">Page unique identifier</param>
        /// <returns>File content</returns>
        BinaryData DownloadPageAsPdf(MCode pPage);

        /// <summary>
        /// Download document page file content as pdf
        /// </summary>
        /// <param name="pPage">Page unique identifier</param>
        /// <returns>File content</returns>
        Task<BinaryData> DownloadPageAsPdfAsync(MCode pPage);

        /// <summary>
        /// Download document page file content as a pdf to file
        /// </summary>
        /// <param name="pPage">Page unique identifier</param>
        /// <param name="pDestinationFile">Destination file path</param>
        void DownloadPageAsPdfToFile(MCode pPage, string pDestinationFile);

        /// <summary>
        /// Download document page file content as a pdf to file
        /// </summary>
        /// <param name="pPage">Page unique identifier</param>
        /// <param name="pDestinationFile">Destination file path</param>
        Task DownloadPageAsPdfToFileAsync(MCode pPage, string pDestinationFile);

        /// <summary>
        /// Download document page file content as jpeg
        /// </summary>
        /// <param name="pPage">Page unique identifier</param>
        /// <returns>File content</returns>
        BinaryData DownloadPageAsJpeg(MCode pPage);

        /// <summary>
        /// Download document page file content as jpeg
        /// </summary>
        /// <param name="pPage">Page unique identifier</param>
        /// <returns>File content</returns>
        Task<BinaryData> DownloadPageAsJpegAsync(MCode pPage);

        /// <summary>
        /// Download document page file content as jpeg to file
        /// </summary>
        /// <param name="pPage">Page unique identifier</param>
        /// <param name="pDestinationFile">Destination file path</param>
        void DownloadPageAsJpegToFile(MCode pPage, string pDestinationFile);

        /// <summary>
        /// Download document page file content as jpeg to file
        /// </summary>
        /// <param name="pPage">Page unique identifier</param>
        /// <param name="pDestinationFile">Destination file path</param>
        Task DownloadPageAsJpegToFileAsync(MCode pPage, string pDestinationFile);

        /// <summary>
        /// Download document page file content as png
        /// </summary>
        /// <param name="pPage">Page unique identifier</param>
        /// <returns>File content</returns>
        BinaryData DownloadPageAsPng(MCode pPage);

        /// <summary>
        /// Download document page file content as png
        /// </summary>
        /// <param name="pPage">Page unique identifier</param>
        /// <returns>File content</returns>
        Task<BinaryData> DownloadPageAsPngAsync(MCode pPage);

        /// <summary>
        /// Download document page file content as png to file
        /// </summary>
        /// <param name="pPage">Page unique identifier</param>
        /// <param name="pDestinationFile">Destination file path</param>
        void DownloadPageAsPngToFile(MCode pPage, string pDestinationFile);

        /// <summary>
        /// Download document page file content as png to file
        /// </summary>
        /// <param name="pPage">Page unique identifier</param>
        /// <param name="pDestinationFile">Destination file path</param>
        Task DownloadPageAsPngToFileAsync(MCode pPage, string pDestinationFile);

        /// <summary>
        /// Update a batch information
        /// </summary>
        /// <param name="pInstance">Instance unique identifier</param>
        /// <param name="pData">Information to update</param>
        void UpdateBatch(MCode pInstance, MSIBatchUpdateData pData);

        /// <summary>
        /// Update a batch information
        /// </summary>
        /// <param name="pInstance">Instance unique identifier</param>
        /// <param name="pData">Information to update</param>
        Task UpdateBatchAsync(MCode pInstance, MSIBatchUpdateData pData);

        /// <summary>
        /// Commit a batch (start import)
        /// </summary>
        /// <param name="pInstance">Instance unique identifier</param>
        void CommitBatch(MCode pInstance);

        /// <summary>
        /// Commit a batch (start import)
        /// </summary>
        /// <param name="pInstance">Instance unique identifier</param>
        Task CommitBatchAsync(MCode pInstance);

        /// <summary>
        /// Redo an import and take into account the new piece of information added to an existing batch
        /// </summary>
        /// <param name="pInstance">Instance unique identifier</param>
        void RollbackBatch(MCode pInstance);

        /// <summary>
        /// Redo an import and take into account the new piece of information added to an existing batch
        /// </summary>
        /// <param name="pInstance">Instance unique identifier</param>
        Task RollbackBatchAsync(MCode pInstance);

        /// <summary>
        /// Redo import that was already done without new change to the batch
        /// </summary>
        /// <param name="pInstance">Instance unique identifier</param>
        void RetryBatch(MCode pInstance);

        /// <summary>
        /// Redo import that was already done without new change to the batch
        /// </summary>
        /// <param name="pInstance">Instance unique identifier</param>
        Task RetryBatchAsync(MCode pInstance);

        /// <summary>
        /// Cancel a batch
        /// </summary>
        /// <param name="pInstance">Instance unique identifier</param>
        void CancelBatch(MCode pInstance);

        /// <summary>
        /// Cancel a batch
        /// </summary>
        /// <param name="pInstance">Instance unique identifier</param>
        Task CancelBatchAsync(MCode pInstance);

        /// <summary>
        /// Delete a batch
        /// </summary>
        /// <param name="pInstance">Instance unique identifier</param>
        void DeleteBatch(MCode pInstance);

        /// <summary>
        /// Delete a batch
        /// </summary>
        /// <param name="pInstance">Instance unique identifier</param>
        Task DeleteBatchAsync(MCode pInstance);

        /// <summary>
        /// Add new unit to an existing batch
        /// </summary>
        /// <param name="pInstance">Batch unique identifier</param>
        /// <param name="pUnit">Unit to add</param>
        /// <returns>Unit unique identifier</returns>
        MCode AddUnit(MCode pInstance, MSIUnitCreateData pUnit);

        /// <summary>
        /// Add new unit to an existing batch
        /// </summary>
        /// <param name="pInstance">Batch unique identifier</param>
        /// <param name="pUnit">Unit to add</param>
        /// <returns>Unit unique identifier</returns>
        Task<MCode> AddUnitAsync(MCode pInstance, MSIUnitCreateData pUnit);

        /// <summary>
        /// Load short unit information from a batch
        /// </summary>
        /// <param name="pInstance">Batch unique identifier</param>
        /// <param name="pUnit">Unit unique identifier</param>
        /// <returns>Short information of the unit</returns>
        MSIUnitShortInfo LoadUnitShortInfo(MCode pInstance, MCode pUnit);

        /// <summary>
        /// Load short unit information from a batch
        /// </summary>
        /// <param name="pInstance">Batch unique identifier</param>
        /// <param name="pUnit">Unit unique identifier</param>
        /// <returns>Short information of the unit</returns>
        Task<MSIUnitShortInfo> LoadUnitShortInfoAsync(MCode pInstance, MCode pUnit);

        /// <summary>
        /// Load unit information from a batch
        /// </summary>
        /// <param name="pInstance">Batch unique identifier</param>
        /// <param name="pUnit">Unit unique identifier</param>
        /// <returns>Information of the unit</returns>
        MSIUnitInfo LoadUnitInfo(MCode pInstance, MCode pUnit);

        /// <summary>
        /// Load unit information from a batch
        /// </summary>
        /// <param name="pInstance">Batch unique identifier</param>
        /// <param name="pUnit">Unit unique identifier</param>
        /// <returns>Information of the unit</returns>
        Task<MSIUnitInfo> LoadUnitInfoAsync(MCode pInstance, MCode pUnit);

        /// <summary>
        /// Update unit information
        /// </summary>
        /// <param name="pInstance">Batch unique identifier</param>
        /// <param name="pUnit">Unit unique identifier</param>
        /// <param name="pData">Information to update</param>
        void UpdateUnit(MCode pInstance, MCode pUnit, MSIUnitUpdateData pData);

        /// <summary>
        /// Update unit information
        /// </summary>
        /// <param name="pInstance">Batch unique identifier</param>
        /// <param name="pUnit">Unit unique identifier</param>
        /// <param name="pData">Information to update</param>
        Task UpdateUnitAsync(MCode pInstance, MCode pUnit, MSIUnitUpdateData pData);

        /// <summary>
        /// Delete unit from batch
        /// </summary>
        /// <param name="pInstance">Batch unique identifier</param>
        /// <param name="pUnit">Unit unique identifier</param>
        void DeleteUnit(MCode pInstance, MCode pUnit);

        /// <summary>
        /// Delete unit from batch
        /// </summary>
        /// <param name="pInstance">Batch unique identifier</param>
        /// <param name="pUnit">Unit unique identifier</param>
        Task DeleteUnitAsync(MCode pInstance, MCode pUnit);

        /// <summary>
        /// Add a document to a unit of a batch
        /// </summary>
        /// <param name="pInstance">Batch unique identifier</param>
        /// <param name="pUnit">Unit unique identifier</param>
        /// <param name="pDocument">Document to add</param>
        /// <returns>Document unique identifier</returns>
        MCode AddDocument(MCode pInstance, MCode pUnit, MSIDocumentCreateData pDocument);

        /// <summary>
        /// Add a document to a unit of a batch
        /// </summary>
        /// <param name="pInstance">Batch unique identifier</param>
        /// <param name="pUnit">Unit unique identifier</param>
        /// <param name="pDocument">Document to add</param>
        /// <returns>Document unique identifier</returns>
        Task<MCode> AddDocumentAsync(MCode pInstance, MCode pUnit, MSIDocumentCreateData pDocument);

        /// <summary>
        /// Load document short information from batch
        /// </summary>
        /// <param name="pInstance">Batch unique identifier</param>
        /// <param name="pUnit">Unit unique identifier</param>
        /// <param name="pDocument">Document unique identifier</param>
        /// <returns>Document short information</returns>
        MSIDocumentShortInfo LoadDocumentShortInfo(MCode pInstance, MCode pUnit, MCode pDocument);

        /// <summary>
        /// Load document short information from batch
        /// </summary>
        /// <param name="pInstance">Batch unique identifier</param>
        /// <param name="pUnit">Unit unique identifier</param>
        /// <param name="pDocument">Document unique identifier</param>
        /// <returns>Document short information</returns>
        Task<MSIDocumentShortInfo> LoadDocumentShortInfoAsync(MCode pInstance, MCode pUnit, MCode pDocument);

        /// <summary>
        /// Load document information from batch
        /// </summary>
        /// <param name="pInstance">Batch unique identifier</param>
        /// <param name="pUnit">Unit unique identifier</param>
        /// <param name="pDocument">Document unique identifier</param>
        /// <returns>Document information</returns>
        MSIDocumentInfo LoadDocumentInfo(MCode pInstance, MCode pUnit, MCode pDocument);

        /// <summary>
        /// Load document information from batch
        /// </summary>
        /// <param name="pInstance">Batch unique identifier</param>
        /// <param name="pUnit">Unit unique identifier</param>
        /// <param name="pDocument">Document unique identifier</param>
        /// <returns>Document information</returns>
        Task<MSIDocumentInfo> LoadDocumentInfoAsync(MCode pInstance, MCode pUnit, MCode pDocument);


        /// <summary>
        /// Upload a document file content to an existing batch
        /// </summary>
        /// <param name="pInstance">Batch unique identifier</param>
        /// <param name="pUnit">Unit unique identifier</param>
        /// <param name="pDocument">Document unique identifier</param>
        /// <param name="pDataToUpload">File content to upload</param>
        void UploadDocument(MCode pInstance, MCode pUnit, MCode pDocument, BinaryData pDataToUpload);

        /// <summary>
        /// Upload a document file content to an existing batch
        /// </summary>
        /// <param name="pInstance">Batch unique identifier</param>
        /// <param name="pUnit">Unit unique identifier</param>
        /// <param name="pDocument">Document unique identifier</param>
        /// <param name="pDataToUpload">File content to upload</param>
        Task UploadDocumentAsync(MCode pInstance, MCode pUnit, MCode pDocument, BinaryData pDataToUpload);

        /// <summary>
        /// Upload a document file content to an existing batch
        /// </summary>
        /// <param name="pInstance">Batch unique identifier</param>
        /// <param name="pUnit">Unit unique identifier</param>
        /// <param name="pDocument">Document unique identifier</param>
        /// <param name="pFileToUpload">File to upload</param>
        void UploadDocumentFromFile(MCode pInstance, MCode pUnit, MCode pDocument, string pFileToUpload);

        /// <summary>
        /// Upload a document file content to an existing batch
        /// </summary>
        /// <param name="pInstance">Batch unique identifier</param>
        /// <param name="pUnit">Unit unique identifier</param>
        /// <param name="pDocument">Document unique identifier</param>
        /// <param name="pFileToUpload">File to upload</param>
        Task UploadDocumentFromFileAsync(MCode pInstance, MCode pUnit, MCode pDocument, string pFileToUpload);

        /// <summary>
        /// Download a document file content from an existing batch
        /// </summary>
        /// <param name="pInstance">Batch unique identifier</param>
        /// <param name="pUnit">Unit unique identifier</param>
        /// <param name="pDocument">Document unique identifier</param>
        /// <returns>Document file content</returns>
        BinaryData DownloadDocument(MCode pInstance, MCode pUnit, MCode pDocument);

        /// <summary>
        /// Download a document file content from an existing batch
        /// </summary>
        /// <param name="pInstance">Batch unique identifier</param>
        /// <param name="pUnit">Unit unique identifier</param>
        /// <param name="pDocument">Document unique identifier</param>
        /// <returns>Document file content</returns>
        Task<BinaryData> DownloadDocumentAsync(MCode pInstance, MCode pUnit, MCode pDocument);

        /// <summary>
        /// Download a document file content from an existing batch to file
        /// </summary>
        /// <param name="pInstance">Batch unique identifier</param>
        /// <param name="pUnit">Unit unique identifier</param>
        /// <param name="pDocument">Document unique identifier</param>
        /// <param name="pDestinationFile">File to write to</param>
        void DownloadDocumentToFile(MCode pInstance, MCode pUnit, MCode pDocument, string pDestinationFile);

        /// <summary>
        /// Download a document file content from an existing batch to file
        /// </summary>
        /// <param name="pInstance">Batch unique identifier</param>
        /// <param name="pUnit">Unit unique identifier</param>
        /// <param name="pDocument">Document unique identifier</param>
        /// <param name="pDestinationFile">File to write to</param>
        Task DownloadDocumentToFileAsync(MCode pInstance, MCode pUnit, MCode pDocument, string pDestinationFile);

        /// <summary>
        /// Update a document information
        /// </summary>
        /// <param name="pInstance">Batch unique identifier</param>
        /// <param name="pUnit">Unit unique identifier</param>
        /// <param name="pDocument">Document unique identifier</param>
        /// <param name="pData">Information to update</param>
        void UpdateDocument(MCode pInstance, MCode pUnit, MCode pDocument, MSIDocumentUpdateData pData);

        /// <summary>
        /// Update a document information
        /// </summary>
        /// <param name="pInstance">Batch unique identifier</param>
        /// <param name="pUnit">Unit unique identifier</param>
        /// <param name="pDocument">Document unique identifier</param>
        /// <param name="pData">Information to update</param>
        Task UpdateDocumentAsync(MCode pInstance, MCode pUnit, MCode pDocument, MSIDocumentUpdateData pData);

        /// <summary>
        /// Delete a document from a batch
        /// </summary>
        /// <param name="pInstance">Batch unique identifier</param>
        /// <param name="pUnit">Unit unique identifier</param>
        /// <param name="pDocument">Document unique identifier</param>
        void DeleteDocument(MCode pInstance, MCode pUnit, MCode pDocument);

        /// <summary>
        /// Delete a document from a batch
        /// </summary>
        /// <param name="pInstance">Batch unique identifier</param>
        /// <param name="pUnit">Unit unique identifier</param>
        /// <param name="pDocument">Document unique identifier</param>
        Task DeleteDocumentAsync(MCode pInstance, MCode pUnit, MCode pDocument);

        /// <summary>
        /// Add a page to an existing document from a unit of a batch
        /// </summary>
        /// <param name="pInstance">Batch unique identifier</param>
        /// <param name="pUnit">Unit unique identifier</param>
        /// <param name="pDocument">Document unique identifier</param>
        /// <param name="pPage">Page information to add</param>
        /// <returns>Page unique identifier</returns>
        MCode AddPage(MCode pInstance, MCode pUnit, MCode pDocument, MSIPageCreateData pPage);

        /// <summary>
        /// Add a page to an existing document from a unit of a batch
        /// </summary>
        /// <param name="pInstance">Batch unique identifier</param>
        /// <param name="pUnit">Unit unique identifier</param>
        /// <param name="pDocument">Document unique identifier</param>
        /// <param name="pPage">Page information to add</param>
        /// <returns>Page unique identifier</returns>
        Task<MCode> AddPageAsync(MCode pInstance, MCode pUnit, MCode pDocument, MSIPageCreateData pPage);

        /// <summary>
        /// Load page short information from a document from a unit from a batch
        /// </summary>
        /// <param name="pInstance">Batch unique identifier</param>
        /// <param name="pUnit">Unit unique identifier</param>
        /// <param name="pDocument">Document unique identifier</param>
        /// <param name="pPage">Page unique identifier</param>
        /// <returns>Page short information</returns>
        MSIPageShortInfo LoadPageShortInfo(MCode pInstance, MCode pUnit, MCode pDocument, MCode pPage);

        /// <summary>
        /// Load page short information from a document from a unit from a batch
        /// </summary>
        /// <param name="pInstance">Batch unique identifier</param>
        /// <param name="pUnit">Unit unique identifier</param>
        /// <param name="pDocument">Document unique identifier</param>
        /// <param name="pPage">Page unique identifier</param>
        /// <returns>Page short information</returns>
        Task<MSIPageShortInfo> LoadPageShortInfoAsync(MCode pInstance, MCode pUnit, MCode pDocument, MCode pPage);

        /// <summary>
        /// Load page information from a document from a unit from a batch
        /// </summary>
        /// <param name="pInstance">Batch unique identifier</param>
        /// <param name="pUnit">Unit unique identifier</param>
        /// <param name="pDocument">Document unique identifier</param>
        /// <param name="pPage">Page unique identifier</param>
        /// <returns>Page information</returns>
        MSIPageInfo LoadPageInfo(MCode pInstance, MCode pUnit, MCode pDocument, MCode pPage);

        /// <summary>
        /// Load page information from a document from a unit from a batch
        /// </summary>
        /// <param name="pInstance">Batch unique identifier</param>
        /// <param name="pUnit">Unit unique identifier</param>
        /// <param name="pDocument">Document unique identifier</param>
        /// <param name="pPage">Page unique identifier</param>
        /// <returns>Page information</returns>
        Task<MSIPageInfo> LoadPageInfoAsync(MCode pInstance, MCode pUnit, MCode pDocument, MCode pPage);

        /// <summary>
        /// Upload a page file content to an existing batch
        /// </summary>
        /// <param name="pInstance">Batch unique identifier</param>
        /// <param name="pUnit">Unit unique identifier</param>
        /// <param name="pDocument">Document unique identifier</param>
        /// <param name="pPage">Page unique identifier</param>
        /// <param name="pDataToUpload">File content to upload</param>
        void UploadPage(MCode pInstance, MCode pUnit, MCode pDocument, MCode pPage, BinaryData pDataToUpload);

        /// <summary>
        /// Upload a page file content to an existing batch
        /// </summary>
        /// <param name="pInstance">Batch unique identifier</param>
        /// <param name="pUnit">Unit unique identifier</param>
        /// <param name="pDocument">Document unique identifier</param>
        /// <param name="pPage">Page unique identifier</param>
        /// <param name="pDataToUpload">File content to upload</param>
        Task UploadPageAsync(MCode pInstance, MCode pUnit, MCode pDocument, MCode pPage, BinaryData pDataToUpload);

        /// <summary>
        /// Upload a page file content to an existing batch
        /// </summary>
        /// <param name="pInstance">Batch unique identifier</param>
        /// <param name="pUnit">Unit unique identifier</param>
        /// <param name="pDocument">Document unique identifier</param>
        /// <param name="pPage">Page unique identifier</param>
        /// <param name="pFileToUpload">File to upload</param>
        void UploadPageFromFile(MCode pInstance, MCode pUnit, MCode pDocument, MCode pPage, String pFileToUpload);

        /// <summary>
        /// Upload a page file content to an existing batch
        /// </summary>
        /// <param name="pInstance">Batch unique identifier</param>
        /// <param name="pUnit">Unit unique identifier</param>
        /// <param name="pDocument">Document unique identifier</param>
        /// <param name="pPage">Page unique identifier</param>
        /// <param name="pFileToUpload">File to upload</param>
        Task UploadPageFromFileAsync(MCode pInstance, MCode pUnit, MCode pDocument, MCode pPage, String pFileToUpload);

        /// <summary>
        /// Download a page file content from an existing batch
        /// </summary>
        /// <param name="pInstance">Batch unique identifier</param>
        /// <param name="pUnit">Unit unique identifier</param>
        /// <param name="pDocument">Document unique identifier</param>
        /// <param name="pPage">Page unique identifier</param>
        /// <returns>Page file content</returns>
        BinaryData DownloadPage(MCode pInstance, MCode pUnit, MCode pDocument, MCode pPage);

        /// <summary>
        /// Download a page file content from an existing batch
        /// </summary>
        /// <param name="pInstance">Batch unique identifier</param>
        /// <param name="pUnit">Unit unique identifier</param>
        /// <param name="pDocument">Document unique identifier</param>
        /// <param name="pPage">Page unique identifier</param>
        /// <returns>Page file content</returns>
        Task<BinaryData> DownloadPageAsync(MCode pInstance, MCode pUnit, MCode pDocument, MCode pPage);

        /// <summary>
        /// Downlaod a page file content from an existing batch to a file
        /// </summary>
        /// <param name="pInstance">Batch unique identifier</param>
        /// <param name="pUnit">Unit unique identifier</param>
        /// <param name="pDocument">Document unique identifier</param>
        /// <param name="pPage">Page unique identifier</param>
        /// <param name="pDestinationFile">File to write to</param>
        void DownloadPageToFile(MCode pInstance, MCode pUnit, MCode pDocument, MCode pPage, string pDestinationFile);

        /// <summary>
        /// Downlaod a page file content from an existing batch to a file
        /// </summary>
        /// <param name="pInstance">Batch unique identifier</param>
        /// <param name="pUnit">Unit unique identifier</param>
        /// <param name="pDocument">Document unique identifier</param>
        /// <param name="pPage">Page unique identifier</param>
        /// <param name="pDestinationFile">File to write to</param>
        Task DownloadPageToFileAsync(MCode pInstance, MCode pUnit, MCode pDocument, MCode pPage, String pDestinationFile);

        /// <summary>
        /// Update a page information
        /// </summary>
        /// <param name="pInstance">Batch unique identifier</param>
        /// <param name="pUnit">Unit unique identifier</param>
        /// <param name="pDocument">Document unique identifier</param>
        /// <param name="pPage">Page unique identifier</param>
        /// <param name="pData">Information to update</param>
        void UpdatePage(MCode pInstance, MCode pUnit, MCode pDocument, MCode pPage, MSIPageUpdateData pData);

        /// <summary>
        /// Update a page information
        /// </summary>
        /// <param name="pInstance">Batch unique identifier</param>
        /// <param name="pUnit">Unit unique identifier</param>
        /// <param name="pDocument">Document unique identifier</param>
        /// <param name="pPage">Page unique identifier</param>
        /// <param name="pData">Information to update</param>
        Task UpdatePageAsync(MCode pInstance, MCode pUnit, MCode pDocument, MCode pPage, MSIPageUpdateData pData);

        /// <summary>
        /// Delete a page from a document from a batch
        /// </summary>
        /// <param name="pInstance">Batch unique identifier</param>
        /// <param name="pUnit">Unit unique identifier</param>
        /// <param name="pDocument">Document unique identifier</param>
        /// <param name="pPage">Page unique identifier</param>
        void DeletePage(MCode pInstance, MCode pUnit, MCode pDocument, MCode pPage);

        /// <summary>
        /// Delete a page from a document from a batch
        /// </summary>
        /// <param name="pInstance">Batch unique identifier</param>
        /// <param name="pUnit">Unit unique identifier</param>
        /// <param name="pDocument">Document unique identifier</param>
        /// <param name="pPage">Page unique identifier</param>
        Task DeletePageAsync(MCode pInstance, MCode pUnit, MCode pDocument, MCode pPage);
    }
}
