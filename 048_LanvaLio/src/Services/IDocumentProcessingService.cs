using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using LanvaLio.Messages;
using TorroVan.Types;

namespace LanvaLio.Services
{
    /// <summary>
    /// Interface for the Document processing service
    /// </summary>
    public interface IDocumentProcessingService : IService
    {
        /// <summary>
        /// Create a new document processing
        /// </summary>
        /// <param name="pData">Document processing creation parameters</param>
        /// <returns>Document processing instance</returns>
        /// <exception cref="HttpException">Type not found</exception>
        MCode Process(MDocumentProcessingCreateData pData);

        /// <summary>
        /// Create a new document processing
        /// </summary>
        /// <param name="pData">Document processing creation parameters</param>
        /// <returns>Document processing instance</returns>
        /// <exception cref="HttpException">Type not found</exception>
        Task<MCode> ProcessAsync(MDocumentProcessingCreateData pData);
        
        /// <summary>
        /// Search for document processing using the specified criteria
        /// </summary>
        /// <param name="pCriteria">Search criterias</param>
        /// <returns>List of document processing</returns>
        IList<MDocumentProcessingShortInfo> SearchShortInfo(MDocumentProcessingSearchCriteria pCriteria);

        /// <summary>
        /// Search for document processing using the specified criteria
        /// </summary>
        /// <param name="pCriteria">Search criterias</param>
        /// <returns>List of document processing</returns>
        Task<IList<MDocumentProcessingShortInfo>> SearchShortInfoAsync(MDocumentProcessingSearchCriteria pCriteria);
        
        /// <summary>
        /// Get a document processing summary
        /// </summary>
        /// <param name="pDocumentProcessing">Document processing identifier</param>
        /// <returns>Document processing summary</returns>
        /// <exception cref="HttpException">Document processing not found</exception>
        MDocumentProcessingShortInfo LoadShortInfo(MCode pDocumentProcessing);

        /// <summary>
        /// Get a document processing summary
        /// </summary>
        /// <param name="pDocumentProcessing">Document processing identifier</param>
        /// <returns>Document processing summary</returns>
        /// <exception cref="HttpException">Document processing not found</exception>
        Task<MDocumentProcessingShortInfo> LoadShortInfoAsync(MCode pDocumentProcessing);

        /// <summary>
        /// Get complete info about a document processing
        /// </summary>
        /// <param name="pDocumentProcessing">Document processing identifier</param>
        /// <returns>Document processing info</returns>
        /// <exception cref="HttpException">Document processing not found</exception>
        MDocumentProcessingInfo LoadInfo(MCode pDocumentProcessing);

        /// <summary>
        /// Get complete info about a document processing
        /// </summary>
        /// <param name="pDocumentProcessing">Document processing identifier</param>
        /// <returns>Document processing info</returns>
        /// <exception cref="HttpException">Document processing not found</exception>
        Task<MDocumentProcessingInfo> LoadInfoAsync(MCode pDocumentProcessing);
        
        /// <summary>
        /// Download a document processing file
        /// </summary>
        /// <param name="pInstance">Document processing identifier</param>
        /// <param name="pName">document processing file name</param>
        /// <returns>File content</returns>
        /// <exception cref="HttpException">Document processing not found</exception>
        BinaryData Download(MCode pInstance, MString pName);

        /// <summary>
        /// Download a document processing file
        /// </summary>
        /// <param name="pInstance">Document processing identifier</param>
        /// <param name="pName">document processing file name</param>
        /// <returns>File content</returns>
        /// <exception cref="HttpException">Document processing not found</exception>
        Task<BinaryData> DownloadAsync(MCode pInstance, MString pName);

        /// <summary>
        /// Download a document processing file
        /// </summary>
        /// <param name="pInstance">Document processing identifier</param>
        /// <param name="pName">document processing file name</param>
        /// <param name="pDestinationFile">Destination file on the client side</param>
        /// <exception cref="HttpException">Document processing not found</exception>
        void DownloadToFile(MCode pInstance, MString pName, string pDestinationFile);

