using System.Collections.Generic;
using LanvaLio.Messages;
using TorroVan.Types;

namespace LanvaLio.Services
{
    #region Service Interface

    /// <summary>
    /// Interface of type 'APSuiteInvoice'
    /// </summary>
    public interface IAPSuiteInvoiceService : IService
    {
        /// <summary>
        /// Processes the given information to the APSuite instance.
        /// </summary>
        /// <param name="pData">The invoice information.</param>
        MCode Process(MAPSuiteInvoiceCreateData pData);

        /// <summary>
        /// Processes the given information to the APSuite instance.
        /// </summary>
        /// <param name="pData">The invoice information.</param>
        System.Threading.Tasks.Task<MCode> ProcessAsync(MAPSuiteInvoiceCreateData pData);

        /// <summary>
        /// Counts the invoices matching search criteria.
        /// </summary>
        /// <param name="pCriteria">The search criteria.</param>
        /// <returns>Count of found invoices.</returns>
        MInteger Count(MAPSuiteInvoiceSearchCriteria pCriteria);

        /// <summary>
        /// Counts the invoices matching search criteria.
        /// </summary>
        /// <param name="pCriteria">The search criteria.</param>
        /// <returns>Count of found invoices.</returns>
        System.Threading.Tasks.Task<MInteger> CountAsync(MAPSuiteInvoiceSearchCriteria pCriteria);

        /// <summary>
        /// Searches for the invoices matching search criteria.
        /// </summary>
        /// <param name="pCriteria">The search criteria.</param>
        /// <returns>List of found invoices.</returns>
        IList<MAPSuiteInvoiceInfo> Search(MAPSuiteInvoiceSearchCriteria pCriteria);

        /// <summary>
        /// Searches for the invoices matching search criteria.
        /// </summary>
        /// <param name="pCriteria">The search criteria.</param>
        /// <returns>List of found invoices.</returns>
        System.Threading.Tasks.Task<IList<MAPSuiteInvoiceInfo>> SearchAsync(MAPSuiteInvoiceSearchCriteria pCriteria);

        /// <summary>
        /// Advanced search for the invoices matching search criteria.
        /// </summary>
        /// <param name="pCriteria">The search criteria.</param>
        /// <returns>List of found invoices.</returns>
        IList<MAPSuiteInvoiceInfo> AdvancedSearch(MAPSuiteInvoiceAdvancedSearchCriteria pCriteria);

        /// <summary>
        /// Advanced search for the invoices matching search criteria.
        /// </summary>
        /// <param name="pCriteria">The search criteria.</param>
        /// <returns>List of found invoices.</returns>
        System.Threading.Tasks.Task<IList<MAPSuiteInvoiceInfo>> AdvancedSearchAsync(MAPSuiteInvoiceAdvancedSearchCriteria pCriteria);

        /// <summary>
        /// Counts the invoices ready to export.
        /// </summary>
        /// <param name="pCriteria">The search criterias.</param>
        /// <returns>Count of found invoices ready to export.</returns>
        MInteger CountReadyToExport(MAPSuiteInvoiceExportSearchCriteria pCriteria);

        /// <summary>
        /// Counts the invoices ready to export.
        /// </summary>
        /// <param name="pCriteria">The search criterias.</param>
        /// <returns>Count of found invoices ready to export.</returns>
        System.Threading.Tasks.Task<MInteger> CountReadyToExportAsync(MAPSuiteInvoiceExportSearchCriteria pCriteria);

        /// <summary>
        /// Searches for invoices ready to export.
        /// </summary>
        /// <param name="pCriteria">The search criterias.</param>
        /// <returns>List of found invoices ready to export.</returns>
        IList<MAPSuiteInvoiceInfo> SearchReadyToExport(MAPSuiteInvoiceExportSearchCriteria pCriteria);

