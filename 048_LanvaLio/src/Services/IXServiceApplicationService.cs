using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using TorroVan.Types;
using LanvaLio.Messages;

namespace LanvaLio.Services {
	/// <summary>
	/// Interface of ServiceApplication service
	/// </summary>
	public interface IXServiceApplicationService : IService {

		/// <summary>
		/// Count the XServiceApplications.
		/// </summary>
		/// <param name="pCriteria">Search Criteria</param>
		/// <returns>Count result in Integer format.</returns>
		MInteger Count(MXServiceApplicationSearchCriteria pCriteria);
		/// <summary>
		/// Count the XServiceApplications.
		/// </summary>
		/// <param name="pCriteria">Search Criteria</param>
		/// <returns>Count result in Integer format.</returns>
		Task<MInteger> CountAsync(MXServiceApplicationSearchCriteria pCriteria);

		/// <summary>
		/// Search XServiceApplications.
		/// </summary>
		/// <param name="pCriteria">Search Criteria</param>
		/// <returns>List of all XServiceApplications matching the search criteria </returns>
		IList<MXServiceApplicationInfo> Search(MXServiceApplicationSearchCriteria pCriteria);
		/// <summary>
		/// Search XServiceApplications.
		/// </summary>
		/// <param name="pCriteria">Search Criteria</param>
		/// <returns>List of all XServiceApplications matching the search criteria </returns>
		Task<IList<MXServiceApplicationInfo>> SearchAsync(MXServiceApplicationSearchCriteria pCriteria);


		/// <summary>
		/// Create a XServiceApplication.
		/// </summary>
		/// <param name="pData">Create parameters.</param>
		/// <returns>Code of the created element</returns>
		MCode Create(MXServiceApplicationCreateData pData);
		/// <summary>
		/// Create a XServiceApplication.
		/// </summary>
		/// <param name="pData">Create parameters.</param>
		/// <returns>Code of the created element</returns>
		Task<MCode> CreateAsync(MXServiceApplicationCreateData pData);

		/// <summary>
		/// Get info for a XServiceApplication
		/// </summary>
		/// <param name="pXserviceapplication">Code of the XServiceApplication</param>
		/// <returns>Info about the XServiceApplication</returns>
		MXServiceApplicationInfo Load(MCode pXserviceapplication);
		/// <summary>
		/// Get info for a XServiceApplication
		/// </summary>
		/// <param name="pXserviceapplication">Code of the XServiceApplication</param>
		/// <returns>Info about the XServiceApplication</returns>
		Task<MXServiceApplicationInfo> LoadAsync(MCode pXserviceapplication);

		/// <summary>
		/// Update a XServiceApplication.
		/// </summary>
		/// <param name="pInstance">XServiceApplication code</param>
		/// <param name="pData">Updated parameters.</param>
		void Update(MCode pInstance, MXServiceApplicationUpdateData pData);
		/// <summary>
		/// Update a XServiceApplication.
		/// </summary>
		/// <param name="pInstance">XServiceApplication code</param>
		/// <param name="pData">Updated parameters.</param>
		Task UpdateAsync(MCode pInstance, MXServiceApplicationUpdateData pData);

		/// <summary>
		/// Desactivate a XServiceApplication
		/// </summary>
		/// <param name="pInstance">XServiceApplication Code</param>
		void Desactivate(MCode pInstance);
		/// <summary>
		/// Desactivate a XServiceApplication
		/// </summary>
		/// <param name="pInstance">XServiceApplication Code</param>
		Task DesactivateAsync(MCode pInstance);

		/// <summary>
		/// Reactivate a XServiceApplication.
		/// </summary>
		/// <param name="pInstance">XServiceApplication Code</param>
		void Reactivate(MCode pInstance);
		/// <summary>
		/// Reactivate a XServiceApplication.
		/// </summary>
		/// <param name="pInstance">XServiceApplication Code</param>
		Task ReactivateAsync(MCode pInstance);

		/// <summary>
		/// Delete a XServiceApplication.
		/// </summary>
		/// <param name="pInstance">XServiceApplication Code</param>
		void Delete(MCode pInstance);
		/// <summary>
		/// Delete a XServiceApplication.
		/// </summary>
		/// <param name="pInstance">XServiceApplication Code</param>
		Task DeleteAsync(MCode pInstance);

