/*
 * Import batches nest units, documents and pages in that order. Batch-level calls take the batch
 * MCode as tmpthisinstance, and each deeper level adds its parents' codes, so a page call passes
 * batch, unit, document and page codes. StartCreateBatch, AddUnit, AddDocument and AddPage each
 * return the code that later calls at their level expect.
 */
using System.Collections.Generic;

using TorroVan.Messages;
using TorroVan.Types;

namespace TorroVan.Services
{
    public interface IStandardImportBatchService : IService
    {
        MCode StartCreateBatch(MSIBatchCreateData batch_);
        MInteger CountBatch(MSIBatchSearchCriteria criteria_);
        MSIContainerInfo LoadContainerInfo(MCode container_);
        IList<MSIBatchShortInfo> SearchBatchShortInfo(MSIBatchSearchCriteria criteria_);

        /// <summary>
        /// These loaders take the batch code directly rather than as tmpthisinstance, giving the
        /// state alone, short info or full info.
        /// </summary>
        MState LoadBatchState(MCode batch_);
        MSIBatchShortInfo LoadBatchShortInfo(MCode batch_);
        MSIBatchInfo LoadBatchInfo(MCode batch_);
        
        /// <summary>
        /// These downloads reach a document or page by its own code alone, unlike DownloadDocument
        /// and DownloadPage below, which need the full chain of parent codes. Pages can come as
        /// bitonal TIFF, PDF or JPEG.
        /// </summary>
        BinaryData DownloadDocumentDirectly(MCode document_);
        BinaryData DownloadPageAsBitonalTiff(MCode page_);
        BinaryData DownloadPageAsPdf(MCode page_);
        BinaryData DownloadPageAsJpeg(MCode page_);

        /// <summary>
        /// These calls act on the whole batch named by tmpthisinstance: update, commit, processing
        /// steps, rollback, retry, cancel and delete.
        /// </summary>
        void UpdateBatch(MCode tmpthisinstance, MSIBatchUpdateData data_);
        void CommitBatch(MCode tmpthisinstance);
        void StartBatchProcessing(MCode tmpthisinstance);
        void FinishBatchProcessing(MCode tmpthisinstance);
        void FailBatchProcessing(MCode tmpthisinstance);
        void RollbackBatch(MCode tmpthisinstance);
        void RetryBatch(MCode tmpthisinstance);
        void CancelBatch(MCode tmpthisinstance);
        void DeleteBatch(MCode tmpthisinstance);

        MCode AddUnit(MCode tmpthisinstance, MSIUnitCreateData unit_);
        MSIUnitShortInfo LoadUnitShortInfo(MCode tmpthisinstance, MCode unit_);
        MSIUnitInfo LoadUnitInfo(MCode tmpthisinstance, MCode unit_);
        void UpdateUnit(MCode tmpthisinstance, MCode unit_, MSIUnitUpdateData data_);
        void DeleteUnit(MCode tmpthisinstance, MCode unit_);

        MCode AddDocument(MCode tmpthisinstance, MCode unit_, MSIDocumentCreateData document_);
        MSIDocumentShortInfo LoadDocumentShortInfo(MCode tmpthisinstance, MCode unit_, MCode document_);
        MSIDocumentInfo LoadDocumentInfo(MCode tmpthisinstance, MCode unit_, MCode document_);
        /// <summary>
        /// Content goes up and down through its own calls, apart from the create and update data.
        /// </summary>
        void UploadDocument(MCode tmpthisinstance, MCode unit_, MCode document_, BinaryData uploadedFile_);
        BinaryData DownloadDocument(MCode tmpthisinstance, MCode unit_, MCode document_);
        void UpdateDocument(MCode tmpthisinstance, MCode unit_, MCode document_, MSIDocumentUpdateData data_);
        void DeleteDocument(MCode tmpthisinstance, MCode unit_, MCode document_);

        MCode AddPage(MCode tmpthisinstance, MCode unit_, MCode document_, MSIPageCreateData page_);
        MSIPageShortInfo LoadPageShortInfo(MCode tmpthisinstance, MCode unit_, MCode document_, MCode page_);
        MSIPageInfo LoadPageInfo(MCode tmpthisinstance, MCode unit_, MCode document_, MCode page_);
        void UploadPage(MCode tmpthisinstance, MCode unit_, MCode document_, MCode page_, BinaryData uploadedFile_);
        BinaryData DownloadPage(MCode tmpthisinstance, MCode unit_, MCode document_, MCode page_);
        void UpdatePage(MCode tmpthisinstance, MCode unit_, MCode document_, MCode page_, MSIPageUpdateData data_);
        void DeletePage(MCode tmpthisinstance, MCode unit_, MCode document_, MCode page_);
    }
}
