/*
 * Implements IImportBatchService by forwarding each call, with the stored Connection appended, to
 * the static ImportBatch helper and returning its result unchanged. A batch is addressed by the
 * MCode from StartCreate, passed back as tmpthisinstance, while documents and logs inside it are
 * addressed by an MString. No ordering among StartCreate, CommitCreate and RollbackCreate is
 * enforced here.
 */
using TorroVan.Messages;
using System.Collections.Generic;
using Newtonsoft.Json;
using TorroVan.LowLevel;
using TorroVan.Services.API;
using TorroVan.Types;

namespace TorroVan.Services.Proprietary
{
    internal class ImportBatchProprietaryService : IImportBatchService
    {
        /// <summary>
        /// Connection set once by the constructor and appended to every ImportBatch call.
        /// </summary>
        private Connection dcc;

        public ImportBatchProprietaryService(Connection dcc)
        {
            this.dcc = dcc;
        }
        public MCode StartCreate(MImportBatchCreateData batch_)
        {
            return ImportBatch.StartCreate(batch_, this.dcc);
        }

        public MInteger Count(MImportBatchSearchCriteria criteria_)
        {
            return ImportBatch.Count(criteria_, this.dcc);
        }

        public IList<MImportBatchInfo> Search(MImportBatchSearchCriteria criteria_)
        {
            return ImportBatch.Search(criteria_, this.dcc);
        }

        public MImportBatchFullInfo Load(MCode importbatch_)
        {
            return ImportBatch.Load(importbatch_, this.dcc);
        }

        /// <summary>
        /// Document methods take two keys: the batch MCode and, except for AddDocument, the
        /// document's MString. AddDocument instead returns an MImportBatchDocumentInfo for the new
        /// document.
        /// </summary>
        public MImportBatchDocumentInfo AddDocument(MCode tmpthisinstance, MImportBatchDocumentCreateData document_)
        {
            return ImportBatch.AddDocument(tmpthisinstance, document_, this.dcc);
        }

        public MImportBatchDocumentInfo LoadDocument(MCode tmpthisinstance, MString document_)
        {
            return ImportBatch.LoadDocument(tmpthisinstance, document_, this.dcc);
        }

        public BinaryData DownloadDocument(MCode tmpthisinstance, MString document_)
        {
            return ImportBatch.DownloadDocument(tmpthisinstance, document_, this.dcc);
        }

        public MImportBatchDocumentInfo UpdateDocument(MCode tmpthisinstance, MString document_, MImportBatchDocumentUpdateData data_)
        {
            return ImportBatch.UpdateDocument(tmpthisinstance, document_, data_, this.dcc);
        }

        public void DeleteDocument(MCode tmpthisinstance, MString document_)
        {
            ImportBatch.DeleteDocument(tmpthisinstance, document_, this.dcc);
        }

        /// <summary>
        /// Logs are addressed like documents, by batch MCode plus an MString, but this class only
        /// downloads or deletes them.
        /// </summary>
        public BinaryData DownloadLog(MCode tmpthisinstance, MString log_)
        {
            return ImportBatch.DownloadLog(tmpthisinstance, log_, this.dcc);
        }

        public void DeleteLog(MCode tmpthisinstance, MString log_)
        {
            ImportBatch.DeleteLog(tmpthisinstance, log_, this.dcc);
        }

        public void UpdateBatch(MCode tmpthisinstance, MImportBatchUpdateData data_)
        {
            ImportBatch.UpdateBatch(tmpthisinstance, data_, this.dcc);
        }

        /// <summary>
        /// CommitCreate and RollbackCreate both take the batch MCode; this wrapper does not check
        /// which one was called or how often.
        /// </summary>
        public void CommitCreate(MCode tmpthisinstance)
        {
            ImportBatch.CommitCreate(tmpthisinstance, this.dcc);
        }

        public void RollbackCreate(MCode tmpthisinstance)
        {
            ImportBatch.RollbackCreate(tmpthisinstance, this.dcc);
        }

        /// <summary>
        /// Retry and Cancel return an MImportBatchInfo from ImportBatch, whereas the other
        /// state-changing calls here return nothing.
        /// </summary>
        public MImportBatchInfo Retry(MCode tmpthisinstance)
        {
            return ImportBatch.Retry(tmpthisinstance, this.dcc);
        }

        public MImportBatchInfo Cancel(MCode tmpthisinstance)
        {
            return ImportBatch.Cancel(tmpthisinstance, this.dcc);
        }

        public void Delete(MCode tmpthisinstance)
        {
            ImportBatch.Delete(tmpthisinstance, this.dcc);
        }
    }
}