		/// <summary>
		/// Search XServiceApplication Versions.
		/// </summary>
		/// <param name="pInstance">XServiceApplication Code</param>
		/// <param name="pCriteria">Search Criteria</param>
		/// <returns>List of all XServiceApplication Versions matching the search criteria </returns>
		IList<MXSAVersionInfo> SearchVersions(MCode pInstance, MXSAVersionSearchCriteria pCriteria);
		/// <summary>
		/// Search XServiceApplication Versions.
		/// </summary>
		/// <param name="pInstance">XServiceApplication Code</param>
		/// <param name="pCriteria">Search Criteria</param>
		/// <returns>List of all XServiceApplication Versions matching the search criteria </returns>
		Task<IList<MXSAVersionInfo>> SearchVersionsAsync(MCode pInstance, MXSAVersionSearchCriteria pCriteria);


		/// <summary>
		/// Count the XServiceApplication Versions.
		/// </summary>
		/// <param name="pInstance">XServiceApplication Code</param>
		/// <param name="pCriteria">Search Criteria</param>
		/// <returns>Count result in Integer format.</returns>
		MInteger CountVersions(MCode pInstance, MXSAVersionSearchCriteria pCriteria);
		/// <summary>
		/// Count the XServiceApplication Versions.
		/// </summary>
		/// <param name="pInstance">XServiceApplication Code</param>
		/// <param name="pCriteria">Search Criteria</param>
		/// <returns>Count result in Integer format.</returns>
		Task<MInteger> CountVersionsAsync(MCode pInstance, MXSAVersionSearchCriteria pCriteria);

		/// <summary>
		/// Create a XServiceApplication Version.
		/// </summary>
		/// <param name="pInstance">XServiceApplication Code</param>
		/// <param name="pData">Create parameters.</param>
		/// <returns>Code of the created element</returns>
		MCode CreateVersion(MCode pInstance, MXSAVersionCreateData pData);
		/// <summary>
		/// Create a XServiceApplication Version.
		/// </summary>
		/// <param name="pInstance">XServiceApplication Code</param>
		/// <param name="pData">Create parameters.</param>
		/// <returns>Code of the created element</returns>
		Task<MCode> CreateVersionAsync(MCode pInstance, MXSAVersionCreateData pData);

		/// <summary>
		/// Get info for a XServiceApplication Version
		/// </summary>
		/// <param name="pInstance">XServiceApplication Code</param>
		/// <param name="pXsaversion">Code of the XServiceApplication Version</param>
		/// <returns>Info about the XServiceApplication Version</returns>
		MXSAVersionInfo LoadVersion(MCode pInstance, MCode pXsaversion);
		/// <summary>
		/// Get info for a XServiceApplication Version
		/// </summary>
		/// <param name="pInstance">XServiceApplication Code</param>
		/// <param name="pXsaversion">Code of the XServiceApplication Version</param>
		/// <returns>Info about the XServiceApplication Version</returns>
		Task<MXSAVersionInfo> LoadVersionAsync(MCode pInstance, MCode pXsaversion);

		/// <summary>
		/// Download XServiceApplication Version.
		/// </summary>
		/// <param name="pInstance">XServiceApplication Code</param>
		/// <param name="pXsaversion">XServiceApplication Version Code</param>
		/// <returns>Data of the XServiceApplication Version</returns>
		BinaryData DownloadVersion(MCode pInstance, MCode pXsaversion);
		/// <summary>
		/// Download XServiceApplication Version.
		/// </summary>
		/// <param name="pInstance">XServiceApplication Code</param>
		/// <param name="pXsaversion">XServiceApplication Version Code</param>
		/// <returns>Data of the XServiceApplication Version</returns>
		Task<BinaryData> DownloadVersionAsync(MCode pInstance, MCode pXsaversion);

		/// <summary>
		/// Download XServiceApplication Version as file.
		/// </summary>
		/// <param name="pInstance">XServiceApplication Code</param>
		/// <param name="pXsaversion">XServiceApplication Version Code</param>
		/// <param name="pDestinationFile">Destination file path</param>
		void DownloadVersionToFile(MCode pInstance, MCode pXsaversion, String pDestinationFile);
		/// <summary>
		/// Download XServiceApplication Version as file.
		/// </summary>
		/// <param name="pInstance">XServiceApplication Code</param>
		/// <param name="pXsaversion">XServiceApplication Version Code</param>
		/// <param name="pDestinationFile">Destination file path</param>
		Task DownloadVersionToFileAsync(MCode pInstance, MCode pXsaversion, String pDestinationFile);

