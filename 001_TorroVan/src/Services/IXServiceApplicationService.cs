/*
 * Declares operations behind IService on XService application records and on versions and master
 * data tables. The top-level members follow a search, count, create, load, update, Desactivate,
 * Reactivate and delete shape. Every version and master data table member takes an MCode
 * tmpthisinstance first, and the members that address one version or table then add that entry's
 * own MCode.
 */
using System.Collections.Generic;
using TorroVan.Messages;
using TorroVan.Types;

namespace TorroVan.Services
{
    public interface IXServiceApplicationService : IService
    {
        IList<MXServiceApplicationInfo> Search(MXServiceApplicationSearchCriteria criteria_);
        MInteger Count(MXServiceApplicationSearchCriteria criteria_);
        MCode Create(MXServiceApplicationCreateData data_);
        MXServiceApplicationInfo Load(MCode xserviceapplication_);
        void Update(MCode tmpthisinstance, MXServiceApplicationUpdateData data_);
        void Desactivate(MCode tmpthisinstance);
        void Reactivate(MCode tmpthisinstance);
        void Delete(MCode tmpthisinstance);
        /// <summary>
        /// The version members repeat the top-level search, count, create, load and delete shape,
        /// with DownloadVersion returning content as BinaryData; there is no member for updating a
        /// version.
        /// </summary>
        IList<MXSAVersionInfo> SearchVersions(MCode tmpthisinstance, MXSAVersionSearchCriteria criteria_);
        MInteger CountVersions(MCode tmpthisinstance, MXSAVersionSearchCriteria criteria_);
        MCode CreateVersion(MCode tmpthisinstance, MXSAVersionCreateData data_);
        MXSAVersionInfo LoadVersion(MCode tmpthisinstance, MCode xsaversion_);
        BinaryData DownloadVersion(MCode tmpthisinstance, MCode xsaversion_);
        void DeleteVersion(MCode tmpthisinstance, MCode xsaversion_);
        IList<MXSAMasterDataTableInfo> SearchMasterDataTables(MCode tmpthisinstance, MXSAMasterDataTableSearchCriteria criteria_);
        MInteger CountMasterDataTables(MCode tmpthisinstance, MXSAMasterDataTableSearchCriteria criteria_);
        MCode CreateMasterDataTable(MCode tmpthisinstance, MXSAMasterDataTableCreateData data_);
        MXSAMasterDataTableInfo LoadMasterDataTable(MCode tmpthisinstance, MCode xsamasterdatatable_);
        void UpdateMasterDataTable(MCode tmpthisinstance, MCode xsamasterdatatable_, MXSAMasterDataTableUpdateData data_);
        /// <summary>
        /// Each master data table has two separate BinaryData contents, an original and a compiled
        /// one, and each has its own upload and download pair keyed by the table's MCode.
        /// </summary>
        void UploadMasterDataTableOriginal(MCode tmpthisinstance, MCode xsamasterdatatable_, BinaryData uploadedFile_);
        BinaryData DownloadMasterDataTableOriginal(MCode tmpthisinstance, MCode xsamasterdatatable_);
        void UploadMasterDataTableCompiled(MCode tmpthisinstance, MCode xsamasterdatatable_, BinaryData uploadedFile_);
        BinaryData DownloadMasterDataTableCompiled(MCode tmpthisinstance, MCode xsamasterdatatable_);
        void DeleteMasterDataTable(MCode tmpthisinstance, MCode xsamasterdatatable_);
    }
}
