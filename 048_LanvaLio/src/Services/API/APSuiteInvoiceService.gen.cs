/*
 * Wraps the server's invoice endpoints under the "apsuiteinvoice" path of a database, with a
 * blocking method and a Task-returning twin for nearly every call. Every request goes through the
 * injected connection. Each call passes a URL template, the names of the path placeholders this
 * class fills with their values, and then either query names and values for GETs or a message body
 * for POST and PUT. Binary results come back as BinaryData. The "ToFile" and "FromFile" helpers
 * layer local file handling over those calls, and they dispose the BinaryData when the transfer is
 * done.
 */
using LanvaLio.Connection;
using LanvaLio.Messages;
using System;
using System.IO;
using System.Collections.Generic;
using System.Threading.Tasks;
using TorroVan.Types;

namespace LanvaLio.Services.API
{
	///<inherit />
	internal sealed class APSuiteInvoiceService : IAPSuiteInvoiceService
	{

		/// <summary>
		/// Stores the connection as given, with no null check, so a null connection only fails at
		/// the first request. The property is get-only, so every method of the instance uses this
		/// one connection.
		/// </summary>
		public APSuiteInvoiceService(IConnection pConnection) {
			Connection = pConnection;
		}

		/// <summary>
		/// The service's connection.
		/// </summary>
		public IConnection Connection { get; }


		///<inherit />
		public MCode Process(LanvaLio.Messages.MAPSuiteInvoiceCreateData pData) {
			// Sends the create data as a multipart POST with no path placeholders filled here, and
			// returns the code the server answers with.
			return Connection.SendPostMultipart<LanvaLio.Messages.MCode>("/database/code({database})/apsuiteinvoice/process", new string[]{}, new LanvaLio.Messages.IMessage[]{}, pData);
		}

		
		/// <summary>
		/// Like the other Async twins, it returns the connection's task directly without awaiting,
		/// so exceptions and completion surface to the caller unchanged.
		/// </summary>
		public Task<LanvaLio.Messages.MCode> ProcessAsync(LanvaLio.Messages.MAPSuiteInvoiceCreateData pData) {
			return Connection.SendPostMultipartAsync<LanvaLio.Messages.MCode>("/database/code({database})/apsuiteinvoice/process", new string[]{}, new LanvaLio.Messages.IMessage[]{}, pData);
		}
		


		///<inherit />
		public MInteger Count(LanvaLio.Messages.MAPSuiteInvoiceSearchCriteria pCriteria) {
			// Count and Search hit the same URL with the same criteria and differ only in the
			// "format" query value: "count" here yields an MInteger, while "info" in Search yields
			// the list of matching invoices. The two query-name strings line up index by index
			// with the two query values.
			return Connection.SendGet<LanvaLio.Messages.MInteger>("/database/code({database})/apsuiteinvoice", new string[]{}, new LanvaLio.Messages.IMessage[]{}, new string[]{ "format", "criteria" }, new IMessage[]{new MCode("count"),pCriteria});
		}

		
	      	public Task<LanvaLio.Messages.MInteger> CountAsync(LanvaLio.Messages.MAPSuiteInvoiceSearchCriteria pCriteria) {
			return Connection.SendGetAsync<LanvaLio.Messages.MInteger>("/database/code({database})/apsuiteinvoice", new string[]{}, new LanvaLio.Messages.IMessage[]{}, new string[]{ "format", "criteria" }, new IMessage[]{new MCode("count"),pCriteria});
		}
		
	

