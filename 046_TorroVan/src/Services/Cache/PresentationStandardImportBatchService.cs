/*
 * Forwards every standard import batch call to the wrapped service without caching. This covers
 * batch creation, commit, cancel, rollback, retry and processing state changes; adding, updating,
 * deleting, uploading and downloading units, documents and pages; and the info loads. Items inside
 * a batch are addressed by a growing chain of codes (batch, then unit, then document, then page),
 * passed in the same order to the wrapped call. A few download calls take only a document or page
 * code, without the chain. Because nothing is cached, any state read after a change comes straight
 * from the wrapped service.
 */
using System.Collections.Generic;

using TorroVan;
using TorroVan.DataCache;
using TorroVan.Messages;
using TorroVan.Services;
using TorroVan.Types;

namespace TorroVan.Services.Cache
{
    public class PresentationStandardImportBatchService : IStandardImportBatchService , IService
    {
        private IStandardImportBatchService stdImportBatchService;

        public PresentationStandardImportBatchService(IStandardImportBatchService standardImportBatchService)
        {
            this.stdImportBatchService = standardImportBatchService;
        }

        /// <summary>
        /// Returns the new document's code. The batch and unit codes name where it goes, and
        /// AddPage later needs the returned code as its document argument.
        /// </summary>
        public MCode AddDocument(MCode tmpthisinstance, MCode unit_, MSIDocumentCreateData document_)
        {
            return this.stdImportBatchService.AddDocument(tmpthisinstance, unit_, document_);
        }

        /// <summary>
        /// Needs all three parent codes. The page code it returns is the last link of the chain
        /// that the page-level calls take.
        /// </summary>
        public MCode AddPage(MCode tmpthisinstance, MCode unit_, MCode document_, MSIPageCreateData page_)
        {
            return this.stdImportBatchService.AddPage(tmpthisinstance, unit_, document_, page_);
        }

        /// <summary>
        /// The unit code returned here is the unit argument for AddDocument and the other
        /// unit-level calls.
        /// </summary>
        public MCode AddUnit(MCode tmpthisinstance, MSIUnitCreateData unit_)
        {
            return this.stdImportBatchService.AddUnit(tmpthisinstance, unit_);
        }

        public void CancelBatch(MCode tmpthisinstance)
        {
            this.stdImportBatchService.CancelBatch(tmpthisinstance);
        }

        /// <summary>
        /// CommitBatch, CancelBatch and RollbackBatch take only the batch code, so the wrapped
        /// service decides what each does to the batch's units, documents and pages.
        /// </summary>
        public void CommitBatch(MCode tmpthisinstance)
        {
            this.stdImportBatchService.CommitBatch(tmpthisinstance);
        }

        public MInteger CountBatch(MSIBatchSearchCriteria criteria_)
        {
            return this.stdImportBatchService.CountBatch(criteria_);
        }

        public void DeleteBatch(MCode tmpthisinstance)
        {
            this.stdImportBatchService.DeleteBatch(tmpthisinstance);
        }

        /// <summary>
        /// Deleting a document takes the batch and unit codes as well, matching the chain used to
        /// add it.
        /// </summary>
        public void DeleteDocument(MCode tmpthisinstance, MCode unit_, MCode document_)
        {
            this.stdImportBatchService.DeleteDocument(tmpthisinstance, unit_, document_);
        }

        public void DeletePage(MCode tmpthisinstance, MCode unit_, MCode document_, MCode page_)
        {
            this.stdImportBatchService.DeletePage(tmpthisinstance, unit_, document_, page_);
        }

        public void DeleteUnit(MCode tmpthisinstance, MCode unit_)
        {
            this.stdImportBatchService.DeleteUnit(tmpthisinstance, unit_);
        }

        public BinaryData DownloadDocument(MCode tmpthisinstance, MCode unit_, MCode document_)
        {
            return this.stdImportBatchService.DownloadDocument(tmpthisinstance, unit_, document_);
        }

        public BinaryData DownloadPage(MCode tmpthisinstance, MCode unit_, MCode document_, MCode page_)
        {
            return this.stdImportBatchService.DownloadPage(tmpthisinstance, unit_, document_, page_);
        }

        /// <summary>
        /// Like StartBatchProcessing, these two take only the batch code and return nothing.
        /// </summary>
        public void FinishBatchProcessing(MCode tmpthisinstance)
        {
            this.stdImportBatchService.FinishBatchProcessing(tmpthisinstance);
        }

        public void FailBatchProcessing(MCode tmpthisinstance)
        {
            this.stdImportBatchService.FailBatchProcessing(tmpthisinstance);
        }

        /// <summary>
        /// Takes a container code rather than a batch code, the only lookup here keyed that way.
        /// </summary>
        public MSIContainerInfo LoadContainerInfo(MCode container_)
        {
            return this.stdImportBatchService.LoadContainerInfo(container_);
        }

        public MSIBatchInfo LoadBatchInfo(MCode importbatch_)
        {
            return this.stdImportBatchService.LoadBatchInfo(importbatch_);
        }

        /// <summary>
        /// Short and full info are separate calls at each level (batch, unit, document, page), and
        /// each is forwarded as is.
        /// </summary>
        public MSIBatchShortInfo LoadBatchShortInfo(MCode importbatch_)
        {
            return this.stdImportBatchService.LoadBatchShortInfo(importbatch_);
        }