        /// <summary>
        /// Searches for invoices ready to export.
        /// </summary>
        /// <param name="pCriteria">The search criterias.</param>
        /// <returns>List of found invoices ready to export.</returns>
        System.Threading.Tasks.Task<IList<MAPSuiteInvoiceInfo>> SearchReadyToExportAsync(MAPSuiteInvoiceExportSearchCriteria pCriteria);

        /// <summary>
        /// Exports invoices matching a criteria to a package file.
        /// </summary>
        /// <param name="pData">The search parameter and parameter for the export.</param>
        /// <returns><see cref="BinaryData"/> containing the package file as octet stream.</returns>
        BinaryData ExportInvoices(MAPSuiteExportData pData);

        /// <summary>
        /// Exports invoices matching a criteria to a package file.
        /// </summary>
        /// <param name="pData">The search parameter and parameter for the export.</param>
        /// <returns><see cref="BinaryData"/> containing the package file as octet stream.</returns>
        System.Threading.Tasks.Task<BinaryData> ExportInvoicesAsync(MAPSuiteExportData pData);

        /// <summary>
        /// Exports invoices matching a criteria to a package file on the server's filesystem.
        /// </summary>
        /// <param name="pData">The search parameter and parameter for the export.</param>
        /// <param name="pDestinationFile">The file to save the export package file to.</param>
        void ExportInvoicesToFile(MAPSuiteExportData pData, string pDestinationFile);

        /// <summary>
        /// Exports invoices matching a criteria to a package file on the server's filesystem.
        /// </summary>
        /// <param name="pData">The search parameter and parameter for the export.</param>
        /// <param name="pDestinationFile">The file to save the export package file to.</param>
        System.Threading.Tasks.Task ExportInvoicesToFileAsync(MAPSuiteExportData pData, string pDestinationFile);

        /// <summary>
        /// Load an APSuite invoice by its unique identifier
        /// </summary>
        /// <param name="pInvoice">APSuite invoice identifier</param>
        MAPSuiteInvoiceInfo Load(MCode pInvoice);

        /// <summary>
        /// Load an APSuite invoice by its unique identifier
        /// </summary>
        /// <param name="pInvoice">APSuite invoice identifier</param>
        System.Threading.Tasks.Task<MAPSuiteInvoiceInfo> LoadAsync(MCode pInvoice);
        
        /// <summary>
        /// Reserves the invoice succeeding the current invoice matching its next invoice id.
        /// </summary>
        /// <param name="pCurrent">The processing id of the current invoice.</param>
        /// <param name="pCriteria">The criteria the invoices are filtered with, to determine the next invoice.</param>
        /// <returns>The invoice in execution state, that has been invoice matching its next invoice id, or <c>null</c>, if no such invoice is found matching the criteria.</returns>
        MAPSuiteInvoiceInfo ReserveNextInvoice(MCode pCurrent, MAPSuiteInvoiceSearchCriteria pCriteria);
        
        /// <summary>
        /// Reserves the invoice succeeding the current invoice matching its next invoice id.
        /// </summary>
        /// <param name="pCurrent">The processing id of the current invoice.</param>
        /// <param name="pCriteria">The criteria the invoices are filtered with, to determine the next invoice.</param>
        /// <returns>The invoice in execution state, that has been invoice matching its next invoice id, or <c>null</c>, if no such invoice is found matching the criteria.</returns>
        System.Threading.Tasks.Task<MAPSuiteInvoiceInfo> ReserveNextInvoiceAsync(MCode pCurrent, MAPSuiteInvoiceSearchCriteria pCriteria);
        
        /// <summary>
        /// Reserves the invoice preceding the current invoice matching its previous invoice id.
        /// </summary>
        /// <param name="pCurrent">The processing id of the current invoice.</param>
        /// <param name="pCriteria">The criteria the invoices are filtered with, to determine the previous invoice.</param>
        /// <returns>The invoice in execution state, that has been invoice matching its previous invoice id, or <c>null</c>, if no such invoice is found matching the criteria.</returns>
        MAPSuiteInvoiceInfo ReservePreviousInvoice(MCode pCurrent, MAPSuiteInvoiceSearchCriteria pCriteria);