        /// <summary>
        /// Download a document processing file
        /// </summary>
        /// <param name="pInstance">Document processing identifier</param>
        /// <param name="pName">document processing file name</param>
        /// <param name="pDestinationFile">Destination file on the client side</param>
        /// <exception cref="HttpException">Document processing not found</exception>
        Task DownloadToFileAsync(MCode pInstance, MString pName, string pDestinationFile);
        
        /// <summary>
        /// Render a document processing's source page using the specified format
        /// </summary>
        /// <param name="pInstance">Document processing identifier</param>
        /// <param name="pPage">Page identifier</param>
        /// <param name="pName">Rendition format description string (see available image formats)</param>
        /// <returns>Page content</returns>
        /// <exception cref="HttpException">Document processing not found</exception>
        BinaryData DownloadPage(MCode pInstance, MCode pPage, MString pName);

        /// <summary>
        /// Render a document processing's source page using the specified format
        /// </summary>
        /// <param name="pInstance">Document processing identifier</param>
        /// <param name="pPage">Page identifier</param>
        /// <param name="pName">Rendition format description string (see available image formats)</param>
        /// <returns>Page content</returns>
        /// <exception cref="HttpException">Document processing not found</exception>
        Task<BinaryData> DownloadPageAsync(MCode pInstance, MCode pPage, MString pName);

        /// <summary>
        /// Render a document processing's source page using the specified format
        /// </summary>
        /// <param name="pInstance">Document processing identifier</param>
        /// <param name="pPage">Page identifier</param>
        /// <param name="pName">Rendition format description string (see available image formats)</param>
        /// <param name="pDestinationFile">Destination file on the client side</param>
        /// <exception cref="HttpException">Document processing not found</exception>
        void DownloadPageToFile(MCode pInstance, MCode pPage, MString pName, string pDestinationFile);

        /// <summary>
        /// Render a document processing's source page using the specified format
        /// </summary>
        /// <param name="pInstance">Document processing identifier</param>
        /// <param name="pPage">Page identifier</param>
        /// <param name="pName">Rendition format description string (see available image formats)</param>
        /// <param name="pDestinationFile">Destination file on the client side</param>
        /// <exception cref="HttpException">Document processing not found</exception>
        Task DownloadPageToFileAsync(MCode pInstance, MCode pPage, MString pName, string pDestinationFile);
        
        /// <summary>
        /// Get the available rendition formats for the specified page
        /// </summary>
        /// <param name="pInstance">Document processing identifier</param>
        /// <param name="pPage">Page identifier</param>
        /// <returns>List of rendition formats</returns>
        /// <exception cref="HttpException">Document processing not found</exception>
        IList<MString> AvailablePageDownloadFormat(MCode pInstance, MCode pPage);
        
        /// <summary>
        /// Get the available rendition formats for the specified page
        /// </summary>
        /// <param name="pInstance">Document processing identifier</param>
        /// <param name="pPage">Page identifier</param>
        /// <returns>List of rendition formats</returns>
        /// <exception cref="HttpException">Document processing not found</exception>
        Task<IList<MString>> AvailablePageDownloadFormatAsync(MCode pInstance, MCode pPage);
        
        /// <summary>
        /// Render a document processing's source page using bi-tonal TIFF format
        /// </summary>
        /// <param name="pInstance">Document processing identifier</param>
        /// <param name="pPage">Page identifier</param>
        /// <returns>Page content</returns>
        /// <exception cref="HttpException">Document processing not found</exception>
        BinaryData DownloadPageAsBitonalTiff(MCode pInstance, MCode pPage);

        /// <summary>
        /// Render a document processing's source page using bi-tonal TIFF format
        /// </summary>
        /// <param name="pInstance">Document processing identifier</param>
        /// <param name="pPage">Page identifier</param>
        /// <returns>Page content</returns>
        /// <exception cref="HttpException">Document processing not found</exception>
        Task<BinaryData> DownloadPageAsBitonalTiffAsync(MCode pInstance, MCode pPage);

        /// <summary>
        /// Render a document processing's source page using bi-tonal TIFF format
        /// </summary>
        /// <param name="pInstance">Document processing identifier</param>
        /// <param name="pPage">Page identifier</param>
        /// <param name="pDestinationFile">Destination file on the client side</param>
        /// <exception cref="HttpException">Document processing not found</exception>
        void DownloadPageAsBitonalTiffToFile(MCode pInstance, MCode pPage, string pDestinationFile);

