/*
 * Wraps the standard import batch routes of the remote service as static calls, each building one
 * request through the Connection passed in. Every method passes a route template plus parallel
 * arrays: placeholder names with their MCode values and, for GETs, query names with their values,
 * so entry i of a name array pairs with entry i of its value array. Routes nest batch, unit,
 * document and page, so deeper calls take the code of every level above them. The class has no
 * fields, so calls share nothing but the connection_ argument.
 */
using System.Collections.Generic;
using TorroVan.Messages;
using TorroVan.LowLevel;
using TorroVan.Types;

namespace TorroVan.Services.API
{
	public class StandardImportBatch
	{
		/// <summary>
		/// The constructor is private and empty, so the class cannot be instantiated from outside;
		/// every member is static and is reached through the class name.
		/// </summary>
		private StandardImportBatch()
		{

		}

		/// <summary>
		/// Sends batch_ as the POST body on the collection route. The empty name and value arrays
		/// mean no argument of this call supplies a placeholder; only {database} appears in the
		/// template. The MCode result has the same type as the batch codes that the per-batch
		/// routes below take.
		/// </summary>
		public static MCode StartCreateBatch(MSIBatchCreateData batch_, Connection connection_)
		{
			return connection_.SendPost<MCode>("/database/code({database})/standardimportbatch", new string[0], new IMessage[0], batch_);
		}

		public static MInteger CountBatch(MSIBatchSearchCriteria criteria_, Connection connection_)
		{
			// CountBatch and SearchBatchShortInfo use the same route and criteria and differ only
			// in the format value, "count" here versus "shortinfo". That value makes the reply a
			// single MInteger instead of a list. The names array {"format","criteria"} pairs by
			// position with the values array, so reordering one without the other sends the
			// criteria under the wrong name.
			return connection_.SendGet<MInteger>("/database/code({database})/standardimportbatch", new string[0], new IMessage[0], new string[] { "format", "criteria" }, new IMessage[] { new MCode("count"), criteria_ });
		}

		/// <summary>
		/// The container route sits beside the batch routes rather than under one batch, so it
		/// needs only the container code. Format "info" selects the MSIContainerInfo reply.
		/// </summary>
		public static MSIContainerInfo LoadContainerInfo(MCode container_, Connection connection_)
		{
			return connection_.SendGet<MSIContainerInfo>("/database/code({database})/standardimportbatch/container/code({container})", new string[] { "container" }, new IMessage[] { container_ }, new string[] { "format" }, new IMessage[] { new MCode("info") });
		}

		/// <summary>
		/// Returns the shortinfo list the service gives for criteria_. CountBatch with the same
		/// criteria asks the same route for only the number.
		/// </summary>
		public static IList<MSIBatchShortInfo> SearchBatchShortInfo(MSIBatchSearchCriteria criteria_, Connection connection_)
		{
			return connection_.SendGet<IList<MSIBatchShortInfo>>("/database/code({database})/standardimportbatch", new string[0], new IMessage[0], new string[] { "format", "criteria" }, new IMessage[] { new MCode("shortinfo"), criteria_ });
		}

		/// <summary>
		/// The name "batch" must match the {batch} token in the template. The /state route takes no
		/// query, so both query arrays are empty.
		/// </summary>
		public static MState LoadBatchState(MCode batch_, Connection connection_)
		{
			return connection_.SendGet<MState>("/database/code({database})/standardimportbatch/code({batch})/state", new string[] { "batch" }, new IMessage[] { batch_ }, new string[0], new IMessage[0]);
		}

		/// <summary>
		/// LoadBatchShortInfo and LoadBatchInfo use the same route and differ only in format,
		/// "shortinfo" or "info". That value decides whether an MSIBatchShortInfo or an
		/// MSIBatchInfo comes back.
		/// </summary>
		public static MSIBatchShortInfo LoadBatchShortInfo(MCode batch_, Connection connection_)
		{
			return connection_.SendGet<MSIBatchShortInfo>("/database/code({database})/standardimportbatch/code({batch})", new string[] { "batch" }, new IMessage[] { batch_ }, new string[] { "format" }, new IMessage[] { new MCode("shortinfo") });
		}

