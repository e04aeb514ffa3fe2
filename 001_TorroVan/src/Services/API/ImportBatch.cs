/*
 * Static wrappers for import batches and the documents and logs inside them, each forwarding one
 * request to the passed Connection with a route template and position-paired name and value
 * arrays. Batches are keyed by MCode, while documents and logs are keyed by MString, and both fill
 * nested code(...) segments. The method names describe a start, commit and rollback sequence keyed
 * by the code that StartCreate returns, but nothing here enforces that order. Document uploads go
 * through SendPostMultipart and document edits through SendPut, while batch-level edits use
 * SendPost.
 */
using System;
using System.Collections.Generic;
using TorroVan.LowLevel;
using TorroVan.Messages;
using TorroVan.Types;

namespace TorroVan.Services.API
{
	public class ImportBatch
	{
		/// <summary>
		/// The constructor is private and all members are static, so no instance is ever created
		/// from outside.
		/// </summary>
		private ImportBatch()
		{
		}

		public static MCode StartCreate(MImportBatchCreateData batch_, Connection connection_)
		{
			// Returns the new batch's code, which every other per-batch method here takes as
			// importbatch_.
			return connection_.SendPost<MCode>("/database/code({database})/importbatch", new String[] {}, new IMessage[] {}, batch_);
		}

		public static MInteger Count(MImportBatchSearchCriteria criteria_, Connection connection_)
		{
			// Shares its route with Search; the "format" value "count" returns a number instead of
			// MImportBatchInfo records.
			return connection_.SendGet<MInteger>("/database/code({database})/importbatch", new String[] {}, new IMessage[] {}, new String[] {"format", "criteria"}, new IMessage[] {new MCode("count"), criteria_});
		}

		public static IList<MImportBatchInfo> Search(MImportBatchSearchCriteria criteria_, Connection connection_)
		{
			return connection_.SendGet<IList<MImportBatchInfo>>("/database/code({database})/importbatch", new String[] {}, new IMessage[] {}, new String[] {"format", "criteria"}, new IMessage[] {new MCode("info"), criteria_});
		}

		public static MImportBatchFullInfo Load(MCode importbatch_, Connection connection_)
		{
			// Unlike Search's "info" format, Load asks for "fullinfo" and so gets an
			// MImportBatchFullInfo back.
			return connection_.SendGet<MImportBatchFullInfo>("/database/code({database})/importbatch/code({importbatch})", new String[] {"importbatch"}, new IMessage[] {importbatch_}, new String[] {"format"}, new IMessage[] {new MCode("fullinfo")});
		}

		public static MImportBatchDocumentInfo AddDocument(MCode importbatch_, MImportBatchDocumentCreateData document_, Connection connection_)
		{
			// Goes through SendPostMultipart rather than SendPost, with document_ as the payload,
			// and returns info on the added document.
			return connection_.SendPostMultipart<MImportBatchDocumentInfo>("/database/code({database})/importbatch/code({importbatch})/document", new String[] {"importbatch"}, new IMessage[] {importbatch_}, document_);
		}

		public static MImportBatchDocumentInfo LoadDocument(MCode importbatch_, MString document_, Connection connection_)
		{
			// document_ is an MString, not an MCode, yet it fills a code({document}) segment the
			// same way importbatch_ fills its own.
			return connection_.SendGet<MImportBatchDocumentInfo>("/database/code({database})/importbatch/code({importbatch})/document/code({document})", new String[] {"importbatch", "document"}, new IMessage[] {importbatch_, document_}, new String[] {}, new IMessage[] {});
		}

		public static BinaryData DownloadDocument(MCode importbatch_, MString document_, Connection connection_)
		{
			return connection_.SendGet<BinaryData>("/database/code({database})/importbatch/code({importbatch})/document/code({document})/file", new String[] {"importbatch", "document"}, new IMessage[] {importbatch_, document_}, new String[] {}, new IMessage[] {});
		}

		public static MImportBatchDocumentInfo UpdateDocument(MCode importbatch_, MString document_, MImportBatchDocumentUpdateData data_, Connection connection_)
		{
			// This is the only SendPut in the class, and it returns the updated document info,
			// whereas UpdateBatch sends through SendPost and returns nothing.
			return connection_.SendPut<MImportBatchDocumentInfo>("/database/code({database})/importbatch/code({importbatch})/document/code({document})", new String[] {"importbatch", "document"}, new IMessage[] {importbatch_, document_}, data_);
		}

		public static void DeleteDocument(MCode importbatch_, MString document_, Connection connection_)
		{
			connection_.SendDelete<object>("/database/code({database})/importbatch/code({importbatch})/document/code({document})", new String[] {"importbatch", "document"}, new IMessage[] {importbatch_, document_});
		}

		public static BinaryData DownloadLog(MCode importbatch_, MString log_, Connection connection_)
		{
			// Logs are addressed like documents, by an MString under the batch, but the binary
			// comes straight from the log route with no /file suffix.
			return connection_.SendGet<BinaryData>("/database/code({database})/importbatch/code({importbatch})/log/code({log})", new String[] {"importbatch", "log"}, new IMessage[] {importbatch_, log_}, new String[] {}, new IMessage[] {});
		}

		public static void DeleteLog(MCode importbatch_, MString log_, Connection connection_)
		{
			connection_.SendDelete<object>("/database/code({database})/importbatch/code({importbatch})/log/code({log})", new String[] {"importbatch", "log"}, new IMessage[] {importbatch_, log_});
		}

		public static void UpdateBatch(MCode importbatch_, MImportBatchUpdateData data_, Connection connection_)
		{
			connection_.SendPost<object>("/database/code({database})/importbatch/code({importbatch})", new String[] {"importbatch"}, new IMessage[] {importbatch_}, data_);
		}

		public static void CommitCreate(MCode importbatch_, Connection connection_)
		{
			// CommitCreate and RollbackCreate send no body; the batch code in the route is all
			// they carry.
			connection_.SendPost<object>("/database/code({database})/importbatch/code({importbatch})/commit", new String[] {"importbatch"}, new IMessage[] {importbatch_}, null);
		}

		public static void RollbackCreate(MCode importbatch_, Connection connection_)
		{
			connection_.SendPost<object>("/database/code({database})/importbatch/code({importbatch})/rollback", new String[] {"importbatch"}, new IMessage[] {importbatch_}, null);
		}

		public static MImportBatchInfo Retry(MCode importbatch_, Connection connection_)
		{
			// Retry and Cancel send no body like Commit and Rollback, but they return the batch's
			// MImportBatchInfo as the reply.
			return connection_.SendPost<MImportBatchInfo>("/database/code({database})/importbatch/code({importbatch})/retry", new String[] {"importbatch"}, new IMessage[] {importbatch_}, null);
		}

		public static MImportBatchInfo Cancel(MCode importbatch_, Connection connection_)
		{
			return connection_.SendPost<MImportBatchInfo>("/database/code({database})/importbatch/code({importbatch})/cancel", new String[] {"importbatch"}, new IMessage[] {importbatch_}, null);
		}

		public static void Delete(MCode importbatch_, Connection connection_)
		{
			connection_.SendDelete<object>("/database/code({database})/importbatch/code({importbatch})", new String[] {"importbatch"}, new IMessage[] {importbatch_});
		}
	}
}