        /// <summary>
        /// Render a document processing's source page using bi-tonal TIFF format
        /// </summary>
        /// <param name="pInstance">Document processing identifier</param>
        /// <param name="pPage">Page identifier</param>
        /// <param name="pDestinationFile">Destination file on the client side</param>
        /// <exception cref="HttpException">Document processing not found</exception>
        Task DownloadPageAsBitonalTiffToFileAsync(MCode pInstance, MCode pPage, string pDestinationFile);
        
        /// <summary>
        /// Render a document processing's source page using PDF format
        /// </summary>
        /// <param name="pInstance">Document processing identifier</param>
        /// <param name="pPage">Page identifier</param>
        /// <returns>Page content</returns>
        /// <exception cref="HttpException">Document processing not found</exception>
        BinaryData DownloadPageAsPdf(MCode pInstance, MCode pPage);

        /// <summary>
        /// Render a document processing's source page using PDF format
        /// </summary>
        /// <param name="pInstance">Document processing identifier</param>
        /// <param name="pPage">Page identifier</param>
        /// <returns>Page content</returns>
        /// <exception cref="HttpException">Document processing not found</exception>
        Task<BinaryData> DownloadPageAsPdfAsync(MCode pInstance, MCode pPage);

        /// <summary>
        /// Render a document processing's source page using PDF format
        /// </summary>
        /// <param name="pInstance">Document processing identifier</param>
        /// <param name="pPage">Page identifier</param>
        /// <param name="pDestinationFile">Destination file on the client side</param>
        /// <exception cref="HttpException">Document processing not found</exception>
        void DownloadPageAsPdfToFile(MCode pInstance, MCode pPage, string pDestinationFile);

        /// <summary>
        /// Render a document processing's source page using PDF format
        /// </summary>
        /// <param name="pInstance">Document processing identifier</param>
        /// <param name="pPage">Page identifier</param>
        /// <param name="pDestinationFile">Destination file on the client side</param>
        /// <exception cref="HttpException">Document processing not found</exception>
        Task DownloadPageAsPdfToFileAsync(MCode pInstance, MCode pPage, string pDestinationFile);
        
        /// <summary>
        /// Render a document processing's source page using JPEG format
        /// </summary>
        /// <param name="pInstance">Document processing identifier</param>
        /// <param name="pPage">Page identifier</param>
        /// <returns>Page content</returns>
        /// <exception cref="HttpException">Document processing not found</exception>
        BinaryData DownloadPageAsJpeg(MCode pInstance, MCode pPage);

        /// <summary>
        /// Render a document processing's source page using JPEG format
        /// </summary>
        /// <param name="pInstance">Document processing identifier</param>
        /// <param name="pPage">Page identifier</param>
        /// <returns>Page content</returns>
        /// <exception cref="HttpException">Document processing not found</exception>
        Task<BinaryData> DownloadPageAsJpegAsync(MCode pInstance, MCode pPage);

        /// <summary>
        /// Render a document processing's source page using JPEG format
        /// </summary>
        /// <param name="pInstance">Document processing identifier</param>
        /// <param name="pPage">Page identifier</param>
        /// <param name="pDestinationFile">Destination file on the client side</param>
        /// <exception cref="HttpException">Document processing not found</exception>
        void DownloadPageAsJpegToFile(MCode pInstance, MCode pPage, string pDestinationFile);

        /// <summary>
        /// Render a document processing's source page using JPEG format
        /// </summary>
        /// <param name="pInstance">Document processing identifier</param>
        /// <param name="pPage">Page identifier</param>
        /// <param name="pDestinationFile">Destination file on the client side</param>
        /// <exception cref="HttpException">Document processing not found</exception>
        Task DownloadPageAsJpegToFileAsync(MCode pInstance, MCode pPage, string pDestinationFile);
        
        /// <summary>
        /// Render a document processing's source page using PNG format
        /// </summary>
        /// <param name="pInstance">Document processing identifier</param>
        /// <param name="pPage">Page identifier</param>
        /// <returns>Page content</returns>
        /// <exception cref="HttpException">Document processing not found</exception>
        BinaryData DownloadPageAsPng(MCode pInstance, MCode pPage);

