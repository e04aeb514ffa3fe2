/*
 * Declares the contract for import batches. StartCreate returns a batch MCode, and the instance
 * members take that code as tmpthisinstance. CommitCreate and RollbackCreate close the creation
 * steps. Documents and logs inside a batch are picked by an MString passed after the batch code.
 */
using TorroVan.LowLevel;
using TorroVan.Messages;
using TorroVan.Types;
using System.Collections.Generic;

namespace TorroVan.Services
{
    public interface IImportBatchService : IService
    {
        /// <summary>
        /// The returned MCode is the same type the members below take as tmpthisinstance.
        /// </summary>
        MCode StartCreate(MImportBatchCreateData batch_);
        MInteger Count(MImportBatchSearchCriteria criteria_);
        IList<MImportBatchInfo> Search(MImportBatchSearchCriteria criteria_);
        MImportBatchFullInfo Load(MCode importbatch_);
        MImportBatchDocumentInfo AddDocument(MCode tmpthisinstance, MImportBatchDocumentCreateData document_);
        MImportBatchDocumentInfo LoadDocument(MCode tmpthisinstance, MString document_);
        BinaryData DownloadDocument(MCode tmpthisinstance, MString document_);
        MImportBatchDocumentInfo UpdateDocument(MCode tmpthisinstance, MString document_, MImportBatchDocumentUpdateData data_);
        void DeleteDocument(MCode tmpthisinstance, MString document_);
        BinaryData DownloadLog(MCode tmpthisinstance, MString log_);
        void DeleteLog(MCode tmpthisinstance, MString log_);
        void UpdateBatch(MCode tmpthisinstance, MImportBatchUpdateData data_);
        void CommitCreate(MCode tmpthisinstance);
        void RollbackCreate(MCode tmpthisinstance);
        MImportBatchInfo Retry(MCode tmpthisinstance);
        MImportBatchInfo Cancel(MCode tmpthisinstance);
        void Delete(MCode tmpthisinstance);
    }
}
