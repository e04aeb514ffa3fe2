using System.Collections.Generic;
using Newtonsoft.Json;
using TorroVan.Types;
using TorroVan.Messages;

namespace TorroVan.Services
{
    /// <summary>
    /// Import batches are built in a session. StartCreate creates a batch in state Started.
    /// Documents are then added, updated or deleted, and the session ends with CommitCreate or
    /// RollbackCreate. Documents and logs inside a batch are addressed by string, not by code.
    /// </summary>
    public interface IImportBatchService: IService
    {
        /// <summary>
        /// Start the creation of an import batch. Creates a new import batch in state Started.
        ///
        /// This service requires right "Import batch Creation"
        /// 
        /// This service is compatible with v6.9.x.
        /// </summary>
        /// <returns>ID of the created import batch.</returns>
        MCode StartCreate(MImportBatchCreateData batch_);

        /// <summary>
        /// Returns the number of total import batches matching the supplied filter.
        /// 
        /// This service is compatible with v6.7.x.
        /// </summary>
        MInteger Count(MImportBatchSearchCriteria criteria_);

        /// <summary>
        /// Returns list of import batches infos matching the supplied filter.
        /// 
        /// This service is compatible with v6.7.x.
        /// </summary>
        IList<MImportBatchInfo> Search(MImportBatchSearchCriteria criteria_);

        /// <summary>
        /// Returns full import batch infos of the supplied ID.
        /// 
        /// This service is compatible with v6.7.x.
        /// </summary>
        MImportBatchFullInfo Load(MCode importbatch_);

        /// <summary>
        /// Document and log members take the batch code plus the document or log name.
        /// </summary>
        MImportBatchDocumentInfo AddDocument(MCode tmpthisinstance, MImportBatchDocumentCreateData document_);
        MImportBatchDocumentInfo LoadDocument(MCode tmpthisinstance, MString document_);
        BinaryData DownloadDocument(MCode tmpthisinstance, MString document_);
        MImportBatchDocumentInfo UpdateDocument(MCode tmpthisinstance, MString document_, MImportBatchDocumentUpdateData data_);
        void DeleteDocument(MCode tmpthisinstance, MString document_);
        BinaryData DownloadLog(MCode tmpthisinstance, MString log_);
        void DeleteLog(MCode tmpthisinstance, MString log_);
        void UpdateBatch(MCode tmpthisinstance, MImportBatchUpdateData data_);
        /// <summary>
        /// CommitCreate and RollbackCreate end the session opened by StartCreate. Retry and Cancel
        /// return the batch info after the change.
        /// </summary>
        void CommitCreate(MCode tmpthisinstance);
        void RollbackCreate(MCode tmpthisinstance);
        MImportBatchInfo Retry(MCode tmpthisinstance);
        MImportBatchInfo Cancel(MCode tmpthisinstance);
        void Delete(MCode tmpthisinstance);
    }
}