        /// <summary>
        /// Reserves the invoice preceding the current invoice matching its previous invoice id.
        /// </summary>
        /// <param name="pCurrent">The processing id of the current invoice.</param>
        /// <param name="pCriteria">The criteria the invoices are filtered with, to determine the previous invoice.</param>
        /// <returns>The invoice in execution state, that has been invoice matching its previous invoice id, or <c>null</c>, if no such invoice is found matching the criteria.</returns>
        System.Threading.Tasks.Task<MAPSuiteInvoiceInfo> ReservePreviousInvoiceAsync(MCode pCurrent, MAPSuiteInvoiceSearchCriteria pCriteria);

        /// <summary>
        /// Gets searchfield for invoice search.
        /// </summary>
        /// <returns>List of searchfields.</returns>
        IList<MAPSuiteSearchFieldInfo> GetSearchFields();

        /// <summary>
        /// Gets searchfield for invoice search.
        /// </summary>
        /// <returns>List of searchfields.</returns>
        System.Threading.Tasks.Task<IList<MAPSuiteSearchFieldInfo>> GetSearchFieldsAsync();

        // <summary>
        // Removes invoices
        // </summary>
        // <param name="pIds">List of invoiceIds to delete</param>
        void DeleteInvoices(MCodeList pIds);

        // <summary>
        // Removes invoices
        // </summary>
        // <param name="pIds">List of invoiceIds to delete</param>
        System.Threading.Tasks.Task DeleteInvoicesAsync(MCodeList pIds);

        /// <summary>
        /// Loads an APSuite invoice document. Setting up links to the APSuite instance. On the APSuite instance side URL encoding of the parameter and HTML decoding of the result has to be done.
        /// </summary>
        /// <param name="pInstance">APSuite invoice identifier to load document for.</param>
        LanvaLio.Messages.MDCObjectInfo LoadDocument(LanvaLio.Messages.MCode pInstance);

        /// <summary>
        /// Loads an APSuite invoice document. Setting up links to the APSuite instance. On the APSuite instance side URL encoding of the parameter and HTML decoding of the result has to be done.
        /// </summary>
        /// <param name="pInstance">APSuite invoice identifier to load document for.</param>
        System.Threading.Tasks.Task<LanvaLio.Messages.MDCObjectInfo> LoadDocumentAsync(LanvaLio.Messages.MCode pInstance);

        /// <summary>
        /// Uploads an analyze data to the specified invoice in the APSuite instance. Overwrites existing analyze data for that invoice by the uploaded ones.
        /// </summary>
        /// <param name="pInstance">APSuite invoice identifier to upload data for.</param>
        /// <param name="pDataToUpload">Analyze data to upload.</param>
        void UpdateAnalyzeData(LanvaLio.Messages.MCode pInstance, BinaryData pDataToUpload);

        /// <summary>
        /// Uploads an analyze data to the specified invoice in the APSuite instance. Overwrites existing analyze data for that invoice by the uploaded ones.
        /// </summary>
        /// <param name="pInstance">APSuite invoice identifier to upload data for.</param>
        /// <param name="pDataToUpload">Analyze data to upload.</param>
        System.Threading.Tasks.Task UpdateAnalyzeDataAsync(LanvaLio.Messages.MCode pInstance, BinaryData pDataToUpload);

        /// <summary>
        /// Uploads an analyze data to the specified invoice in the APSuite instance. Overwrites existing analyze data for that invoice by the uploaded ones.
        /// </summary>
        /// <param name="pInstance">APSuite invoice identifier to upload data for.</param>
        /// <param name="pFileToUpload">File with analyze data to upload.</param>
        void UpdateAnalyzeDataFromFile(LanvaLio.Messages.MCode pInstance, string pFileToUpload);

