/*
 * Wraps the XServiceApplication service and caches the results of three loads: application info by
 * its code, and master data tables and versions by a key built from the application code plus the
 * item code. Every call that creates, updates, uploads, deletes, deactivates or reactivates clears
 * all three caches before reaching the inner service, whatever item it concerns. Counts, searches
 * and downloads are forwarded without caching.
 */
using System.Collections.Generic;
using TorroVan.Services.API;
using TorroVan.Messages;
using TorroVan.Types;
using TorroVan.DataCache;



namespace TorroVan.Services.Cache
{
	/// <summary>
	/// Implementation of service interface 'XServiceApplication'
	/// </summary>
	public class PresentationXServiceApplicationService : IXServiceApplicationService 
	{
		/// <summary>
		/// Receives every call; the three caches below sit in front of its Load,
		/// LoadMasterDataTable and LoadVersion only.
		/// </summary>
		private IXServiceApplicationService xServiceApplicationService;

		/// <summary>
		/// Filled under composite keys built in LoadMasterDataTable, not under the table code
		/// alone. versionCache uses the same key scheme but is a separate cache, so equal key
		/// strings in the two never collide.
		/// </summary>
		private Cache<MCode, MXSAMasterDataTableInfo> masterDataTableCache;
		private Cache<MCode, MXSAVersionInfo> versionCache;
		/// <summary>
		/// Keyed by the application code exactly as passed to Load.
		/// </summary>
		private Cache<MCode, MXServiceApplicationInfo> applicationCache;
		
		public PresentationXServiceApplicationService(IXServiceApplicationService xServiceApplicationService)
		{
			this.xServiceApplicationService = xServiceApplicationService;
			this.masterDataTableCache = new Cache<MCode, MXSAMasterDataTableInfo>();
			this.versionCache = new Cache<MCode, MXSAVersionInfo>();
			this.applicationCache = new Cache<MCode, MXServiceApplicationInfo>();
		}
	
	

		public MInteger Count(MXServiceApplicationSearchCriteria criteria_)
		{			
			return xServiceApplicationService.Count(criteria_);
		}
		
		
		public MInteger CountMasterDataTables(MCode tmpthisinstance, MXSAMasterDataTableSearchCriteria criteria_)
		{			
			return xServiceApplicationService.CountMasterDataTables(tmpthisinstance, criteria_);
		}
		
		
		public MInteger CountVersions(MCode tmpthisinstance, MXSAVersionSearchCriteria criteria_)
		{			
			return xServiceApplicationService.CountVersions(tmpthisinstance, criteria_);
		}
		
		
		public MCode Create(MXServiceApplicationCreateData data_)
		{			
			// Clearing comes before the inner call, so the caches end up empty even if Create then
			// throws.
			ClearCaches();
			return xServiceApplicationService.Create(data_);
		}
		
		
		public MCode CreateMasterDataTable(MCode tmpthisinstance, MXSAMasterDataTableCreateData data_)
		{			
			ClearCaches();
			return xServiceApplicationService.CreateMasterDataTable(tmpthisinstance, data_);
		}
		
		
		public MCode CreateVersion(MCode tmpthisinstance, MXSAVersionCreateData data_)
		{			
			ClearCaches();
			return xServiceApplicationService.CreateVersion(tmpthisinstance, data_);
		}
		
		
		public void Delete(MCode tmpthisinstance)
		{						
			// The whole of every cache is cleared, not only this application's entry; table and
			// version entries for it sit under composite keys, and a full clear removes them along
			// with the application entry.
			ClearCaches();

			xServiceApplicationService.Delete(tmpthisinstance);
		}
		
		
		public void DeleteMasterDataTable(MCode tmpthisinstance, MCode xsamasterdatatable_)
		{						
			ClearCaches();

			xServiceApplicationService.DeleteMasterDataTable(tmpthisinstance, xsamasterdatatable_);
		}
		
		
		public void DeleteVersion(MCode tmpthisinstance, MCode xsaversion_)
		{						
			ClearCaches();

			xServiceApplicationService.DeleteVersion(tmpthisinstance, xsaversion_);
		}
		
		
		public void Desactivate(MCode tmpthisinstance)
		{						
			ClearCaches();

			xServiceApplicationService.Desactivate(tmpthisinstance);
		}
		
		
		public BinaryData DownloadMasterDataTableCompiled(MCode tmpthisinstance, MCode xsamasterdatatable_)
		{			
			// Downloads bypass the caches and reach the inner service on every call.
			return xServiceApplicationService.DownloadMasterDataTableCompiled(tmpthisinstance, xsamasterdatatable_);
		}
		
		
		public BinaryData DownloadMasterDataTableOriginal(MCode tmpthisinstance, MCode xsamasterdatatable_)
		{			
			return xServiceApplicationService.DownloadMasterDataTableOriginal(tmpthisinstance, xsamasterdatatable_);
		}
		
		
		public BinaryData DownloadVersion(MCode tmpthisinstance, MCode xsaversion_)
		{			
			return xServiceApplicationService.DownloadVersion(tmpthisinstance, xsaversion_);
		}
		
		
		public MXServiceApplicationInfo Load(MCode xserviceapplication_)
		{		
			// Null means a miss. A null reply from the inner service is still handed to Put but
			// never returned by this check, so that code is fetched again next time.
			var result = applicationCache.Get(xserviceapplication_);
			if(result != null) { return result; }
			result = xServiceApplicationService.Load(xserviceapplication_);
			applicationCache.Put(xserviceapplication_, result);
			return result;
		}
		
		
		public MXSAMasterDataTableInfo LoadMasterDataTable(MCode tmpthisinstance, MCode xsamasterdatatable_)