		/// <summary>
		/// Delete a XServiceApplication Version.
		/// </summary>
		/// <param name="pInstance">XServiceApplication Code</param>
		/// <param name="pXsaversion">XServiceApplication Version Code</param>
		void DeleteVersion(MCode pInstance, MCode pXsaversion);
		/// <summary>
		/// Delete a XServiceApplication Version.
		/// </summary>
		/// <param name="pInstance">XServiceApplication Code</param>
		/// <param name="pXsaversion">XServiceApplication Version Code</param>
		Task DeleteVersionAsync(MCode pInstance, MCode pXsaversion);

		/// <summary>
		/// Search XServiceApplication MasterDataTables.
		/// </summary>
		/// <param name="pInstance">XServiceApplication Code</param>
		/// <param name="pCriteria">Search Criteria</param>
		/// <returns>List of all XServiceApplication MasterDataTables matching the search criteria </returns>
		IList<MXSAMasterDataTableInfo> SearchMasterDataTables(MCode pInstance, MXSAMasterDataTableSearchCriteria pCriteria);
		/// <summary>
		/// Search XServiceApplication MasterDataTables.
		/// </summary>
		/// <param name="pInstance">XServiceApplication Code</param>
		/// <param name="pCriteria">Search Criteria</param>
		/// <returns>List of all XServiceApplication MasterDataTables matching the search criteria </returns>
		Task<IList<MXSAMasterDataTableInfo>> SearchMasterDataTablesAsync(MCode pInstance, MXSAMasterDataTableSearchCriteria pCriteria);


		/// <summary>
		/// Count the XServiceApplication MasterDataTables.
		/// </summary>
		/// <param name="pInstance">XServiceApplication Code</param>
		/// <param name="pCriteria">Search Criteria</param>
		/// <returns>Count result in Integer format.</returns>
		MInteger CountMasterDataTables(MCode pInstance, MXSAMasterDataTableSearchCriteria pCriteria);
		/// <summary>
		/// Count the XServiceApplication MasterDataTables.
		/// </summary>
		/// <param name="pInstance">XServiceApplication Code</param>
		/// <param name="pCriteria">Search Criteria</param>
		/// <returns>Count result in Integer format.</returns>
		Task<MInteger> CountMasterDataTablesAsync(MCode pInstance, MXSAMasterDataTableSearchCriteria pCriteria);

		/// <summary>
		/// Create a XServiceApplication MasterDataTable.
		/// </summary>
		/// <param name="pInstance">XServiceApplication Code</param>
		/// <param name="pData">Create parameters.</param>
		/// <returns>Code of the created element</returns>
		MCode CreateMasterDataTable(MCode pInstance, MXSAMasterDataTableCreateData pData);
		/// <summary>
		/// Create a XServiceApplication MasterDataTable.
		/// </summary>
		/// <param name="pInstance">XServiceApplication Code</param>
		/// <param name="pData">Create parameters.</param>
		/// <returns>Code of the created element</returns>
		Task<MCode> CreateMasterDataTableAsync(MCode pInstance, MXSAMasterDataTableCreateData pData);

		/// <summary>
		/// Get info for a XServiceApplication MasterDataTable
		/// </summary>
		/// <param name="pInstance">XServiceApplication Code</param>
		/// <param name="pXsamasterdatatable">Code of the XServiceApplication MasterDataTable</param>
		/// <returns>Info about the XServiceApplication MasterDataTable</returns>
		MXSAMasterDataTableInfo LoadMasterDataTable(MCode pInstance, MCode pXsamasterdatatable);
		/// <summary>
		/// Get info for a XServiceApplication MasterDataTable
		/// </summary>
		/// <param name="pInstance">XServiceApplication Code</param>
		/// <param name="pXsamasterdatatable">Code of the XServiceApplication MasterDataTable</param>
		/// <returns>Info about the XServiceApplication MasterDataTable</returns>
		Task<MXSAMasterDataTableInfo> LoadMasterDataTableAsync(MCode pInstance, MCode pXsamasterdatatable);

		/// <summary>
		/// Update a XServiceApplication MasterDataTable.
		/// </summary>
		/// <param name="pInstance">XServiceApplication Code</param>
		/// <param name="pXsamasterdatatable">XServiceApplication MasterDataTable code</param>
		/// <param name="pData">Updated parameters.</param>
		void UpdateMasterDataTable(MCode pInstance, MCode pXsamasterdatatable, MXSAMasterDataTableUpdateData pData);
		/// <summary>
		/// Update a XServiceApplication MasterDataTable.
		/// </summary>
		/// <param name="pInstance">XServiceApplication Code</param>
		/// <param name="pXsamasterdatatable">XServiceApplication MasterDataTable code</param>
		/// <param name="pData">Updated parameters.</param>
		Task UpdateMasterDataTableAsync(MCode pInstance, MCode pXsamasterdatatable, MXSAMasterDataTableUpdateData pData);