		///<inherit />
		public IList<MAPSuiteInvoiceInfo> Search(LanvaLio.Messages.MAPSuiteInvoiceSearchCriteria pCriteria) {
			// Same request as Count but with format "info", so the server returns invoice info
			// records instead of a number.
			return Connection.SendGet<IList<LanvaLio.Messages.MAPSuiteInvoiceInfo>>("/database/code({database})/apsuiteinvoice", new string[]{}, new LanvaLio.Messages.IMessage[]{}, new string[]{ "format", "criteria" }, new IMessage[]{new MCode("info"),pCriteria});
		}

		
	      	public Task<IList<LanvaLio.Messages.MAPSuiteInvoiceInfo>> SearchAsync(LanvaLio.Messages.MAPSuiteInvoiceSearchCriteria pCriteria) {
			return Connection.SendGetAsync<IList<LanvaLio.Messages.MAPSuiteInvoiceInfo>>("/database/code({database})/apsuiteinvoice", new string[]{}, new LanvaLio.Messages.IMessage[]{}, new string[]{ "format", "criteria" }, new IMessage[]{new MCode("info"),pCriteria});
		}
		

		///<inherit />
		public IList<MAPSuiteInvoiceInfo> AdvancedSearch(LanvaLio.Messages.MAPSuiteInvoiceAdvancedSearchCriteria pCriteria) {
			// Uses the separate "search/field" endpoint and the advanced criteria type, with the
			// same "info" format and result type as Search.
			return Connection.SendGet<IList<LanvaLio.Messages.MAPSuiteInvoiceInfo>>("/database/code({database})/apsuiteinvoice/search/field", new string[]{}, new LanvaLio.Messages.IMessage[]{}, new string[]{ "format", "criteria" }, new IMessage[]{new MCode("info"),pCriteria});
		}

		
	      	public Task<IList<LanvaLio.Messages.MAPSuiteInvoiceInfo>> AdvancedSearchAsync(LanvaLio.Messages.MAPSuiteInvoiceAdvancedSearchCriteria pCriteria) {
			return Connection.SendGetAsync<IList<LanvaLio.Messages.MAPSuiteInvoiceInfo>>("/database/code({database})/apsuiteinvoice/search/field", new string[]{}, new LanvaLio.Messages.IMessage[]{}, new string[]{ "format", "criteria" }, new IMessage[]{new MCode("info"),pCriteria});
		}
		

		///<inherit />
		public MInteger CountReadyToExport(LanvaLio.Messages.MAPSuiteInvoiceExportSearchCriteria pCriteria) {
			// Export variant of Count: the "search/export" URL with format "count", taking export
			// search criteria.
			return Connection.SendGet<LanvaLio.Messages.MInteger>("/database/code({database})/apsuiteinvoice/search/export", new string[]{}, new LanvaLio.Messages.IMessage[]{}, new string[]{ "format", "criteria" }, new IMessage[]{new MCode("count"),pCriteria});
		}

		
	      	public Task<LanvaLio.Messages.MInteger> CountReadyToExportAsync(LanvaLio.Messages.MAPSuiteInvoiceExportSearchCriteria pCriteria) {
			return Connection.SendGetAsync<LanvaLio.Messages.MInteger>("/database/code({database})/apsuiteinvoice/search/export", new string[]{}, new LanvaLio.Messages.IMessage[]{}, new string[]{ "format", "criteria" }, new IMessage[]{new MCode("count"),pCriteria});
		}
		

		///<inherit />
		public IList<MAPSuiteInvoiceInfo> SearchReadyToExport(LanvaLio.Messages.MAPSuiteInvoiceExportSearchCriteria pCriteria) {
			// Same URL and criteria as CountReadyToExport; format "info" returns the records
			// rather than their number.
			return Connection.SendGet<IList<LanvaLio.Messages.MAPSuiteInvoiceInfo>>("/database/code({database})/apsuiteinvoice/search/export", new string[]{}, new LanvaLio.Messages.IMessage[]{}, new string[]{ "format", "criteria" }, new IMessage[]{new MCode("info"),pCriteria});
		}

		
	      	public Task<IList<LanvaLio.Messages.MAPSuiteInvoiceInfo>> SearchReadyToExportAsync(LanvaLio.Messages.MAPSuiteInvoiceExportSearchCriteria pCriteria) {
			return Connection.SendGetAsync<IList<LanvaLio.Messages.MAPSuiteInvoiceInfo>>("/database/code({database})/apsuiteinvoice/search/export", new string[]{}, new LanvaLio.Messages.IMessage[]{}, new string[]{ "format", "criteria" }, new IMessage[]{new MCode("info"),pCriteria});
		}
		

