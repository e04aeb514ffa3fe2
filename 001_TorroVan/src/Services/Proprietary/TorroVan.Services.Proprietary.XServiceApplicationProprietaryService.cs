/*
 * Implements the XServiceApplication service over a low-level Connection by handing each call to
 * the static XServiceApplication methods, with the stored connection added as the last argument.
 * Applications are addressed by their own code. Versions and master data tables are addressed by
 * the parent application code together with their own code. Master data tables have an original
 * and a compiled binary payload, each uploaded and downloaded through its own pair of methods.
 * Nothing is cached, so every call reaches the data layer.
 */
using System.Collections.Generic;
using System.Linq;
using TorroVan.LowLevel;
using TorroVan.Messages;
using TorroVan.Services.API;
using TorroVan.Types;

namespace TorroVan.Services.Proprietary
{
	/// <summary>
	/// It is internal, so only code in the same assembly can construct it with a Connection.
	/// </summary>
	internal class XServiceApplicationProprietaryService : IXServiceApplicationService
	{
		/// <summary>
		/// Every call shares this connection for the life of the object. It is never replaced or
		/// closed here, so whoever created the connection stays responsible for it.
		/// </summary>
		private Connection dcc;

		public XServiceApplicationProprietaryService(Connection dcc)
		{
			this.dcc = dcc;
		}

		public IList<MXServiceApplicationInfo> Search(MXServiceApplicationSearchCriteria criteria_)
		{
			return XServiceApplication.Search(criteria_, dcc);
		}

		public MInteger Count(MXServiceApplicationSearchCriteria criteria_)
		{
			return XServiceApplication.Count(criteria_, dcc);
		}

		public MCode Create(MXServiceApplicationCreateData data_)
		{
			return XServiceApplication.Create(data_, dcc);
		}

		public MXServiceApplicationInfo Load(MCode xserviceapplication_)
		{
			return XServiceApplication.Load(xserviceapplication_, dcc);
		}

		public void Update(MCode tmpthisinstance, MXServiceApplicationUpdateData data_)
		{
			XServiceApplication.Update(tmpthisinstance, data_, dcc);
		}

		public void Desactivate(MCode tmpthisinstance)
		{
			XServiceApplication.Desactivate(tmpthisinstance, dcc);
		}

		public void Reactivate(MCode tmpthisinstance)
		{
			XServiceApplication.Reactivate(tmpthisinstance, dcc);
		}

		public void Delete(MCode tmpthisinstance)
		{
			XServiceApplication.Delete(tmpthisinstance, dcc);
		}

		/// <summary>
		/// Version calls name the parent application code before any version code or criteria, and
		/// pass both on unchanged.
		/// </summary>
		public IList<MXSAVersionInfo> SearchVersions(MCode tmpthisinstance, MXSAVersionSearchCriteria criteria_)
		{
			return XServiceApplication.SearchVersions(tmpthisinstance, criteria_, dcc);
		}

		public MInteger CountVersions(MCode tmpthisinstance, MXSAVersionSearchCriteria criteria_)
		{
			return XServiceApplication.CountVersions(tmpthisinstance, criteria_, dcc);
		}

		public MCode CreateVersion(MCode tmpthisinstance, MXSAVersionCreateData data_)
		{
			return XServiceApplication.CreateVersion(tmpthisinstance, data_, dcc);
		}

		public MXSAVersionInfo LoadVersion(MCode tmpthisinstance, MCode xsaversion_)
		{
			return XServiceApplication.LoadVersion(tmpthisinstance, xsaversion_, dcc);
		}

		public BinaryData DownloadVersion(MCode tmpthisinstance, MCode xsaversion_)
		{
			return XServiceApplication.DownloadVersion(tmpthisinstance, xsaversion_, dcc);
		}

		public void DeleteVersion(MCode tmpthisinstance, MCode xsaversion_)
		{
			XServiceApplication.DeleteVersion(tmpthisinstance, xsaversion_, dcc);
		}

		public IList<MXSAMasterDataTableInfo> SearchMasterDataTables(MCode tmpthisinstance, MXSAMasterDataTableSearchCriteria criteria_)
		{
			return XServiceApplication.SearchMasterDataTables(tmpthisinstance, criteria_, dcc);
		}

		public MInteger CountMasterDataTables(MCode tmpthisinstance, MXSAMasterDataTableSearchCriteria criteria_)
		{
			return XServiceApplication.CountMasterDataTables(tmpthisinstance, criteria_, dcc);
		}

		public MCode CreateMasterDataTable(MCode tmpthisinstance, MXSAMasterDataTableCreateData data_)
		{
			return XServiceApplication.CreateMasterDataTable(tmpthisinstance, data_, dcc);
		}

		public MXSAMasterDataTableInfo LoadMasterDataTable(MCode tmpthisinstance, MCode xsamasterdatatable_)
		{
			return XServiceApplication.LoadMasterDataTable(tmpthisinstance, xsamasterdatatable_, dcc);
		}

		public void UpdateMasterDataTable(MCode tmpthisinstance, MCode xsamasterdatatable_, MXSAMasterDataTableUpdateData data_)
		{
			XServiceApplication.UpdateMasterDataTable(tmpthisinstance, xsamasterdatatable_, data_, dcc);
		}

                /// <summary>
                /// Sends only the original payload; the compiled payload goes through
                /// UploadMasterDataTableCompiled, a distinct call that this method does not invoke.
                /// </summary>
                public void UploadMasterDataTableOriginal(MCode tmpthisinstance, MCode xsamasterdatatable_, BinaryData uploadedFile_)
	        {
		            XServiceApplication.UploadMasterDataTableOriginal(tmpthisinstance, xsamasterdatatable_, uploadedFile_, dcc);
	        }


		public BinaryData DownloadMasterDataTableOriginal(MCode tmpthisinstance, MCode xsamasterdatatable_)
		{
			return XServiceApplication.DownloadMasterDataTableOriginal(tmpthisinstance, xsamasterdatatable_, dcc);
		}

                public void UploadMasterDataTableCompiled(MCode tmpthisinstance, MCode xsamasterdatatable_, BinaryData uploadedFile_)
	        {
		            XServiceApplication.UploadMasterDataTableCompiled(tmpthisinstance, xsamasterdatatable_, uploadedFile_, dcc);
	        }

		public BinaryData DownloadMasterDataTableCompiled(MCode tmpthisinstance, MCode xsamasterdatatable_)
		{
			return XServiceApplication.DownloadMasterDataTableCompiled(tmpthisinstance, xsamasterdatatable_, dcc);
		}

		/// <summary>
		/// Deletion is forwarded with both codes, and no version or payload call is made here
		/// beforehand.
		/// </summary>
		public void DeleteMasterDataTable(MCode tmpthisinstance, MCode xsamasterdatatable_)
		{
			XServiceApplication.DeleteMasterDataTable(tmpthisinstance, xsamasterdatatable_, dcc);
		}
	}
}