        /// <summary>
        /// Render a document processing's source page using PNG format
        /// </summary>
        /// <param name="pInstance">Document processing identifier</param>
        /// <param name="pPage">Page identifier</param>
        /// <returns>Page content</returns>
        /// <exception cref="HttpException">Document processing not found</exception>
        Task<BinaryData> DownloadPageAsPngAsync(MCode pInstance, MCode pPage);

        /// <summary>
        /// Render a document processing's source page using PNG format
        /// </summary>
        /// <param name="pInstance">Document processing identifier</param>
        /// <param name="pPage">Page identifier</param>
        /// <param name="pDestinationFile">Destination file on the client side</param>
        /// <exception cref="HttpException">Document processing not found</exception>
        void DownloadPageAsPngToFile(MCode pInstance, MCode pPage, string pDestinationFile);

        /// <summary>
        /// Render a document processing's source page using PNG format
        /// </summary>
        /// <param name="pInstance">Document processing identifier</param>
        /// <param name="pPage">Page identifier</param>
        /// <param name="pDestinationFile">Destination file on the client side</param>
        /// <exception cref="HttpException">Document processing not found</exception>
        Task DownloadPageAsPngToFileAsync(MCode pInstance, MCode pPage, string pDestinationFile);
        
        /// <summary>
        /// Render a document processing's source page using iReco JSON format
        /// </summary>
        /// <param name="pInstance">Document processing identifier</param>
        /// <param name="pPage">Page identifier</param>
        /// <returns>Page content</returns>
        /// <exception cref="HttpException">Document processing not found</exception>
        BinaryData DownloadPageAsIRecoJson(MCode pInstance, MCode pPage);

        /// <summary>
        /// Render a document processing's source page using iReco JSON format
        /// </summary>
        /// <param name="pInstance">Document processing identifier</param>
        /// <param name="pPage">Page identifier</param>
        /// <returns>Page content</returns>
        /// <exception cref="HttpException">Document processing not found</exception>
        Task<BinaryData> DownloadPageAsIRecoJsonAsync(MCode pInstance, MCode pPage);

        /// <summary>
        /// Render a document processing's source page using iReco JSON format
        /// </summary>
        /// <param name="pInstance">Document processing identifier</param>
        /// <param name="pPage">Page identifier</param>
        /// <param name="pDestinationFile">Destination file on the client side</param>
        /// <exception cref="HttpException">Document processing not found</exception>
        void DownloadPageAsIRecoJsonToFile(MCode pInstance, MCode pPage, string pDestinationFile);

        /// <summary>
        /// Render a document processing's source page using iReco JSON format
        /// </summary>
        /// <param name="pInstance">Document processing identifier</param>
        /// <param name="pPage">Page identifier</param>
        /// <param name="pDestinationFile">Destination file on the client side</param>
        /// <exception cref="HttpException">Document processing not found</exception>
        Task DownloadPageAsIRecoJsonToFileAsync(MCode pInstance, MCode pPage, string pDestinationFile);
        
        /// <summary>
        /// Render a document processing's source page using iReco BIN format
        /// </summary>
        /// <param name="pInstance">Document processing identifier</param>
        /// <param name="pPage">Page identifier</param>
        /// <returns>Page content</returns>
        /// <exception cref="HttpException">Document processing not found</exception>
        BinaryData DownloadPageAsIRecoBin(MCode pInstance, MCode pPage);

        /// <summary>
        /// Render a document processing's source page using iReco BIN format
        /// </summary>
        /// <param name="pInstance">Document processing identifier</param>
        /// <param name="pPage">Page identifier</param>
        /// <returns>Page content</returns>
        /// <exception cref="HttpException">Document processing not found</exception>
        Task<BinaryData> DownloadPageAsIRecoBinAsync(MCode pInstance, MCode pPage);

        /// <summary>
        /// Render a document processing's source page using iReco BIN format
        /// </summary>
        /// <param name="pInstance">Document processing identifier</param>
        /// <param name="pPage">Page identifier</param>
        /// <param name="pDestinationFile">Destination file on the client side</param>
        /// <exception cref="HttpException">Document processing not found</exception>
        void DownloadPageAsIRecoBinToFile(MCode pInstance, MCode pPage, string pDestinationFile);

