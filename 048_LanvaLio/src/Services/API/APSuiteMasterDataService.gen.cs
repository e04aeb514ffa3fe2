/*
 * Wraps the "apsuitemasterdata" endpoints of a database through the injected connection, with a
 * blocking method and a Task-returning twin for each call. The endpoints cover reading and
 * replacing the master data settings, multipart upload of a master data table, listing the column
 * names for two table kinds, and managing upload configurations. Those configurations follow a
 * create/load/update/delete cycle keyed by the code that CreateUploadConfig returns, plus a search
 * that lists them. Only placeholders named in each call's names array are filled here, and write
 * calls discard the server's reply.
 */
using LanvaLio.Connection;
using LanvaLio.Messages;
using System.Collections.Generic;
using System.Threading.Tasks;
using TorroVan.Types;

namespace LanvaLio.Services.API
{
	///<inherit />
	internal sealed class APSuiteMasterDataService : IAPSuiteMasterDataService
	{

		/// <summary>
		/// Keeps the given connection for every request of the instance. Nothing here checks it for
		/// null.
		/// </summary>
		public APSuiteMasterDataService(IConnection pConnection) {
			Connection = pConnection;
		}

		/// <summary>
		/// The service's connection.
		/// </summary>
		public IConnection Connection { get; }


		///<inherit />
		public MAPSuiteMasterDataSettings LoadMasterDataSettings() {
			// A GET with no path values and no query, returning the current settings object.
			return Connection.SendGet<LanvaLio.Messages.MAPSuiteMasterDataSettings>("/database/code({database})/apsuitemasterdata/settings", new string[]{}, new LanvaLio.Messages.IMessage[]{}, new string[]{ }, new IMessage[]{} );
		}

		
	      	public Task<LanvaLio.Messages.MAPSuiteMasterDataSettings> LoadMasterDataSettingsAsync() {
			return Connection.SendGetAsync<LanvaLio.Messages.MAPSuiteMasterDataSettings>("/database/code({database})/apsuitemasterdata/settings", new string[]{}, new LanvaLio.Messages.IMessage[]{}, new string[]{ }, new IMessage[]{} );
		}
		

		///<inherit />
		public void SaveMasterDataSettings(LanvaLio.Messages.MAPSuiteMasterDataSettings pMasterDataSettings) {
			// Writes the whole settings object back with PUT to the same URL that
			// LoadMasterDataSettings reads. The reply is read as object and discarded.
			Connection.SendPut<object>("/database/code({database})/apsuitemasterdata/settings", new string[]{}, new LanvaLio.Messages.IMessage[]{}, pMasterDataSettings);
		}

		
	      	public Task SaveMasterDataSettingsAsync(LanvaLio.Messages.MAPSuiteMasterDataSettings pMasterDataSettings) {
			return Connection.SendPutAsync<object>("/database/code({database})/apsuitemasterdata/settings", new string[]{}, new LanvaLio.Messages.IMessage[]{}, pMasterDataSettings);
		}
		

		///<inherit />
		public void UploadMasterDataTable(LanvaLio.Messages.MAPSuiteMasterDataTableUploadData pData) {
			// Sent as a multipart POST like the invoice Process call, so the upload data travels
			// as parts rather than a plain body.
			Connection.SendPostMultipart<object>("/database/code({database})/apsuitemasterdata/table", new string[]{}, new LanvaLio.Messages.IMessage[]{}, pData);
		}

		
	      	public Task UploadMasterDataTableAsync(LanvaLio.Messages.MAPSuiteMasterDataTableUploadData pData) {
			return Connection.SendPostMultipartAsync<object>("/database/code({database})/apsuitemasterdata/table", new string[]{}, new LanvaLio.Messages.IMessage[]{}, pData);
		}
		

		///<inherit />
		public IList<MString> GetCreditorTableColumns() {
			// Returns the column names of the creditor table as a list of MString.
			// GetTableDataTableColumns does the same for the "tabledata" table.
			return Connection.SendGet<IList<LanvaLio.Messages.MString>>("/database/code({database})/apsuitemasterdata/table/creditor/columns", new string[]{}, new LanvaLio.Messages.IMessage[]{}, new string[]{ }, new IMessage[]{} );
		}

		
	      	public Task<IList<LanvaLio.Messages.MString>> GetCreditorTableColumnsAsync() {
			return Connection.SendGetAsync<IList<LanvaLio.Messages.MString>>("/database/code({database})/apsuitemasterdata/table/creditor/columns", new string[]{}, new LanvaLio.Messages.IMessage[]{}, new string[]{ }, new IMessage[]{} );
		}
		

		///<inherit />
		public IList<MString> GetTableDataTableColumns() {
			return Connection.SendGet<IList<LanvaLio.Messages.MString>>("/database/code({database})/apsuitemasterdata/table/tabledata/columns", new string[]{}, new LanvaLio.Messages.IMessage[]{}, new string[]{ }, new IMessage[]{} );
		}

		
	      	public Task<IList<LanvaLio.Messages.MString>> GetTableDataTableColumnsAsync() {
			return Connection.SendGetAsync<IList<LanvaLio.Messages.MString>>("/database/code({database})/apsuitemasterdata/table/tabledata/columns", new string[]{}, new LanvaLio.Messages.IMessage[]{}, new string[]{ }, new IMessage[]{} );
		}
		