		///<inherit />
		public BinaryData ExportInvoices(LanvaLio.Messages.MAPSuiteExportData pData) {
			// POSTs the export data and returns the server's response as BinaryData. The file
			// helpers below dispose it after copying, and a direct caller receives that same
			// disposable object.
			return Connection.SendPost<TorroVan.Types.BinaryData>("/database/code({database})/apsuiteinvoice/export", new string[]{}, new LanvaLio.Messages.IMessage[]{}, pData);
		}


		/// <inherit />
		public void ExportInvoicesToFile(LanvaLio.Messages.MAPSuiteExportData pData, string pDestinationFile) {
			// The destination name is checked before any request, so a blank or whitespace-only
			// name throws without contacting the server.
			if (string.IsNullOrWhiteSpace(pDestinationFile)) { throw new ArgumentException("Destination file name is null or empty", nameof(pDestinationFile)); }
			
			// The using block releases the downloaded data once it has been written, including
			// when the directory creation or the copy throws.
			using (BinaryData bd = ExportInvoices(pData)) {
				
				// For a bare name such as "export.dat" this yields an empty string, so no
				// directory is created and the file is written relative to the current directory.
				string dir = Path.GetDirectoryName(pDestinationFile);
				// A missing parent folder is created first, so a path like "out/2/export.dat"
				// works even when "out/2" does not yet exist.
				if (!string.IsNullOrWhiteSpace(dir) && !Directory.Exists(dir)) { Directory.CreateDirectory(dir); }
				bd.CopyToUnmanagedFile(pDestinationFile);
			}
		}


		
	      	/// <summary>
	      	/// Async twin of ExportInvoices. The task's BinaryData belongs to whoever awaits it.
	      	/// </summary>
	      	public Task<TorroVan.Types.BinaryData> ExportInvoicesAsync(LanvaLio.Messages.MAPSuiteExportData pData) {
			return Connection.SendPostAsync<TorroVan.Types.BinaryData>("/database/code({database})/apsuiteinvoice/export", new string[]{}, new LanvaLio.Messages.IMessage[]{}, pData);
		}


		/// <inherit />
		public async Task ExportInvoicesToFileAsync(LanvaLio.Messages.MAPSuiteExportData pData, string pDestinationFile) {
			if (string.IsNullOrWhiteSpace(pDestinationFile)) { throw new ArgumentException("Destination file name is null or empty", nameof(pDestinationFile)); }
			
			// The await sits inside the using, so the data is disposed only after it has been
			// fully copied to the file.
			using (BinaryData bd = await ExportInvoicesAsync(pData)) {
				
				string dir = Path.GetDirectoryName(pDestinationFile);
				if (!string.IsNullOrWhiteSpace(dir) && !Directory.Exists(dir)) { Directory.CreateDirectory(dir); }
				bd.CopyToUnmanagedFile(pDestinationFile);
			}
		}


		

		///<inherit />
		public MAPSuiteInvoiceInfo Load(LanvaLio.Messages.MCode pInvoice) {
			// "{invoice}" is filled from pInvoice. The names array and values array must stay the
			// same length and order, and the query lists are empty.
			return Connection.SendGet<LanvaLio.Messages.MAPSuiteInvoiceInfo>("/database/code({database})/apsuiteinvoice/code({invoice})", new string[]{"invoice"}, new LanvaLio.Messages.IMessage[]{pInvoice}, new string[]{ }, new IMessage[]{} );
		}

		
	      	public Task<LanvaLio.Messages.MAPSuiteInvoiceInfo> LoadAsync(LanvaLio.Messages.MCode pInvoice) {
			return Connection.SendGetAsync<LanvaLio.Messages.MAPSuiteInvoiceInfo>("/database/code({database})/apsuiteinvoice/code({invoice})", new string[]{"invoice"}, new LanvaLio.Messages.IMessage[]{pInvoice}, new string[]{ }, new IMessage[]{} );
		}
		