		/// <summary>
		/// Advanced Upload XServiceApplication MasterDataTable Data.
		/// </summary>
		/// <param name="pInstance">XServiceApplication Code</param>
		/// <param name="pXsamasterdatatable">XServiceApplication MasterDataTable Code</param>
		/// <param name="pData">Upload data</param>
		void AdvancedUploadMasterDataTable(MCode pInstance, MCode pXsamasterdatatable, MXSAMasterDataTableUploadData pData);
		/// <summary>
		/// Advanced Upload XServiceApplication MasterDataTable Data.
		/// </summary>
		/// <param name="pInstance">XServiceApplication Code</param>
		/// <param name="pXsamasterdatatable">XServiceApplication MasterDataTable Code</param>
		/// <param name="pData">Upload data</param>
		Task AdvancedUploadMasterDataTableAsync(MCode pInstance, MCode pXsamasterdatatable, MXSAMasterDataTableUploadData pData);


		/// <summary>
		/// Upload XServiceApplication MasterDataTable Data.
		/// </summary>
		/// <param name="pInstance">XServiceApplication Code</param>
		/// <param name="pXsamasterdatatable">XServiceApplication MasterDataTable Code</param>
		/// <param name="pDataToUpload">File to upload</param>
		void UploadMasterDataTable(MCode pInstance, MCode pXsamasterdatatable, BinaryData pDataToUpload);
		/// <summary>
		/// Upload XServiceApplication MasterDataTable Data.
		/// </summary>
		/// <param name="pInstance">XServiceApplication Code</param>
		/// <param name="pXsamasterdatatable">XServiceApplication MasterDataTable Code</param>
		/// <param name="pDataToUpload">File to upload</param>
		Task UploadMasterDataTableAsync(MCode pInstance, MCode pXsamasterdatatable, BinaryData pDataToUpload);


		/// <summary>
		/// Upload XServiceApplication MasterDataTable Data from file.
		/// </summary>
		/// <param name="pInstance">XServiceApplication Code</param>
		/// <param name="pXsamasterdatatable">XServiceApplication MasterDataTable Code</param>
		/// <param name="pFileToUpload">File path</param>
		void UploadMasterDataTableFromFile(MCode pInstance, MCode pXsamasterdatatable, String pFileToUpload);
		/// <summary>
		/// Upload XServiceApplication MasterDataTable Data from file.
		/// </summary>
		/// <param name="pInstance">XServiceApplication Code</param>
		/// <param name="pXsamasterdatatable">XServiceApplication MasterDataTable Code</param>
		/// <param name="pFileToUpload">File path</param>
		Task UploadMasterDataTableFromFileAsync(MCode pInstance, MCode pXsamasterdatatable, String pFileToUpload);

		/// <summary>
		/// Download XServiceApplication MasterDataTable data.
		/// </summary>
		/// <param name="pInstance">XServiceApplication Code</param>
		/// <param name="pXsamasterdatatable">Code of the XServiceApplication MasterDataTable</param>
		/// <returns>Data of the XServiceApplication MasterDataTable</returns>
		BinaryData DownloadMasterDataTable(MCode pInstance, MCode pXsamasterdatatable);
		/// <summary>
		/// Download XServiceApplication MasterDataTable data.
		/// </summary>
		/// <param name="pInstance">XServiceApplication Code</param>
		/// <param name="pXsamasterdatatable">Code of the XServiceApplication MasterDataTable</param>
		/// <returns>Data of the XServiceApplication MasterDataTable</returns>
		Task<BinaryData> DownloadMasterDataTableAsync(MCode pInstance, MCode pXsamasterdatatable);

		/// <summary>
		/// Download XServiceApplication MasterDataTable data to file.
		/// </summary>
		/// <param name="pInstance">XServiceApplication Code</param>
		/// <param name="pXsamasterdatatable">Code of the XServiceApplication MasterDataTable</param>
		/// <param name="pDestinationFile">Destination file path</param>
		void DownloadMasterDataTableToFile(MCode pInstance, MCode pXsamasterdatatable, String pDestinationFile);
		/// <summary>
		/// Download XServiceApplication MasterDataTable data to file.
		/// </summary>
		/// <param name="pInstance">XServiceApplication Code</param>
		/// <param name="pXsamasterdatatable">Code of the XServiceApplication MasterDataTable</param>
		/// <param name="pDestinationFile">Destination file path</param>
		Task DownloadMasterDataTableToFileAsync(MCode pInstance, MCode pXsamasterdatatable, String pDestinationFile);