		///<inherit />
		public MCode CreateUploadConfig(LanvaLio.Messages.MAPSuiteMasterDataTableUploadConfig pData) {
			// POSTs a new configuration to "upload/config". The returned code is what Load, Update
			// and Delete put into their "{config}" placeholder.
			return Connection.SendPost<LanvaLio.Messages.MCode>("/database/code({database})/apsuitemasterdata/table/upload/config", new string[]{}, new LanvaLio.Messages.IMessage[]{}, pData);
		}

		
	      	public Task<LanvaLio.Messages.MCode> CreateUploadConfigAsync(LanvaLio.Messages.MAPSuiteMasterDataTableUploadConfig pData) {
			return Connection.SendPostAsync<LanvaLio.Messages.MCode>("/database/code({database})/apsuitemasterdata/table/upload/config", new string[]{}, new LanvaLio.Messages.IMessage[]{}, pData);
		}
		

		///<inherit />
		public MAPSuiteMasterDataTableUploadConfig LoadUploadConfig(LanvaLio.Messages.MCode pConfig) {
			// Fills "{config}" from the code that CreateUploadConfig returned and reads the stored
			// configuration back.
			return Connection.SendGet<LanvaLio.Messages.MAPSuiteMasterDataTableUploadConfig>("/database/code({database})/apsuitemasterdata/table/upload/config/code({config})", new string[]{"config"}, new LanvaLio.Messages.IMessage[]{pConfig}, new string[]{ }, new IMessage[]{} );
		}

		
	      	public Task<LanvaLio.Messages.MAPSuiteMasterDataTableUploadConfig> LoadUploadConfigAsync(LanvaLio.Messages.MCode pConfig) {
			return Connection.SendGetAsync<LanvaLio.Messages.MAPSuiteMasterDataTableUploadConfig>("/database/code({database})/apsuitemasterdata/table/upload/config/code({config})", new string[]{"config"}, new LanvaLio.Messages.IMessage[]{pConfig}, new string[]{ }, new IMessage[]{} );
		}
		

		///<inherit />
		public void UpdateUploadConfig(LanvaLio.Messages.MCode pConfig, LanvaLio.Messages.MAPSuiteMasterDataTableUploadConfig pData) {
			// Replaces the configuration at "{config}" with the full pData via PUT, so both the
			// code and the data must be supplied.
			Connection.SendPut<object>("/database/code({database})/apsuitemasterdata/table/upload/config/code({config})", new string[]{"config"}, new LanvaLio.Messages.IMessage[]{pConfig}, pData);
		}

		
	      	public Task UpdateUploadConfigAsync(LanvaLio.Messages.MCode pConfig, LanvaLio.Messages.MAPSuiteMasterDataTableUploadConfig pData) {
			return Connection.SendPutAsync<object>("/database/code({database})/apsuitemasterdata/table/upload/config/code({config})", new string[]{"config"}, new LanvaLio.Messages.IMessage[]{pConfig}, pData);
		}
		

		///<inherit />
		public void DeleteUploadConfig(LanvaLio.Messages.MCode pConfig) {
			// Removes the configuration named by the code. Like the other write calls, the reply
			// is discarded.
			Connection.SendDelete<object>("/database/code({database})/apsuitemasterdata/table/upload/config/code({config})", new string[]{"config"}, new LanvaLio.Messages.IMessage[]{pConfig});
		}

		
	      	public Task DeleteUploadConfigAsync(LanvaLio.Messages.MCode pConfig) {
			return Connection.SendDeleteAsync<object>("/database/code({database})/apsuitemasterdata/table/upload/config/code({config})", new string[]{"config"}, new LanvaLio.Messages.IMessage[]{pConfig});
		}
		

		///<inherit />
		public IList<MAPSuiteMasterDataTableUploadConfig> SearchMasterDataUploadConfig(LanvaLio.Messages.MAPSuiteMasterDataTableUploadConfigSearchCriteria pCriteria) {
			// Uses the same base URL as CreateUploadConfig but as a GET, passing format "info" and
			// the criteria as query values, and returns the matching configurations.
			return Connection.SendGet<IList<LanvaLio.Messages.MAPSuiteMasterDataTableUploadConfig>>("/database/code({database})/apsuitemasterdata/table/upload/config", new string[]{}, new LanvaLio.Messages.IMessage[]{}, new string[]{ "format", "criteria" }, new IMessage[]{new MCode("info"),pCriteria});
		}

		
	      	public Task<IList<LanvaLio.Messages.MAPSuiteMasterDataTableUploadConfig>> SearchMasterDataUploadConfigAsync(LanvaLio.Messages.MAPSuiteMasterDataTableUploadConfigSearchCriteria pCriteria) {
			return Connection.SendGetAsync<IList<LanvaLio.Messages.MAPSuiteMasterDataTableUploadConfig>>("/database/code({database})/apsuitemasterdata/table/upload/config", new string[]{}, new LanvaLio.Messages.IMessage[]{}, new string[]{ "format", "criteria" }, new IMessage[]{new MCode("info"),pCriteria});
		}
		}
	}