		///<inherit />
		public MAPSuiteInvoiceInfo ReserveNextInvoice(LanvaLio.Messages.MCode pCurrent, LanvaLio.Messages.MAPSuiteInvoiceSearchCriteria pCriteria) {
			// Sends the current invoice code in the path and the search criteria as the POST body,
			// so the server can pick the next invoice relative to that code within those criteria.
			return Connection.SendPost<LanvaLio.Messages.MAPSuiteInvoiceInfo>("/database/code({database})/apsuiteinvoice/reserve/next/code({current})", new string[]{"current"}, new LanvaLio.Messages.IMessage[]{pCurrent}, pCriteria);
		}

		
	      	public Task<LanvaLio.Messages.MAPSuiteInvoiceInfo> ReserveNextInvoiceAsync(LanvaLio.Messages.MCode pCurrent, LanvaLio.Messages.MAPSuiteInvoiceSearchCriteria pCriteria) {
			return Connection.SendPostAsync<LanvaLio.Messages.MAPSuiteInvoiceInfo>("/database/code({database})/apsuiteinvoice/reserve/next/code({current})", new string[]{"current"}, new LanvaLio.Messages.IMessage[]{pCurrent}, pCriteria);
		}
		

		///<inherit />
		public MAPSuiteInvoiceInfo ReservePreviousInvoice(LanvaLio.Messages.MCode pCurrent, LanvaLio.Messages.MAPSuiteInvoiceSearchCriteria pCriteria) {
			// Mirror of ReserveNextInvoice using the "reserve/previous" path, with the same
			// argument placement.
			return Connection.SendPost<LanvaLio.Messages.MAPSuiteInvoiceInfo>("/database/code({database})/apsuiteinvoice/reserve/previous/code({current})", new string[]{"current"}, new LanvaLio.Messages.IMessage[]{pCurrent}, pCriteria);
		}

		
	      	public Task<LanvaLio.Messages.MAPSuiteInvoiceInfo> ReservePreviousInvoiceAsync(LanvaLio.Messages.MCode pCurrent, LanvaLio.Messages.MAPSuiteInvoiceSearchCriteria pCriteria) {
			return Connection.SendPostAsync<LanvaLio.Messages.MAPSuiteInvoiceInfo>("/database/code({database})/apsuiteinvoice/reserve/previous/code({current})", new string[]{"current"}, new LanvaLio.Messages.IMessage[]{pCurrent}, pCriteria);
		}
		

		///<inherit />
		public IList<MAPSuiteSearchFieldInfo> GetSearchFields() {
			// Only a "format" query of "info" is sent here, with no criteria and no path values.
			return Connection.SendGet<IList<LanvaLio.Messages.MAPSuiteSearchFieldInfo>>("/database/code({database})/apsuiteinvoice/search/fields", new string[]{}, new LanvaLio.Messages.IMessage[]{}, new string[]{ "format" }, new IMessage[]{new MCode("info")});
		}

		
	      	public Task<IList<LanvaLio.Messages.MAPSuiteSearchFieldInfo>> GetSearchFieldsAsync() {
			return Connection.SendGetAsync<IList<LanvaLio.Messages.MAPSuiteSearchFieldInfo>>("/database/code({database})/apsuiteinvoice/search/fields", new string[]{}, new LanvaLio.Messages.IMessage[]{}, new string[]{ "format" }, new IMessage[]{new MCode("info")});
		}
		