		/// <summary>
		/// Delete a XServiceApplication MasterDataTable.
		/// </summary>
		/// <param name="pInstance">XServiceApplication Code</param>
		/// <param name="pXsamasterdatatable">XServiceApplication MasterDataTable Code</param>
		void DeleteMasterDataTable(MCode pInstance, MCode pXsamasterdatatable);
		/// <summary>
		/// Delete a XServiceApplication MasterDataTable.
		/// </summary>
		/// <param name="pInstance">XServiceApplication Code</param>
		/// <param name="pXsamasterdatatable">XServiceApplication MasterDataTable Code</param>
		Task DeleteMasterDataTableAsync(MCode pInstance, MCode pXsamasterdatatable);

		// MasterDataTable config

		/// <summary>
		/// Create a MasterDataTable upload configuration
		/// </summary>
		/// <param name="pInstance">XServiceApplication Code</param>
		/// <param name="pData">Upload configuration information</param>
		/// <returns>Created configuration code</returns>
		MCode CreateMasterDataTableUploadConfig(MCode pInstance, MXSAMasterDataTableUploadConfig pData);
		/// <summary>
		/// Create a MasterDataTable upload configuration
		/// </summary>
		/// <param name="pInstance">XServiceApplication Code</param>
		/// <param name="pData">Upload configuration information</param>
		/// <returns>Created configuration code</returns>
		Task<MCode> CreateMasterDataTableUploadConfigAsync(MCode pInstance, MXSAMasterDataTableUploadConfig pData);

		/// <summary>
		/// Load MasterDataTable upload configuration
		/// </summary>
		/// <param name="pInstance">XServiceApplication Code</param>
		/// <param name="pConfig">Config Code</param>
		/// <returns>XServiceApplication MasterDataTable upload configuration</returns>
		MXSAMasterDataTableUploadConfig LoadMasterDataTableUploadConfig(MCode pInstance, MCode pConfig);
		/// <summary>
		/// Load MasterDataTable upload configuration
		/// </summary>
		/// <param name="pInstance">XServiceApplication Code</param>
		/// <param name="pConfig">Config Code</param>
		/// <returns>XServiceApplication MasterDataTable upload configuration</returns>
		Task<MXSAMasterDataTableUploadConfig> LoadMasterDataTableUploadConfigAsync(MCode pInstance, MCode pConfig);

		/// <summary>
		/// Update MasterDataTable upload configuration
		/// </summary>
		/// <param name="pInstance">XServiceApplication Code</param>
		/// <param name="pConfig">Config Code</param>
		/// <param name="pData">Updated information</param>
		void UpdateMasterDataTableUploadConfig(MCode pInstance, MCode pConfig, MXSAMasterDataTableUploadConfig pData);
		/// <summary>
		/// Update MasterDataTable upload configuration
		/// </summary>
		/// <param name="pInstance">XServiceApplication Code</param>
		/// <param name="pConfig">Config Code</param>
		/// <param name="pData">Updated information</param>
		Task UpdateMasterDataTableUploadConfigAsync(MCode pInstance, MCode pConfig, MXSAMasterDataTableUploadConfig pData);
		
		/// <summary>
		/// Delete MasterDataTable upload configuration
		/// </summary>
		/// <param name="pInstance">XServiceApplication Code</param>
		/// <param name="pConfig">Config Code</param>
		void DeleteMasterDataUploadConfig(MCode pInstance, MCode pConfig);
		/// <summary>
		/// Delete MasterDataTable upload configuration
		/// </summary>
		/// <param name="pInstance">XServiceApplication Code</param>
		/// <param name="pConfig">Config Code</param>
		Task DeleteMasterDataUploadConfigAsync(MCode pInstance, MCode pConfig);

		/// <summary>
		/// Search MasterDataTable Upload configs.
		/// </summary>
		/// <param name="pInstance">XServiceApplication Code</param>
		/// <param name="pCriteria">Search Criteria</param>
		/// <returns>List of all MasterDataTable upload configs matching the search criteria </returns>
		IList<MXSAMasterDataTableUploadConfig> SearchMasterDataUploadConfig(MCode pInstance, MXSAMasterDataTableUploadConfigSearchCriteria pCriteria);
		/// <summary>
		/// Search MasterDataTable Upload configs.
		/// </summary>
		/// <param name="pInstance">XServiceApplication Code</param>
		/// <param name="pCriteria">Search Criteria</param>
		/// <returns>List of all MasterDataTable upload configs matching the search criteria </returns>
		Task<IList<MXSAMasterDataTableUploadConfig>> SearchMasterDataUploadConfigAsync(MCode pInstance, MXSAMasterDataTableUploadConfigSearchCriteria pCriteria);