        /// <summary>
        /// Uploads an analyze data to the specified invoice in the APSuite instance. Overwrites existing analyze data for that invoice by the uploaded ones.
        /// </summary>
        /// <param name="pInstance">APSuite invoice identifier to upload data for.</param>
        /// <param name="pFileToUpload">File with analyze data to upload.</param>
        System.Threading.Tasks.Task UpdateAnalyzeDataFromFileAsync(LanvaLio.Messages.MCode pInstance, string pFileToUpload);

	    /// <summary>
        /// Downloads an analyze data to the specified invoice from the APSuite instance.
        /// </summary>
        /// <param name="pInstance">APSuite invoice identifier to download data for.</param>
        BinaryData DownloadAnalyzeData(LanvaLio.Messages.MCode pInstance);

        /// <summary>
        /// Downloads an analyze data to the specified invoice from the APSuite instance.
        /// </summary>
        /// <param name="pInstance">APSuite invoice identifier to download data for.</param>
        System.Threading.Tasks.Task<BinaryData> DownloadAnalyzeDataAsync(LanvaLio.Messages.MCode pInstance);

        /// <summary>
        /// Downloads an analyze data to the specified invoice from the APSuite instance.
        /// </summary>
        /// <param name="pInstance">APSuite invoice identifier to download data for.</param>
        /// <param name="pDestinationFile">File to save analyze data to.</param>
        void DownloadAnalyzeDataToFile(LanvaLio.Messages.MCode pInstance, string pDestinationFile);

        /// <summary>
        /// Downloads an analyze data to the specified invoice from the APSuite instance.
        /// </summary>
        /// <param name="pInstance">APSuite invoice identifier to download data for.</param>
        /// <param name="pDestinationFile">File to save analyze data to.</param>
        System.Threading.Tasks.Task DownloadAnalyzeDataToFileAsync(LanvaLio.Messages.MCode pInstance, string pDestinationFile);

        /// <summary>
        /// Downloads a page documents image from the APSuite instance.
        /// </summary>
        /// <param name="pInstance">APSuite invoice identifier.</param>
        /// <param name="pPage">Page number of the page to download.</param>
        /// <returns>Image as binary data.</returns>
        BinaryData DownloadInvoicePageImage(LanvaLio.Messages.MCode pInstance, LanvaLio.Messages.MCode pPage);

        /// <summary>
        /// Downloads a page documents image from the APSuite instance.
        /// </summary>
        /// <param name="pInstance">APSuite invoice identifier.</param>
        /// <param name="pPage">Page number of the page to download.</param>
        /// <returns>Image as binary data.</returns>
        System.Threading.Tasks.Task<BinaryData> DownloadInvoicePageImageAsync(LanvaLio.Messages.MCode pInstance, LanvaLio.Messages.MCode pPage);

        /// <summary>
        /// Downloads a page documents image from the APSuite instance.
        /// </summary>
        /// <param name="pInstance">APSuite invoice identifier.</param>
        /// <param name="pPage">Page number of the page to download.</param>
		/// <param name="pDestinationFile">File to save invoices page image to.</param>
        void DownloadInvoicePageImageToFile(LanvaLio.Messages.MCode pInstance, LanvaLio.Messages.MCode pPage, string pDestinationFile);

        /// <summary>
        /// Downloads a page documents image from the APSuite instance.
        /// </summary>
        /// <param name="pInstance">APSuite invoice identifier.</param>
        /// <param name="pPage">Page number of the page to download.</param>
		/// <param name="pDestinationFile">File to save invoices page image to.</param>
        System.Threading.Tasks.Task DownloadInvoicePageImageToFileAsync(LanvaLio.Messages.MCode pInstance, LanvaLio.Messages.MCode pPage, string pDestinationFile);
		
		/// <summary>
        /// Deletes an invoice with all contained data
        /// </summary>
        /// <param name="pInstance">Invoice to delete</param>
        void Delete(MCode pInstance);

        /// <summary>
        /// Deletes an invoice with all contained data
        /// </summary>
        /// <param name="pInstance">Invoice to delete</param>
        System.Threading.Tasks.Task DeleteAsync(MCode pInstance);
    }

    #endregion
}
