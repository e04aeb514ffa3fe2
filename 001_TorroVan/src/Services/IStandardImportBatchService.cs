/*
 * Declares a nested import contract in which a batch holds units, units hold documents, and
 * documents hold pages. Nested members take the batch code as tmpthisinstance, then the unit,
 * document and page codes in that order, so reaching a deeper item needs every parent code. A few
 * calls, DownloadDocumentDirectly and the page format downloads, take only the item's own code.
 */
using TorroVan.LowLevel;
using TorroVan.Messages;
using TorroVan.Types;
using System.Collections.Generic;

namespace TorroVan.Services
{
    public interface IStandardImportBatchService : IService
    {
        /// <summary>
        /// Returns the batch MCode that every instance member below takes as tmpthisinstance.
        /// </summary>
        MCode StartCreateBatch(MSIBatchCreateData batch_);
        MInteger CountBatch(MSIBatchSearchCriteria criteria_);
        MSIContainerInfo LoadContainerInfo(MCode container_);
        IList<MSIBatchShortInfo> SearchBatchShortInfo(MSIBatchSearchCriteria criteria_);
        /// <summary>
        /// State, short info and full info for one batch code come back as three separate types.
        /// </summary>
        MState LoadBatchState(MCode batch_);
        MSIBatchShortInfo LoadBatchShortInfo(MCode batch_);
        MSIBatchInfo LoadBatchInfo(MCode batch_);
        /// <summary>
        /// These four downloads take a single code, with no batch, unit or document code beside it.
        /// </summary>
        BinaryData DownloadDocumentDirectly(MCode document_);
        BinaryData DownloadPageAsBitonalTiff(MCode page_);
        BinaryData DownloadPageAsPdf(MCode page_);
        BinaryData DownloadPageAsJpeg(MCode page_);
        void UpdateBatch(MCode tmpthisinstance, MSIBatchUpdateData data_);
        void CommitBatch(MCode tmpthisinstance);
        /// <summary>
        /// Start, Finish and Fail processing take only the batch code and return nothing.
        /// </summary>
        void StartBatchProcessing(MCode tmpthisinstance);
        void FinishBatchProcessing(MCode tmpthisinstance);
        void FailBatchProcessing(MCode tmpthisinstance);
        void RollbackBatch(MCode tmpthisinstance);
        void RetryBatch(MCode tmpthisinstance);
        void CancelBatch(MCode tmpthisinstance);
        void DeleteBatch(MCode tmpthisinstance);
        /// <summary>
        /// AddUnit returns the unit MCode that the unit, document and page members take as unit_.
        /// </summary>
        MCode AddUnit(MCode tmpthisinstance, MSIUnitCreateData unit_);
        MSIUnitShortInfo LoadUnitShortInfo(MCode tmpthisinstance, MCode unit_);
        MSIUnitInfo LoadUnitInfo(MCode tmpthisinstance, MCode unit_);
        void UpdateUnit(MCode tmpthisinstance, MCode unit_, MSIUnitUpdateData data_);
        void DeleteUnit(MCode tmpthisinstance, MCode unit_);
        MCode AddDocument(MCode tmpthisinstance, MCode unit_, MSIDocumentCreateData document_);
        MSIDocumentShortInfo LoadDocumentShortInfo(MCode tmpthisinstance, MCode unit_, MCode document_);
        MSIDocumentInfo LoadDocumentInfo(MCode tmpthisinstance, MCode unit_, MCode document_);
        /// <summary>
        /// The upload bytes come last, after the batch, unit and document codes; DownloadDocument
        /// returns bytes for the same three codes.
        /// </summary>
        void UploadDocument(MCode tmpthisinstance, MCode unit_, MCode document_, BinaryData uploadedFile_);
        BinaryData DownloadDocument(MCode tmpthisinstance, MCode unit_, MCode document_);
        void UpdateDocument(MCode tmpthisinstance, MCode unit_, MCode document_, MSIDocumentUpdateData data_);
        void DeleteDocument(MCode tmpthisinstance, MCode unit_, MCode document_);
        /// <summary>
        /// AddPage takes three codes and returns the page code; every other page member takes all
        /// four codes.
        /// </summary>
        MCode AddPage(MCode tmpthisinstance, MCode unit_, MCode document_, MSIPageCreateData page_);
        MSIPageShortInfo LoadPageShortInfo(MCode tmpthisinstance, MCode unit_, MCode document_, MCode page_);
        MSIPageInfo LoadPageInfo(MCode tmpthisinstance, MCode unit_, MCode document_, MCode page_);
        void UploadPage(MCode tmpthisinstance, MCode unit_, MCode document_, MCode page_, BinaryData uploadedFile_);
        BinaryData DownloadPage(MCode tmpthisinstance, MCode unit_, MCode document_, MCode page_);
        void UpdatePage(MCode tmpthisinstance, MCode unit_, MCode document_, MCode page_, MSIPageUpdateData data_);
        void DeletePage(MCode tmpthisinstance, MCode unit_, MCode document_, MCode page_);
    }
}