		public static MSIBatchInfo LoadBatchInfo(MCode batch_, Connection connection_)
		{
			return connection_.SendGet<MSIBatchInfo>("/database/code({database})/standardimportbatch/code({batch})", new string[] { "batch" }, new IMessage[] { batch_ }, new string[] { "format" }, new IMessage[] { new MCode("info") });
		}

		/// <summary>
		/// Reaches a document's file by the document code alone, without the batch and unit codes
		/// that DownloadDocument needs for its nested route to the same /file suffix.
		/// </summary>
		public static BinaryData DownloadDocumentDirectly(MCode document_, Connection connection_)
		{
			return connection_.SendGet<BinaryData>("/database/code({database})/standardimportbatch/document/code({document})/file", new string[] { "document" }, new IMessage[] { document_ }, new string[0], new IMessage[0]);
		}

		/// <summary>
		/// The three page downloads differ only in the last route segment, tiffile, pdffile or
		/// jpgfile. Each needs just the page code, unlike DownloadPage, which walks batch, unit and
		/// document.
		/// </summary>
		public static BinaryData DownloadPageAsBitonalTiff(MCode page_, Connection connection_)
		{
			return connection_.SendGet<BinaryData>("/database/code({database})/standardimportbatch/page/code({page})/tiffile", new string[] { "page" }, new IMessage[] { page_ }, new string[0], new IMessage[0]);
		}

		public static BinaryData DownloadPageAsPdf(MCode page_, Connection connection_)
		{
			return connection_.SendGet<BinaryData>("/database/code({database})/standardimportbatch/page/code({page})/pdffile", new string[] { "page" }, new IMessage[] { page_ }, new string[0], new IMessage[0]);
		}

		public static BinaryData DownloadPageAsJpeg(MCode page_, Connection connection_)
		{
			return connection_.SendGet<BinaryData>("/database/code({database})/standardimportbatch/page/code({page})/jpgfile", new string[] { "page" }, new IMessage[] { page_ }, new string[0], new IMessage[0]);
		}

		/// <summary>
		/// Changes are sent by POST with data_ as the body, to the batch's own route that
		/// DeleteBatch sends DELETE to. The object result of SendPost is discarded.
		/// </summary>
		public static void UpdateBatch(MCode standardimportbatch_, MSIBatchUpdateData data_, Connection connection_)
		{
			connection_.SendPost<object>("/database/code({database})/standardimportbatch/code({standardimportbatch})", new string[] { "standardimportbatch" }, new IMessage[] { standardimportbatch_ }, data_);
		}

		/// <summary>
		/// This and the six state actions that follow each POST a null body to a suffix of the
		/// batch route. The suffix alone names the action: commit, processing, processed,
		/// processfail, rollback, retry or cancel.
		/// </summary>
		public static void CommitBatch(MCode standardimportbatch_, Connection connection_)
		{
			connection_.SendPost<object>("/database/code({database})/standardimportbatch/code({standardimportbatch})/commit", new string[] { "standardimportbatch" }, new IMessage[] { standardimportbatch_ }, null);
		}

		public static void StartBatchProcessing(MCode standardimportbatch_, Connection connection_)
		{
			connection_.SendPost<object>("/database/code({database})/standardimportbatch/code({standardimportbatch})/processing", new string[] { "standardimportbatch" }, new IMessage[] { standardimportbatch_ }, null);
		}

		public static void FinishBatchProcessing(MCode standardimportbatch_, Connection connection_)
		{
			// Success and failure of processing are separate routes, processed here and
			// processfail next. So the outcome is chosen by which method is called, not by a flag
			// in a body.
			connection_.SendPost<object>("/database/code({database})/standardimportbatch/code({standardimportbatch})/processed", new string[] { "standardimportbatch" }, new IMessage[] { standardimportbatch_ }, null);
		}