		///<inherit />
		public void DeleteInvoices(LanvaLio.Messages.MCodeList pIds) {
			// The IDs go in the POST body, and the reply is read as object and discarded, so only
			// a failure of the call itself is visible.
			Connection.SendPost<object>("/database/code({database})/apsuiteinvoice/delete/invoices", new string[]{}, new LanvaLio.Messages.IMessage[]{}, pIds);
		}

		
	      	/// <summary>
	      	/// The Task&lt;object&gt; from the connection is returned as a plain Task, matching the
	      	/// void result of the sync version.
	      	/// </summary>
	      	public Task DeleteInvoicesAsync(LanvaLio.Messages.MCodeList pIds) {
			return Connection.SendPostAsync<object>("/database/code({database})/apsuiteinvoice/delete/invoices", new string[]{}, new LanvaLio.Messages.IMessage[]{}, pIds);
		}
		

		///<inherit />
		public MDCObjectInfo LoadDocument(LanvaLio.Messages.MCode pApsuiteinvoice) {
			// Placeholder "{apsuiteinvoice}" is filled from the argument, and the reply is read as
			// an MDCObjectInfo.
			return Connection.SendGet<LanvaLio.Messages.MDCObjectInfo>("/database/code({database})/apsuiteinvoice/code({apsuiteinvoice})/document", new string[]{"apsuiteinvoice"}, new LanvaLio.Messages.IMessage[]{pApsuiteinvoice}, new string[]{ }, new IMessage[]{} );
		}

		
	      	public Task<LanvaLio.Messages.MDCObjectInfo> LoadDocumentAsync(LanvaLio.Messages.MCode pApsuiteinvoice) {
			return Connection.SendGetAsync<LanvaLio.Messages.MDCObjectInfo>("/database/code({database})/apsuiteinvoice/code({apsuiteinvoice})/document", new string[]{"apsuiteinvoice"}, new LanvaLio.Messages.IMessage[]{pApsuiteinvoice}, new string[]{ }, new IMessage[]{} );
		}
		

		///<inherit />
		public void UpdateAnalyzeData(LanvaLio.Messages.MCode pApsuiteinvoice, BinaryData pDataToUpload) {
			// Uploads the given binary data with a file PUT to the invoice's "analyze" path and
			// discards the reply. The caller still owns pDataToUpload.
			Connection.SendPutFile<object>("/database/code({database})/apsuiteinvoice/code({apsuiteinvoice})/analyze", new string[]{"apsuiteinvoice"}, new LanvaLio.Messages.IMessage[]{pApsuiteinvoice}, pDataToUpload);
		}


		/// <inherit />
		public void UpdateAnalyzeDataFromFile(LanvaLio.Messages.MCode pApsuiteinvoice, string pFileToUpload) {
			
			// Both checks run before any data is read or sent: a blank name throws
			// ArgumentException, and a path with no existing file throws FileNotFoundException
			// carrying that path.
			if (string.IsNullOrWhiteSpace(pFileToUpload)) { throw new ArgumentException("File name to upload is null or empty", nameof(pFileToUpload)); }
			if (!File.Exists(pFileToUpload)) { throw new FileNotFoundException("File to upload not found", pFileToUpload); }
			
			// The BinaryData built from the file is disposed as soon as the upload returns or
			// throws.
			using (BinaryData bd = new BinaryData(pFileToUpload, false)) {
			
				UpdateAnalyzeData(pApsuiteinvoice, bd);
			}
		}


		
	      	/// <summary>
	      	/// Async twin of UpdateAnalyzeData, returning the connection's task without awaiting
	      	/// it.
	      	/// </summary>
	      	public Task UpdateAnalyzeDataAsync(LanvaLio.Messages.MCode pApsuiteinvoice, BinaryData pDataToUpload) {
			return Connection.SendPutFileAsync<object>("/database/code({database})/apsuiteinvoice/code({apsuiteinvoice})/analyze", new string[]{"apsuiteinvoice"}, new LanvaLio.Messages.IMessage[]{pApsuiteinvoice}, pDataToUpload);
		}