		// Master Data compilation

		/// <summary>
		/// Trigger master data compilation on a service application instance
		/// </summary>
		/// <param name="pInstance">XServiceApplication Code</param>
		/// <returns><i>true</i> if compilation terminated sucessfully, <i>false</i> otherwise</returns>
		MBool TriggerMasterDataCompilation(MCode pInstance);
		/// <summary>
		/// Trigger master data compilation on a service application instance
		/// </summary>
		/// <param name="pInstance">XServiceApplication Code</param>
		/// <returns><i>true</i> if compilation terminated sucessfully, <i>false</i> otherwise</returns>
		Task<MBool> TriggerMasterDataCompilationAsync(MCode pInstance);


		// Compiled files

		/// <summary>
		/// List application's compiled files in XService file system
		/// </summary>
		/// <param name="pInstance">XServiceApplication Code</param>
		/// <param name="pPath">XService file system path</param>
		IList<MXSACompiledFileInfo> ListCompiledFiles(MCode pInstance, MString pPath);
		/// <summary>
		/// List application's compiled files in XService file system
		/// </summary>
		/// <param name="pInstance">XServiceApplication Code</param>
		/// <param name="pPath">XService file system path</param>
		Task<IList<MXSACompiledFileInfo>> ListCompiledFilesAsync(MCode pInstance, MString pPath);

		/// <summary>
		/// Retrieve application's compiled file information
		/// </summary>
		/// <param name="pInstance">XServiceApplication Code</param>
		/// <param name="pPath">XService file system path</param>
		MXSACompiledFileInfo LoadCompiledFile(MCode pInstance, MString pPath);
		/// <summary>
		/// Retrieve application's compiled file information
		/// </summary>
		/// <param name="pInstance">XServiceApplication Code</param>
		/// <param name="pPath">XService file system path</param>
		Task<MXSACompiledFileInfo> LoadCompiledFileAsync(MCode pInstance, MString pPath);

		/// <summary>
		/// Upload a file directly to XService's compiled files as transferred
		/// </summary>
		/// <param name="pInstance">XServiceApplication Code</param>
		/// <param name="pPath">Destination file XService path</param>
		/// <param name="pDataToUpload">File to upload</param>
		void UploadCompiledFile(MCode pInstance, MString pPath, BinaryData pDataToUpload);
		/// <summary>
		/// Upload a file directly to XService's compiled files as transferred
		/// </summary>
		/// <param name="pInstance">XServiceApplication Code</param>
		/// <param name="pPath">Destination file XService path</param>
		/// <param name="pDataToUpload">File to upload</param>
		Task UploadCompiledFileAsync(MCode pInstance, MString pPath, BinaryData pDataToUpload);

		/// <summary>
		/// Upload a file directly to XService's compiled files as transferred from a file
		/// </summary>
		/// <param name="pInstance">XServiceApplication Code</param>
		/// <param name="pPath">Destination file XService path</param>
		/// <param name="pFileToUpload">File to upload</param>
		void UploadCompiledFileFromFile(MCode pInstance, MString pPath, String pFileToUpload);
		/// <summary>
		/// Upload a file directly to XService's compiled files as transferred from a file
		/// </summary>
		/// <param name="pInstance">XServiceApplication Code</param>
		/// <param name="pPath">Destination file XService path</param>
		/// <param name="pFileToUpload">File to upload</param>
		Task UploadCompiledFileFromFileAsync(MCode pInstance, MString pPath, String pFileToUpload);

		/// <summary>
		/// Download compiled file blob data
		/// </summary>
		/// <param name="pInstance">XServiceApplication Code</param>
		/// <param name="pPath">XService file system path</param>
		/// <returns>Raw data of XSA compiled file</returns>
		BinaryData DownloadCompiledFile(MCode pInstance, MString pPath);
		/// <summary>
		/// Download compiled file blob data
		/// </summary>
		/// <param name="pInstance">XServiceApplication Code</param>
		/// <param name="pPath">XService file system path</param>
		/// <returns>Raw data of XSA compiled file</returns>
		Task<BinaryData> DownloadCompiledFileAsync(MCode pInstance, MString pPath);

