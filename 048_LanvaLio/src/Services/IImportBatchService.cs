using System.Collections.Generic;
using System.Threading.Tasks;
using LanvaLio.Messages;
using TorroVan.Types;

namespace LanvaLio.Services
{
    /// <summary>
    /// Interface for the ImportBatch service
    /// </summary>
    public interface IImportBatchService : IService
    {
        /// <summary>
        /// Create a new ImportBatch
        /// </summary>
        /// <param name="pBatch">ImportBatch creation parameters</param>
        /// <returns>ImportBatch instance identifier</returns>
        /// <exception cref="HttpException">Expiration date is past</exception>
        MCode StartCreate(MImportBatchCreateData pBatch);

        /// <summary>
        /// Create a new ImportBatch
        /// </summary>
        /// <param name="pBatch">ImportBatch creation parameters</param>
        /// <returns>ImportBatch instance identifier</returns>
        /// <exception cref="HttpException">Expiration date is past</exception>
        Task<MCode> StartCreateAsync(MImportBatchCreateData pBatch);

        /// <summary>
        /// Return the number of ImportBatchs
        /// </summary>
        /// <returns>Number of ImportBatchs</returns>
        MInteger Count(MImportBatchSearchCriteria pCriteria);

        /// <summary>
        /// Return the number of ImportBatchs
        /// </summary>
        /// <returns>Number of ImportBatchs</returns>
        Task<MInteger> CountAsync(MImportBatchSearchCriteria pCriteria);

        /// <summary>
        /// Find all ImportBatchs
        /// </summary>
        /// <returns>List of ImportBatchs</returns>
        IList<MImportBatchInfo> Search(MImportBatchSearchCriteria pCriteria);

        /// <summary>
        /// Find all ImportBatchs
        /// </summary>
        /// <returns>List of ImportBatchs</returns>
        Task<IList<MImportBatchInfo>> SearchAsync(MImportBatchSearchCriteria pCriteria);

        /// <summary>
        /// Load an ImportBatch
        /// </summary>
        /// <param name="pImportbatch">ImportBatch instance identifier</param>
        /// <returns>ImportBatch information</returns>
        /// <exception cref="HttpException">ImportBatch instance does not exist</exception>
        MImportBatchFullInfo Load(MCode pImportbatch);

        /// <summary>
        /// Load an ImportBatch
        /// </summary>
        /// <param name="pImportbatch">ImportBatch instance identifier</param>
        /// <returns>ImportBatch information</returns>
        /// <exception cref="HttpException">ImportBatch instance does not exist</exception>
        Task<MImportBatchFullInfo> LoadAsync(MCode pImportbatch);
        
        /// <summary>
        /// Add a document to the ImportBatch
        /// </summary>
        /// <param name="pInstance">ImportBatch identifier</param>
        /// <param name="pDocument">Document creation data</param>
        /// <exception cref="HttpException">ImportBatch does not exist</exception>
        /// <exception cref="HttpException">Duplicated external identifier</exception>
        /// <exception cref="HttpException">Unknown schema group</exception>
        MImportBatchDocumentInfo AddDocument(MCode pInstance, MImportBatchDocumentCreateData pDocument);

        /// <summary>
        /// Add a document to the ImportBatch
        /// </summary>
        /// <param name="pInstance">ImportBatch identifier</param>
        /// <param name="pDocument">Document creation data</param>
        /// <exception cref="HttpException">ImportBatch does not exist</exception>
        /// <exception cref="HttpException">Duplicated external identifier</exception>
        /// <exception cref="HttpException">Unknown schema group</exception>
        Task<MImportBatchDocumentInfo> AddDocumentAsync(MCode pInstance, MImportBatchDocumentCreateData pDocument);
        
        /// <summary>
        /// Load a document from an ImportBatch
        /// </summary>
        /// <param name="pInstance">ImportBatch identifier</param>
        /// <param name="pDocument">Document external identifier</param>
        /// <returns>Document information</returns>
        /// <exception cref="HttpException">Dataset or document does not exist</exception>
        MImportBatchDocumentInfo LoadDocument(MCode pInstance, MString pDocument);

        /// <summary>
        /// Load a document from an ImportBatch
        /// </summary>
        /// <param name="pInstance">ImportBatch identifier</param>
        /// <param name="pDocument">Document external identifier</param>
        /// <returns>Document information</returns>
        /// <exception cref="HttpException">Dataset or document does not exist</exception>
        Task<MImportBatchDocumentInfo> LoadDocumentAsync(MCode pInstance, MString pDocument);
        
        /// <summary>
        /// Download document file content from an ImportBatch
        /// </summary>
        /// <param name="pInstance">ImportBatch identifier</param>
        /// <param name="pDocument">Document external identifier</param>
        /// <returns>File content</returns>
        /// <exception cref="HttpException">Dataset or document does not exist</exception>
        /// <exception cref="HttpException">No datafile in document</exception>
        BinaryData DownloadDocument(MCode pInstance, MString pDocument);