		/// <inherit />
		public async Task UpdateAnalyzeDataFromFileAsync(LanvaLio.Messages.MCode pApsuiteinvoice, string pFileToUpload) {
			
			if (string.IsNullOrWhiteSpace(pFileToUpload)) { throw new ArgumentException("File name to upload is null or empty", nameof(pFileToUpload)); }
			if (!File.Exists(pFileToUpload)) { throw new FileNotFoundException("File to upload not found", pFileToUpload); }
			
			using (BinaryData bd = new BinaryData(pFileToUpload, false)) {
			
				// Awaiting inside the using keeps the file-backed data alive until the upload
				// finishes. Returning the task without awaiting would dispose it while still in
				// use.
				await UpdateAnalyzeDataAsync(pApsuiteinvoice, bd);
			}
		}


		

		///<inherit />
		public BinaryData DownloadAnalyzeData(LanvaLio.Messages.MCode pApsuiteinvoice) {
			// GETs the analyze data as a file from the "analyze/file" subpath. The returned
			// BinaryData must be disposed by the receiver.
			return Connection.SendGet<TorroVan.Types.BinaryData>("/database/code({database})/apsuiteinvoice/code({apsuiteinvoice})/analyze/file", new string[]{"apsuiteinvoice"}, new LanvaLio.Messages.IMessage[]{pApsuiteinvoice}, new string[]{ }, new IMessage[]{} );
		}


		/// <inherit />
		public void DownloadAnalyzeDataToFile(LanvaLio.Messages.MCode pApsuiteinvoice, string pDestinationFile) {
			if (string.IsNullOrWhiteSpace(pDestinationFile)) { throw new ArgumentException("Destination file name is null or empty", nameof(pDestinationFile)); }
			
			// Same sequence as ExportInvoicesToFile: validate the name, download, create the
			// missing parent folder, copy, then dispose.
			using (BinaryData bd = DownloadAnalyzeData(pApsuiteinvoice)) {
				
				string dir = Path.GetDirectoryName(pDestinationFile);
				if (!string.IsNullOrWhiteSpace(dir) && !Directory.Exists(dir)) { Directory.CreateDirectory(dir); }
				bd.CopyToUnmanagedFile(pDestinationFile);
			}
		}


		
	      	public Task<TorroVan.Types.BinaryData> DownloadAnalyzeDataAsync(LanvaLio.Messages.MCode pApsuiteinvoice) {
			return Connection.SendGetAsync<TorroVan.Types.BinaryData>("/database/code({database})/apsuiteinvoice/code({apsuiteinvoice})/analyze/file", new string[]{"apsuiteinvoice"}, new LanvaLio.Messages.IMessage[]{pApsuiteinvoice}, new string[]{ }, new IMessage[]{} );
		}


		/// <inherit />
		public async Task DownloadAnalyzeDataToFileAsync(LanvaLio.Messages.MCode pApsuiteinvoice, string pDestinationFile) {
			if (string.IsNullOrWhiteSpace(pDestinationFile)) { throw new ArgumentException("Destination file name is null or empty", nameof(pDestinationFile)); }
			
			// Awaited inside the using so the copy to disk completes before the data is released.
			using (BinaryData bd = await DownloadAnalyzeDataAsync(pApsuiteinvoice)) {
				
				string dir = Path.GetDirectoryName(pDestinationFile);
				if (!string.IsNullOrWhiteSpace(dir) && !Directory.Exists(dir)) { Directory.CreateDirectory(dir); }
				bd.CopyToUnmanagedFile(pDestinationFile);
			}
		}


		