        public MSIDocumentInfo LoadDocumentInfo(MCode tmpthisinstance, MCode unit_, MCode document_)
        {
            return this.stdImportBatchService.LoadDocumentInfo(tmpthisinstance, unit_, document_);
        }

        public MSIDocumentShortInfo LoadDocumentShortInfo(MCode tmpthisinstance, MCode unit_, MCode document_)
        {
            return this.stdImportBatchService.LoadDocumentShortInfo(tmpthisinstance, unit_, document_);
        }

        public MSIPageInfo LoadPageInfo(MCode tmpthisinstance, MCode unit_, MCode document_, MCode page_)
        {
            return this.stdImportBatchService.LoadPageInfo(tmpthisinstance, unit_, document_, page_);
        }

        public MSIPageShortInfo LoadPageShortInfo(MCode tmpthisinstance, MCode unit_, MCode document_, MCode page_)
        {
            return this.stdImportBatchService.LoadPageShortInfo(tmpthisinstance, unit_, document_, page_);
        }

        public MSIUnitInfo LoadUnitInfo(MCode tmpthisinstance, MCode unit_)
        {
            return this.stdImportBatchService.LoadUnitInfo(tmpthisinstance, unit_);
        }

        public MSIUnitShortInfo LoadUnitShortInfo(MCode tmpthisinstance, MCode unit_)
        {
            return this.stdImportBatchService.LoadUnitShortInfo(tmpthisinstance, unit_);
        }

        public void RetryBatch(MCode tmpthisinstance)
        {
            this.stdImportBatchService.RetryBatch(tmpthisinstance);
        }

        public void RollbackBatch(MCode tmpthisinstance)
        {
            this.stdImportBatchService.RollbackBatch(tmpthisinstance);
        }

        /// <summary>
        /// Search returns short batch info only; full info needs a LoadBatchInfo call per code.
        /// </summary>
        public IList<MSIBatchShortInfo> SearchBatchShortInfo(MSIBatchSearchCriteria criteria_)
        {
            return this.stdImportBatchService.SearchBatchShortInfo(criteria_);
        }

        /// <summary>
        /// Returns the new batch's code, which every later batch call takes as its first argument.
        /// </summary>
        public MCode StartCreateBatch(MSIBatchCreateData batch_)
        {
            return this.stdImportBatchService.StartCreateBatch(batch_);
        }

        public void StartBatchProcessing(MCode tmpthisinstance)
        {
            this.stdImportBatchService.StartBatchProcessing(tmpthisinstance);
        }

        public void UpdateBatch(MCode tmpthisinstance, MSIBatchUpdateData data_)
        {
            this.stdImportBatchService.UpdateBatch(tmpthisinstance, data_);
        }

        public void UpdateDocument(MCode tmpthisinstance, MCode unit_, MCode document_, MSIDocumentUpdateData data_)
        {
            this.stdImportBatchService.UpdateDocument(tmpthisinstance, unit_, document_, data_);
        }

        public void UpdatePage(MCode tmpthisinstance, MCode unit_, MCode document_, MCode page_, MSIPageUpdateData data_)
        {
            this.stdImportBatchService.UpdatePage(tmpthisinstance, unit_, document_, page_, data_);
        }

        public void UpdateUnit(MCode tmpthisinstance, MCode unit_, MSIUnitUpdateData data_)
        {
            this.stdImportBatchService.UpdateUnit(tmpthisinstance, unit_, data_);
        }

        /// <summary>
        /// Returns nothing, so a caller who needs the document's state after the upload must load
        /// its info again.
        /// </summary>
        public void UploadDocument(MCode tmpthisinstance, MCode unit_, MCode document_, BinaryData uploadedFile_)
        {
            this.stdImportBatchService.UploadDocument(tmpthisinstance, unit_, document_, uploadedFile_);
        }

        public void UploadPage(MCode tmpthisinstance, MCode unit_, MCode document_, MCode page_, BinaryData uploadedFile_)
        {
            this.stdImportBatchService.UploadPage(tmpthisinstance, unit_, document_, page_, uploadedFile_);
        }

        /// <summary>
        /// These downloads take only the document or page code, without the batch, unit and
        /// document chain.
        /// </summary>
        public BinaryData DownloadDocumentDirectly(MCode document_)
        {
            return this.stdImportBatchService.DownloadDocumentDirectly(document_);
        }

        /// <summary>
        /// Each page format is a separate call that returns the bytes as the BinaryData given by
        /// the wrapped service.
        /// </summary>
        public BinaryData DownloadPageAsBitonalTiff(MCode page_)
        {
            return this.stdImportBatchService.DownloadPageAsBitonalTiff(page_);
        }

        public BinaryData DownloadPageAsPdf(MCode page_)
        {
            return this.stdImportBatchService.DownloadPageAsPdf(page_);
        }

        public BinaryData DownloadPageAsJpeg(MCode page_)
        {
            return this.stdImportBatchService.DownloadPageAsJpeg(page_);
        }

        /// <summary>
        /// Returns only the batch state, read from the wrapped service on each call.
        /// </summary>
        public MState LoadBatchState(MCode batch_)
        {
            return this.stdImportBatchService.LoadBatchState(batch_);
        }
    }
}