        /// <summary>
        /// Download document file content from an ImportBatch
        /// </summary>
        /// <param name="pInstance">ImportBatch identifier</param>
        /// <param name="pDocument">Document external identifier</param>
        /// <returns>File content</returns>
        /// <exception cref="HttpException">Dataset or document does not exist</exception>
        /// <exception cref="HttpException">No datafile in document</exception>
        Task<BinaryData> DownloadDocumentAsync(MCode pInstance, MString pDocument);

        /// <summary>
        /// Download document file content from an ImportBatch
        /// </summary>
        /// <param name="pInstance">ImportBatch identifier</param>
        /// <param name="pDocument">Document external identifier</param>
        /// <param name="pDestinationFile">Destination file on the client side</param>
        /// <exception cref="HttpException">Dataset or document does not exist</exception>
        /// <exception cref="HttpException">No datafile in document</exception>
        void DownloadDocumentToFile(MCode pInstance, MString pDocument, string pDestinationFile);

        /// <summary>
        /// Download document file content from an ImportBatch
        /// </summary>
        /// <param name="pInstance">ImportBatch identifier</param>
        /// <param name="pDocument">Document external identifier</param>
        /// <param name="pDestinationFile">Destination file on the client side</param>
        /// <exception cref="HttpException">Dataset or document does not exist</exception>
        /// <exception cref="HttpException">No datafile in document</exception>
        Task DownloadDocumentToFileAsync(MCode pInstance, MString pDocument, string pDestinationFile);
        
        /// <summary>
        /// Update a document of an ImportBatch
        /// </summary>
        /// <param name="pInstance">ImportBatch identifier</param>
        /// <param name="pDocument">Document external identifier</param>
        /// <param name="pData">Update data</param>
        /// <returns>Document information</returns>
        /// <exception cref="HttpException">Dataset or document does not exist</exception>
        MImportBatchDocumentInfo UpdateDocument(MCode pInstance, MString pDocument, MImportBatchDocumentUpdateData pData);

        /// <summary>
        /// Update a document of an ImportBatch
        /// </summary>
        /// <param name="pInstance">ImportBatch identifier</param>
        /// <param name="pDocument">Document external identifier</param>
        /// <param name="pData">Update data</param>
        /// <returns>Document information</returns>
        /// <exception cref="HttpException">Dataset or document does not exist</exception>
        Task<MImportBatchDocumentInfo> UpdateDocumentAsync(MCode pInstance, MString pDocument, MImportBatchDocumentUpdateData pData);
        
        /// <summary>
        /// Delete a document from an ImportBatch
        /// </summary>
        /// <param name="pInstance">ImportBatch identifier</param>
        /// <param name="pDocument">Document external identifier</param>
        /// <exception cref="HttpException">Dataset or document does not exist</exception>
        void DeleteDocument(MCode pInstance, MString pDocument);

        /// <summary>
        /// Delete a document from an ImportBatch
        /// </summary>
        /// <param name="pInstance">ImportBatch identifier</param>
        /// <param name="pDocument">Document external identifier</param>
        /// <exception cref="HttpException">Dataset or document does not exist</exception>
        Task DeleteDocumentAsync(MCode pInstance, MString pDocument);
        
        /// <summary>
        /// Download document log file content from an ImportBatch
        /// </summary>
        /// <param name="pInstance">ImportBatch identifier</param>
        /// <param name="pLog">Log identifier</param>
        /// <returns>File content</returns>
        /// <exception cref="HttpException">Dataset or document does not exist</exception>
        /// <exception cref="HttpException">No datafile in document</exception>
        BinaryData DownloadLog(MCode pInstance, MString pLog);

        /// <summary>
        /// Download document log file content from an ImportBatch
        /// </summary>
        /// <param name="pInstance">ImportBatch identifier</param>
        /// <param name="pLog">Log identifier</param>
        /// <returns>File content</returns>
        /// <exception cref="HttpException">Dataset or document does not exist</exception>
        /// <exception cref="HttpException">No datafile in document</exception>
        Task<BinaryData> DownloadLogAsync(MCode pInstance, MString pLog);

        /// <summary>
        /// Download document log file content from an ImportBatch
        /// </summary>
        /// <param name="pInstance">ImportBatch identifier</param>
        /// <param name="pLog">Log identifier</param>
        /// <param name="pDestinationFile">Destination file on the client side</param>
        /// <exception cref="HttpException">Dataset or document does not exist</exception>
        /// <exception cref="HttpException">No datafile in document</exception>
        void DownloadLogToFile(MCode pInstance, MString pLog, string pDestinationFile);

        /// <summary>
        /// Download document log file content from an ImportBatch
        /// </summary>
        /// <param name="pInstance">ImportBatch identifier</param>
        /// <param name="pLog">Log identifier</param>
        /// <param name="pDestinationFile">Destination file on the client side</param>
        /// <exception cref="HttpException">Dataset or document does not exist</exception>
        /// <exception cref="HttpException">No datafile in document</exception>
        Task DownloadLogToFileAsync(MCode pInstance, MString pLog, string pDestinationFile);
        