		/// <summary>
		/// Download compiled file blob data to file
		/// </summary>
		/// <param name="pInstance">XServiceApplication Code</param>
		/// <param name="pPath">XService file system path</param>
		/// <param name="pDestinationFile">Destination file path</param>
		void DownloadCompiledFileToFile(MCode pInstance, MString pPath, String pDestinationFile);
		/// <summary>
		/// Download compiled file blob data to file
		/// </summary>
		/// <param name="pInstance">XServiceApplication Code</param>
		/// <param name="pPath">XService file system path</param>
		/// <param name="pDestinationFile">Destination file path</param>
		Task DownloadCompiledFileToFileAsync(MCode pInstance, MString pPath, String pDestinationFile);

		/// <summary>
		/// Delete a compiled file from XService
		/// </summary>
		/// <param name="pInstance">XServiceApplication Code</param>
		/// <param name="pPath">XService file system path</param>
		void DeleteCompiledFile(MCode pInstance, MString pPath);
		/// <summary>
		/// Delete a compiled file from XService
		/// </summary>
		/// <param name="pInstance">XServiceApplication Code</param>
		/// <param name="pPath">XService file system path</param>
		Task DeleteCompiledFileAsync(MCode pInstance, MString pPath);

		// XService Application Configuration

		/// <summary>
		/// Search SA Configuration.
		/// </summary>
		/// <param name="pInstance">XServiceApplication Code</param>
		/// <param name="pCriteria">Search Criteria</param>
		/// <returns>List of all SA Configurations matching the search criteria </returns>
		IList<MXSAConfigurationInfo> SearchApplicationConfiguration(MCode pInstance, MXSAConfigurationSearchCriteria pCriteria);
		/// <summary>
		/// Search SA Configuration.
		/// </summary>
		/// <param name="pInstance">XServiceApplication Code</param>
		/// <param name="pCriteria">Search Criteria</param>
		/// <returns>List of all SA Configurations matching the search criteria </returns>
		Task<IList<MXSAConfigurationInfo>> SearchApplicationConfigurationAsync(MCode pInstance, MXSAConfigurationSearchCriteria pCriteria);


		/// <summary>
		/// Count the XServiceApplication Configurations.
		/// </summary>
		/// <param name="pInstance">XServiceApplication Code</param>
		/// <param name="pCriteria">Search Criteria</param>
		/// <returns>Count result in Integer format.</returns>
		MInteger CountApplicationConfiguration(MCode pInstance, MXSAConfigurationSearchCriteria pCriteria);
		/// <summary>
		/// Count the XServiceApplication Configurations.
		/// </summary>
		/// <param name="pInstance">XServiceApplication Code</param>
		/// <param name="pCriteria">Search Criteria</param>
		/// <returns>Count result in Integer format.</returns>
		Task<MInteger> CountApplicationConfigurationAsync(MCode pInstance, MXSAConfigurationSearchCriteria pCriteria);

		/// <summary>
		/// Create a Service Application Configuration.
		/// </summary>
		/// <param name="pInstance">XServiceApplication Code</param>
		/// <param name="pData">Create parameters.</param>
		/// <returns>Code of the created element</returns>
		MCode CreateApplicationConfiguration(MCode pInstance, MXSAConfigurationCreateData pData);
		/// <summary>
		/// Create a Service Application Configuration.
		/// </summary>
		/// <param name="pInstance">XServiceApplication Code</param>
		/// <param name="pData">Create parameters.</param>
		/// <returns>Code of the created element</returns>
		Task<MCode> CreateApplicationConfigurationAsync(MCode pInstance, MXSAConfigurationCreateData pData);

		/// <summary>
		/// Get info for a Application Configuration
		/// </summary>
		/// <param name="pInstance">XServiceApplication Code</param>
		/// <param name="pConfiguration">Code of the Service Application Configuration</param>
		/// <returns>Info about the Application Configuration</returns>
		MXSAConfigurationInfo LoadApplicationConfiguration(MCode pInstance, MCode pConfiguration);
		/// <summary>
		/// Get info for a Application Configuration
		/// </summary>
		/// <param name="pInstance">XServiceApplication Code</param>
		/// <param name="pConfiguration">Code of the Service Application Configuration</param>
		/// <returns>Info about the Application Configuration</returns>
		Task<MXSAConfigurationInfo> LoadApplicationConfigurationAsync(MCode pInstance, MCode pConfiguration);