		public static void FailBatchProcessing(MCode standardimportbatch_, Connection connection_)
		{
			connection_.SendPost<object>("/database/code({database})/standardimportbatch/code({standardimportbatch})/processfail", new string[] { "standardimportbatch" }, new IMessage[] { standardimportbatch_ }, null);
		}

		public static void RollbackBatch(MCode standardimportbatch_, Connection connection_)
		{
			connection_.SendPost<object>("/database/code({database})/standardimportbatch/code({standardimportbatch})/rollback", new string[] { "standardimportbatch" }, new IMessage[] { standardimportbatch_ }, null);
		}

		public static void RetryBatch(MCode standardimportbatch_, Connection connection_)
		{
			connection_.SendPost<object>("/database/code({database})/standardimportbatch/code({standardimportbatch})/retry", new string[] { "standardimportbatch" }, new IMessage[] { standardimportbatch_ }, null);
		}

		public static void CancelBatch(MCode standardimportbatch_, Connection connection_)
		{
			connection_.SendPost<object>("/database/code({database})/standardimportbatch/code({standardimportbatch})/cancel", new string[] { "standardimportbatch" }, new IMessage[] { standardimportbatch_ }, null);
		}

		public static void DeleteBatch(MCode standardimportbatch_, Connection connection_)
		{
			// DELETE carries no body and no query, so only the placeholder name and value arrays
			// are passed.
			connection_.SendDelete<object>("/database/code({database})/standardimportbatch/code({standardimportbatch})", new string[] { "standardimportbatch" }, new IMessage[] { standardimportbatch_ });
		}

		/// <summary>
		/// Posts unit_ under the batch given by standardimportbatch_. The returned MCode has the
		/// type that the unit_ parameters of the unit, document and page calls take.
		/// </summary>
		public static MCode AddUnit(MCode standardimportbatch_, MSIUnitCreateData unit_, Connection connection_)
		{
			return connection_.SendPost<MCode>("/database/code({database})/standardimportbatch/code({standardimportbatch})/unit", new string[] { "standardimportbatch" }, new IMessage[] { standardimportbatch_ }, unit_);
		}

		public static MSIUnitShortInfo LoadUnitShortInfo(MCode standardimportbatch_, MCode unit_, Connection connection_)
		{
			// Every unit route fills two placeholders, so the names {"standardimportbatch","unit"}
			// and their values must stay in the same order. Format chooses shortinfo here and info
			// in LoadUnitInfo on the same route.
			return connection_.SendGet<MSIUnitShortInfo>("/database/code({database})/standardimportbatch/code({standardimportbatch})/unit/code({unit})", new string[] { "standardimportbatch", "unit" }, new IMessage[] { standardimportbatch_, unit_ }, new string[] { "format" }, new IMessage[] { new MCode("shortinfo") });
		}

		public static MSIUnitInfo LoadUnitInfo(MCode standardimportbatch_, MCode unit_, Connection connection_)
		{
			return connection_.SendGet<MSIUnitInfo>("/database/code({database})/standardimportbatch/code({standardimportbatch})/unit/code({unit})", new string[] { "standardimportbatch", "unit" }, new IMessage[] { standardimportbatch_, unit_ }, new string[] { "format" }, new IMessage[] { new MCode("info") });
		}

		public static void UpdateUnit(MCode standardimportbatch_, MCode unit_, MSIUnitUpdateData data_, Connection connection_)
		{
			connection_.SendPost<object>("/database/code({database})/standardimportbatch/code({standardimportbatch})/unit/code({unit})", new string[] { "standardimportbatch", "unit" }, new IMessage[] { standardimportbatch_, unit_ }, data_);
		}