        /// <summary>
        /// Delete document log file content from an ImportBatch
        /// </summary>
        /// <param name="pInstance">ImportBatch identifier</param>
        /// <param name="pLog">Log identifier</param>
        /// <exception cref="HttpException">Dataset or document does not exist</exception>
        /// <exception cref="ExternalOperationFailedException">Deletion failed</exception>
        void DeleteLog(MCode pInstance, MString pLog);

        /// <summary>
        /// Delete document log file content from an ImportBatch
        /// </summary>
        /// <param name="pInstance">ImportBatch identifier</param>
        /// <param name="pLog">Log identifier</param>
        /// <exception cref="HttpException">Dataset or document does not exist</exception>
        /// <exception cref="ExternalOperationFailedException">Deletion failed</exception>
        Task DeleteLogAsync(MCode pInstance, MString pLog);
        
        /// <summary>
        /// Update the data of an ImportBatch
        /// </summary>
        /// <param name="pInstance">ImportBatch identifier</param>
        /// <param name="pData">Data de mise à jour</param>
        /// <exception cref="HttpException">ImportBatch instance does not exist</exception>
        void UpdateBatch(MCode pInstance, MImportBatchUpdateData pData);

        /// <summary>
        /// Update the data of an ImportBatch
        /// </summary>
        /// <param name="pInstance">ImportBatch identifier</param>
        /// <param name="pData">Data de mise à jour</param>
        /// <exception cref="HttpException">ImportBatch instance does not exist</exception>
        Task UpdateBatchAsync(MCode pInstance, MImportBatchUpdateData pData);

        /// <summary>
        /// Commit the creation of the ImportBatch
        /// </summary>
        /// <param name="pInstance">ImportBatch identifier</param>
        /// <exception cref="HttpException">ImportBatch instance does not exist</exception>
        void CommitCreate(MCode pInstance);

        /// <summary>
        /// Commit the creation of the ImportBatch
        /// </summary>
        /// <param name="pInstance">ImportBatch identifier</param>
        /// <exception cref="HttpException">ImportBatch instance does not exist</exception>
        Task CommitCreateAsync(MCode pInstance);

        /// <summary>
        /// Rollback the creation of the ImportBatch
        /// </summary>
        /// <param name="pInstance">ImportBatch identifier</param>
        /// <exception cref="HttpException">ImportBatch instance does not exist</exception>
        void RollbackCreate(MCode pInstance);

        /// <summary>
        /// Rollback the creation of the ImportBatch
        /// </summary>
        /// <param name="pInstance">ImportBatch identifier</param>
        /// <exception cref="HttpException">ImportBatch instance does not exist</exception>
        Task RollbackCreateAsync(MCode pInstance);

        /// <summary>
        /// Retry the import process of a failed ImportBatch
        /// </summary>
        /// <param name="pInstance">ImportBatch identifier</param>
        /// <returns>ImportBatch information</returns>
        /// <exception cref="HttpException">ImportBatch instance does not exist or not in failed state</exception>
        MImportBatchInfo Retry(MCode pInstance);

        /// <summary>
        /// Retry the import process of a failed ImportBatch
        /// </summary>
        /// <param name="pInstance">ImportBatch identifier</param>
        /// <returns>ImportBatch information</returns>
        /// <exception cref="HttpException">ImportBatch instance does not exist or not in failed state</exception>
        Task<MImportBatchInfo> RetryAsync(MCode pInstance);

        /// <summary>
        /// Cancel the import process of a ImportBatch
        /// </summary>
        /// <param name="pInstance">ImportBatch identifier</param>
        /// <returns>ImportBatch information</returns>
        /// <exception cref="HttpException">ImportBatch instance does not exist or not in failed state</exception>
        MImportBatchInfo Cancel(MCode pInstance);

        /// <summary>
        /// Cancel the import process of a ImportBatch
        /// </summary>
        /// <param name="pInstance">ImportBatch identifier</param>
        /// <returns>ImportBatch information</returns>
        /// <exception cref="HttpException">ImportBatch instance does not exist or not in failed state</exception>
        Task<MImportBatchInfo> CancelAsync(MCode pInstance);

        /// <summary>
        /// Delete an ImportBatch
        /// </summary>
        /// <param name="pInstance">ImportBatch instance identifier</param>
        /// <exception cref="HttpException">ImportBatch instance does not exist</exception>
        /// <exception cref="HttpException">Batch not in a stopped state</exception>
        void Delete(MCode pInstance);

        /// <summary>
        /// Delete an ImportBatch
        /// </summary>
        /// <param name="pInstance">ImportBatch instance identifier</param>
        /// <exception cref="HttpException">ImportBatch instance does not exist</exception>
        /// <exception cref="HttpException">Batch not in a stopped state</exception>
        Task DeleteAsync(MCode pInstance);
    }
}