		/// <summary>
		/// Update a Service Application Configuration.
		/// </summary>
		/// <param name="pInstance">XServiceApplication Code</param>
		/// <param name="pConfiguration">Service Application Configuration code</param>
		/// <param name="pData">Updated parameters.</param>
		void UpdateApplicationConfiguration(MCode pInstance, MCode pConfiguration, MXSAConfigurationUpdateData pData);
		/// <summary>
		/// Update a Service Application Configuration.
		/// </summary>
		/// <param name="pInstance">XServiceApplication Code</param>
		/// <param name="pConfiguration">Service Application Configuration code</param>
		/// <param name="pData">Updated parameters.</param>
		Task UpdateApplicationConfigurationAsync(MCode pInstance, MCode pConfiguration, MXSAConfigurationUpdateData pData);

		/// <summary>
		/// Delete a Service Application Configuration.
		/// </summary>
		/// <param name="pInstance">XServiceApplication Code</param>
		/// <param name="pConfiguration">Service Application Configuration Code</param>
		void DeleteApplicationConfiguration(MCode pInstance, MCode pConfiguration);
		/// <summary>
		/// Delete a Service Application Configuration.
		/// </summary>
		/// <param name="pInstance">XServiceApplication Code</param>
		/// <param name="pConfiguration">Service Application Configuration Code</param>
		Task DeleteApplicationConfigurationAsync(MCode pInstance, MCode pConfiguration);

		/// <summary>
		/// Upload Service Application Configuration Data.
		/// </summary>
		/// <param name="pInstance">XServiceApplication Code</param>
		/// <param name="pConfiguration">Service Application Configuration Code</param>
		/// <param name="pDataToUpload">File to upload</param>
		void UploadApplicationConfiguration(MCode pInstance, MCode pConfiguration, BinaryData pDataToUpload);
		/// <summary>
		/// Upload Service Application Configuration Data.
		/// </summary>
		/// <param name="pInstance">XServiceApplication Code</param>
		/// <param name="pConfiguration">Service Application Configuration Code</param>
		/// <param name="pDataToUpload">File to upload</param>
		Task UploadApplicationConfigurationAsync(MCode pInstance, MCode pConfiguration, BinaryData pDataToUpload);


		/// <summary>
		/// Upload Service Application Configuration Data from file.
		/// </summary>
		/// <param name="pInstance">XServiceApplication Code</param>
		/// <param name="pConfiguration">Service Application Configuration Code</param>
		/// <param name="pFileToUpload">File path</param>
		void UploadApplicationConfigurationFromFile(MCode pInstance, MCode pConfiguration, String pFileToUpload);
		/// <summary>
		/// Upload Service Application Configuration Data from file.
		/// </summary>
		/// <param name="pInstance">XServiceApplication Code</param>
		/// <param name="pConfiguration">Service Application Configuration Code</param>
		/// <param name="pFileToUpload">File path</param>
		Task UploadApplicationConfigurationFromFileAsync(MCode pInstance, MCode pConfiguration, String pFileToUpload);

		/// <summary>
		/// Download Service Application Configuration data.
		/// </summary>
		/// <param name="pInstance">XServiceApplication Code</param>
		/// <param name="pConfiguration">Code of the Service Application Configuration</param>
		/// <returns>Data of the Service Application Configuration</returns>
		BinaryData DownloadApplicationConfiguration(MCode pInstance, MCode pConfiguration);
		/// <summary>
		/// Download Service Application Configuration data.
		/// </summary>
		/// <param name="pInstance">XServiceApplication Code</param>
		/// <param name="pConfiguration">Code of the Service Application Configuration</param>
		/// <returns>Data of the Service Application Configuration</returns>
		Task<BinaryData> DownloadApplicationConfigurationAsync(MCode pInstance, MCode pConfiguration);

		/// <summary>
		/// Download XServiceApplication Configuration data to file.
		/// </summary>
		/// <param name="pInstance">XServiceApplication Code</param>
		/// <param name="pConfiguration">Code of the XServiceApplication Configuration</param>
		/// <param name="pDestinationFile">Destination file path</param>
		void DownloadApplicationConfigurationToFile(MCode pInstance, MCode pConfiguration, String pDestinationFile);
		/// <summary>
		/// Download XServiceApplication Configuration data to file.
		/// </summary>
		/// <param name="pInstance">XServiceApplication Code</param>
		/// <param name="pConfiguration">Code of the XServiceApplication Configuration</param>
		/// <param name="pDestinationFile">Destination file path</param>
		Task DownloadApplicationConfigurationToFileAsync(MCode pInstance, MCode pConfiguration, String pDestinationFile);
	}
}