		///<inherit />
		public BinaryData DownloadInvoicePageImage(LanvaLio.Messages.MCode pApsuiteinvoice, LanvaLio.Messages.MCode pPage) {
			// Two placeholders are filled in order: "{apsuiteinvoice}" from the first code and
			// "{page}" from the second.
			return Connection.SendGet<TorroVan.Types.BinaryData>("/database/code({database})/apsuiteinvoice/code({apsuiteinvoice})/page/code({page})/imagefile", new string[]{"apsuiteinvoice","page"}, new LanvaLio.Messages.IMessage[]{pApsuiteinvoice,pPage}, new string[]{ }, new IMessage[]{} );
		}


		/// <inherit />
		public void DownloadInvoicePageImageToFile(LanvaLio.Messages.MCode pApsuiteinvoice, LanvaLio.Messages.MCode pPage, string pDestinationFile) {
			if (string.IsNullOrWhiteSpace(pDestinationFile)) { throw new ArgumentException("Destination file name is null or empty", nameof(pDestinationFile)); }
			
			// Follows the same validate, download, ensure-folder, copy and dispose order as the
			// other ToFile helpers.
			using (BinaryData bd = DownloadInvoicePageImage(pApsuiteinvoice, pPage)) {
				
				string dir = Path.GetDirectoryName(pDestinationFile);
				if (!string.IsNullOrWhiteSpace(dir) && !Directory.Exists(dir)) { Directory.CreateDirectory(dir); }
				bd.CopyToUnmanagedFile(pDestinationFile);
			}
		}


		
	      	public Task<TorroVan.Types.BinaryData> DownloadInvoicePageImageAsync(LanvaLio.Messages.MCode pApsuiteinvoice, LanvaLio.Messages.MCode pPage) {
			return Connection.SendGetAsync<TorroVan.Types.BinaryData>("/database/code({database})/apsuiteinvoice/code({apsuiteinvoice})/page/code({page})/imagefile", new string[]{"apsuiteinvoice","page"}, new LanvaLio.Messages.IMessage[]{pApsuiteinvoice,pPage}, new string[]{ }, new IMessage[]{} );
		}


		/// <inherit />
		public async Task DownloadInvoicePageImageToFileAsync(LanvaLio.Messages.MCode pApsuiteinvoice, LanvaLio.Messages.MCode pPage, string pDestinationFile) {
			if (string.IsNullOrWhiteSpace(pDestinationFile)) { throw new ArgumentException("Destination file name is null or empty", nameof(pDestinationFile)); }
			
			// Awaited inside the using so the page image is written before it is disposed.
			using (BinaryData bd = await DownloadInvoicePageImageAsync(pApsuiteinvoice, pPage)) {
				
				string dir = Path.GetDirectoryName(pDestinationFile);
				if (!string.IsNullOrWhiteSpace(dir) && !Directory.Exists(dir)) { Directory.CreateDirectory(dir); }
				bd.CopyToUnmanagedFile(pDestinationFile);
			}
		}


		

		///<inherit />
		public void Delete(LanvaLio.Messages.MCode pApsuiteinvoice) {
			// An HTTP DELETE on the single-invoice URL with no body. Its reply is read as object
			// and dropped.
			Connection.SendDelete<object>("/database/code({database})/apsuiteinvoice/code({apsuiteinvoice})", new string[]{"apsuiteinvoice"}, new LanvaLio.Messages.IMessage[]{pApsuiteinvoice});
		}

		
	      	/// <summary>
	      	/// Returns the delete task directly. An awaiting caller sees any failure from the
	      	/// connection.
	      	/// </summary>
	      	public Task DeleteAsync(LanvaLio.Messages.MCode pApsuiteinvoice) {
			return Connection.SendDeleteAsync<object>("/database/code({database})/apsuiteinvoice/code({apsuiteinvoice})", new string[]{"apsuiteinvoice"}, new LanvaLio.Messages.IMessage[]{pApsuiteinvoice});
		}
		
		}
	}