		public static void DeleteUnit(MCode standardimportbatch_, MCode unit_, Connection connection_)
		{
			connection_.SendDelete<object>("/database/code({database})/standardimportbatch/code({standardimportbatch})/unit/code({unit})", new string[] { "standardimportbatch", "unit" }, new IMessage[] { standardimportbatch_, unit_ });
		}

		public static MCode AddDocument(MCode standardimportbatch_, MCode unit_, MSIDocumentCreateData document_, Connection connection_)
		{
			// Document routes add a third placeholder. AddDocument needs the batch and unit codes
			// and returns the MCode the service replies with, of the type later document_
			// parameters take.
			return connection_.SendPost<MCode>("/database/code({database})/standardimportbatch/code({standardimportbatch})/unit/code({unit})/document", new string[] { "standardimportbatch", "unit" }, new IMessage[] { standardimportbatch_, unit_ }, document_);
		}

		public static MSIDocumentShortInfo LoadDocumentShortInfo(MCode standardimportbatch_, MCode unit_, MCode document_, Connection connection_)
		{
			return connection_.SendGet<MSIDocumentShortInfo>("/database/code({database})/standardimportbatch/code({standardimportbatch})/unit/code({unit})/document/code({document})", new string[] { "standardimportbatch", "unit", "document" }, new IMessage[] { standardimportbatch_, unit_, document_ }, new string[] { "format" }, new IMessage[] { new MCode("shortinfo") });
		}

		public static MSIDocumentInfo LoadDocumentInfo(MCode standardimportbatch_, MCode unit_, MCode document_, Connection connection_)
		{
			return connection_.SendGet<MSIDocumentInfo>("/database/code({database})/standardimportbatch/code({standardimportbatch})/unit/code({unit})/document/code({document})", new string[] { "standardimportbatch", "unit", "document" }, new IMessage[] { standardimportbatch_, unit_, document_ }, new string[] { "format" }, new IMessage[] { new MCode("info") });
		}

		public static void UploadDocument(MCode standardimportbatch_, MCode unit_, MCode document_, BinaryData inputFile_, Connection connection_)
		{
			// Uploads inputFile_ with SendPutFile to the /file route that DownloadDocument reads
			// with a GET. Neither call sends a format query.
			connection_.SendPutFile<object>("/database/code({database})/standardimportbatch/code({standardimportbatch})/unit/code({unit})/document/code({document})/file", new string[] { "standardimportbatch", "unit", "document" }, new IMessage[] { standardimportbatch_, unit_, document_ }, inputFile_);
		}

		public static BinaryData DownloadDocument(MCode standardimportbatch_, MCode unit_, MCode document_, Connection connection_)
		{
			return connection_.SendGet<BinaryData>("/database/code({database})/standardimportbatch/code({standardimportbatch})/unit/code({unit})/document/code({document})/file", new string[] { "standardimportbatch", "unit", "document" }, new IMessage[] { standardimportbatch_, unit_, document_ }, new string[0], new IMessage[0]);
		}

		public static void UpdateDocument(MCode standardimportbatch_, MCode unit_, MCode document_, MSIDocumentUpdateData data_, Connection connection_)
		{
			// Like the other Update methods, this uses POST with data_ as the body, on the same
			// document route that DeleteDocument removes with DELETE.
			connection_.SendPost<object>("/database/code({database})/standardimportbatch/code({standardimportbatch})/unit/code({unit})/document/code({document})", new string[] { "standardimportbatch", "unit", "document" }, new IMessage[] { standardimportbatch_, unit_, document_ }, data_);
		}

		public static void DeleteDocument(MCode standardimportbatch_, MCode unit_, MCode document_, Connection connection_)
		{
			connection_.SendDelete<object>("/database/code({database})/standardimportbatch/code({standardimportbatch})/unit/code({unit})/document/code({document})", new string[] { "standardimportbatch", "unit", "document" }, new IMessage[] { standardimportbatch_, unit_, document_ });
		}