		{
			// The key joins the two codes as text, prefixed by the length of the application code,
			// so application "AB" with table "C" and application "A" with table "BC" stay apart.
			var key = new MCode(tmpthisinstance.Code.Length + ":" + tmpthisinstance.Code + xsamasterdatatable_.Code);
			var result = masterDataTableCache.Get(key);
			if(result != null) { return result; }
			result = xServiceApplicationService.LoadMasterDataTable(tmpthisinstance, xsamasterdatatable_);
			masterDataTableCache.Put(key, result);
			return result;
		}
		
		
		public MXSAVersionInfo LoadVersion(MCode tmpthisinstance, MCode xsaversion_)

		{
			// Same scheme as LoadMasterDataTable: application "APP" with version "V2" gives
			// "3:APPV2", while application "APPV" with version "2" gives "4:APPV2".
			var key = new MCode(tmpthisinstance.Code.Length + ":" + tmpthisinstance.Code + xsaversion_.Code);
			var result = versionCache.Get(key);
			if(result != null) { return result; }
			result = xServiceApplicationService.LoadVersion(tmpthisinstance, xsaversion_);
			versionCache.Put(key, result);
			return result;
		}
		
		
		public void Reactivate(MCode tmpthisinstance)
		{						
			ClearCaches();

			xServiceApplicationService.Reactivate(tmpthisinstance);
		}
		
		
		/// <summary>
		/// Search results are never cached, so writes need not invalidate them; only the three Load
		/// methods read from the caches.
		/// </summary>
		public IList<MXServiceApplicationInfo> Search(MXServiceApplicationSearchCriteria criteria_)
		{			
			return xServiceApplicationService.Search(criteria_);
		}
		
		
		public IList<MXSAMasterDataTableInfo> SearchMasterDataTables(MCode tmpthisinstance, MXSAMasterDataTableSearchCriteria criteria_)
		{			
			return xServiceApplicationService.SearchMasterDataTables(tmpthisinstance, criteria_);
		}
		
		
		public IList<MXSAVersionInfo> SearchVersions(MCode tmpthisinstance, MXSAVersionSearchCriteria criteria_)
		{			
			return xServiceApplicationService.SearchVersions(tmpthisinstance, criteria_);
		}
		
		
		public void Update(MCode tmpthisinstance, MXServiceApplicationUpdateData data_)
		{						
			ClearCaches();

			xServiceApplicationService.Update(tmpthisinstance, data_);
		}
		
		
		public void UpdateMasterDataTable(MCode tmpthisinstance, MCode xsamasterdatatable_, MXSAMasterDataTableUpdateData data_)
		{						
			ClearCaches();

			xServiceApplicationService.UpdateMasterDataTable(tmpthisinstance, xsamasterdatatable_, data_);
		}
		
		
		public void UploadMasterDataTableCompiled(MCode tmpthisinstance, MCode xsamasterdatatable_, BinaryData uploadedFile_)
		{						
			ClearCaches();

			xServiceApplicationService.UploadMasterDataTableCompiled(tmpthisinstance, xsamasterdatatable_, uploadedFile_);
		}
		
		
		public void UploadMasterDataTableOriginal(MCode tmpthisinstance, MCode xsamasterdatatable_, BinaryData uploadedFile_)
		{						
			ClearCaches();

			xServiceApplicationService.UploadMasterDataTableOriginal(tmpthisinstance, xsamasterdatatable_, uploadedFile_);
		}

		/// <summary>
		/// Empties all three caches together. Every write method calls this first, so loads made
		/// after a write through this wrapper go back to the inner service.
		/// </summary>
		private void ClearCaches()
		{
			masterDataTableCache.Clear();
			versionCache.Clear();
			applicationCache.Clear();
		}
}
}