        /// <summary>
        /// Render a document processing's source page using iReco BIN format
        /// </summary>
        /// <param name="pInstance">Document processing identifier</param>
        /// <param name="pPage">Page identifier</param>
        /// <param name="pDestinationFile">Destination file on the client side</param>
        /// <exception cref="HttpException">Document processing not found</exception>
        Task DownloadPageAsIRecoBinToFileAsync(MCode pInstance, MCode pPage, string pDestinationFile);
        
        /// <summary>
        /// Render a document processing's source page using TXT format
        /// </summary>
        /// <param name="pInstance">Document processing identifier</param>
        /// <param name="pPage">Page identifier</param>
        /// <returns>Page content</returns>
        /// <exception cref="HttpException">Document processing not found</exception>
        BinaryData DownloadPageAsDocText(MCode pInstance, MCode pPage);

        /// <summary>
        /// Render a document processing's source page using TXT format
        /// </summary>
        /// <param name="pInstance">Document processing identifier</param>
        /// <param name="pPage">Page identifier</param>
        /// <returns>Page content</returns>
        /// <exception cref="HttpException">Document processing not found</exception>
        Task<BinaryData> DownloadPageAsDocTextAsync(MCode pInstance, MCode pPage);

        /// <summary>
        /// Render a document processing's source page using TXT format
        /// </summary>
        /// <param name="pInstance">Document processing identifier</param>
        /// <param name="pPage">Page identifier</param>
        /// <param name="pDestinationFile">Destination file on the client side</param>
        /// <exception cref="HttpException">Document processing not found</exception>
        void DownloadPageAsDocTextToFile(MCode pInstance, MCode pPage, string pDestinationFile);

        /// <summary>
        /// Render a document processing's source page using TXT format
        /// </summary>
        /// <param name="pInstance">Document processing identifier</param>
        /// <param name="pPage">Page identifier</param>
        /// <param name="pDestinationFile">Destination file on the client side</param>
        /// <exception cref="HttpException">Document processing not found</exception>
        Task DownloadPageAsDocTextToFileAsync(MCode pInstance, MCode pPage, string pDestinationFile);

        /// <summary>
        /// Render a document processing's processed (binarized) image
        /// </summary>
        /// <param name="pInstance">Document processing identifier</param>
        /// <param name="pPage">Page identifier</param>
        /// <returns>Page content</returns>
        /// <exception cref="HttpException">Document processing not found</exception>
        BinaryData DownloadPageImage(MCode pInstance, MCode pPage);

        /// <summary>
        /// Render a document processing's processed (binarized) image
        /// </summary>
        /// <param name="pInstance">Document processing identifier</param>
        /// <param name="pPage">Page identifier</param>
        /// <returns>Page content</returns>
        /// <exception cref="HttpException">Document processing not found</exception>
        Task<BinaryData> DownloadPageImageAsync(MCode pInstance, MCode pPage);

        /// <summary>
        /// Render a document processing's processed (binarized) image
        /// </summary>
        /// <param name="pInstance">Document processing identifier</param>
        /// <param name="pPage">Page identifier</param>
        /// <param name="pDestinationFile">Destination file on the client side</param>
        /// <exception cref="HttpException">Document processing not found</exception>
        void DownloadPageImageToFile(MCode pInstance, MCode pPage, string pDestinationFile);

        /// <summary>
        /// Render a document processing's processed (binarized) image
        /// </summary>
        /// <param name="pInstance">Document processing identifier</param>
        /// <param name="pPage">Page identifier</param>
        /// <param name="pDestinationFile">Destination file on the client side</param>
        /// <exception cref="HttpException">Document processing not found</exception>
        Task DownloadPageImageToFileAsync(MCode pInstance, MCode pPage, string pDestinationFile);

        /// <summary>
        /// Delete the specified document processing
        /// </summary>
        /// <param name="pInstance">Document processing identifier</param>
        /// <exception cref="HttpException">Document processing not found</exception>
        void Delete(MCode pInstance);

        /// <summary>
        /// Delete the specified document processing
        /// </summary>
        /// <param name="pInstance">Document processing identifier</param>
        /// <exception cref="HttpException">Document processing not found</exception>
        Task DeleteAsync(MCode pInstance);
    }
}