		public static MCode AddPage(MCode standardimportbatch_, MCode unit_, MCode document_, MSIPageCreateData page_, Connection connection_)
		{
			// Page routes fill all four placeholders in batch, unit, document, page order. The
			// names array and the value array must line up entry by entry, or a code lands in the
			// wrong segment.
			return connection_.SendPost<MCode>("/database/code({database})/standardimportbatch/code({standardimportbatch})/unit/code({unit})/document/code({document})/page", new string[] { "standardimportbatch", "unit", "document" }, new IMessage[] { standardimportbatch_, unit_, document_ }, page_);
		}

		public static MSIPageShortInfo LoadPageShortInfo(MCode standardimportbatch_, MCode unit_, MCode document_, MCode page_, Connection connection_)
		{
			return connection_.SendGet<MSIPageShortInfo>("/database/code({database})/standardimportbatch/code({standardimportbatch})/unit/code({unit})/document/code({document})/page/code({page})", new string[] { "standardimportbatch", "unit", "document", "page" }, new IMessage[] { standardimportbatch_, unit_, document_, page_ }, new string[] { "format" }, new IMessage[] { new MCode("shortinfo") });
		}

		public static MSIPageInfo LoadPageInfo(MCode standardimportbatch_, MCode unit_, MCode document_, MCode page_, Connection connection_)
		{
			return connection_.SendGet<MSIPageInfo>("/database/code({database})/standardimportbatch/code({standardimportbatch})/unit/code({unit})/document/code({document})/page/code({page})", new string[] { "standardimportbatch", "unit", "document", "page" }, new IMessage[] { standardimportbatch_, unit_, document_, page_ }, new string[] { "format" }, new IMessage[] { new MCode("info") });
		}

		public static void UploadPage(MCode standardimportbatch_, MCode unit_, MCode document_, MCode page_, BinaryData inputFile_, Connection connection_)
		{
			// Follows the same /file pattern as documents: SendPutFile writes the page's file, and
			// DownloadPage reads the same route with GET. The DownloadPageAs methods above reach
			// pages by page code alone.
			connection_.SendPutFile<object>("/database/code({database})/standardimportbatch/code({standardimportbatch})/unit/code({unit})/document/code({document})/page/code({page})/file", new string[] { "standardimportbatch", "unit", "document", "page" }, new IMessage[] { standardimportbatch_, unit_, document_, page_ }, inputFile_);
		}

		public static BinaryData DownloadPage(MCode standardimportbatch_, MCode unit_, MCode document_, MCode page_, Connection connection_)
		{
			return connection_.SendGet<BinaryData>("/database/code({database})/standardimportbatch/code({standardimportbatch})/unit/code({unit})/document/code({document})/page/code({page})/file", new string[] { "standardimportbatch", "unit", "document", "page" }, new IMessage[] { standardimportbatch_, unit_, document_, page_ }, new string[0], new IMessage[0]);
		}

		public static void UpdatePage(MCode standardimportbatch_, MCode unit_, MCode document_, MCode page_, MSIPageUpdateData data_, Connection connection_)
		{
			// Sends data_ by POST to the page route, the same route DeletePage targets with
			// DELETE. No result is returned to the caller.
			connection_.SendPost<object>("/database/code({database})/standardimportbatch/code({standardimportbatch})/unit/code({unit})/document/code({document})/page/code({page})", new string[] { "standardimportbatch", "unit", "document", "page" }, new IMessage[] { standardimportbatch_, unit_, document_, page_ }, data_);
		}

		public static void DeletePage(MCode standardimportbatch_, MCode unit_, MCode document_, MCode page_, Connection connection_)
		{
			connection_.SendDelete<object>("/database/code({database})/standardimportbatch/code({standardimportbatch})/unit/code({unit})/document/code({document})/page/code({page})", new string[] { "standardimportbatch", "unit", "document", "page" }, new IMessage[] { standardimportbatch_, unit_, document_, page_ });
		}
	}
}
