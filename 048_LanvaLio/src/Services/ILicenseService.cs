using System.Threading.Tasks;
using LanvaLio.Messages;
using TorroVan.Types;

namespace LanvaLio.Services
{
    /// <summary>
    /// Service License
    /// </summary>
    public interface ILicenseService : IService
    {
        /// <summary>
        /// ImportLicense
        /// </summary>
        /// <param name="pDataToUpload">P data to upload.</param>
        void ImportLicense(BinaryData pDataToUpload);
        /// <summary>
        /// Import a license asynchronous.
        /// </summary>
        /// <returns>The license asynchronous.</returns>
        /// <param name="pDataToUpload">P data to upload.</param>
        Task ImportLicenseAsync(BinaryData pDataToUpload);
        /// <summary>
        /// ImportLicenseFromFile
        /// </summary>
        /// <param name="pFileToUpload">P file to upload.</param>
        void ImportLicenseFromFile(string pFileToUpload);
        /// <summary>
        /// Import a license asynchronous.
        /// </summary>
        /// <returns>The license asynchronous.</returns>
        /// <param name="pFileToUpload">P file to upload.</param>
        Task ImportLicenseFromFileAsync(string pFileToUpload);
        /// <summary>
        /// GetLicenseRequest
        /// </summary>
        /// <returns>Binary data</returns>
        BinaryData GetLicenseRequest();
        /// <summary>
        /// Gets the license request asynchronous.
        /// </summary>
        /// <returns>The license request asynchronous.</returns>
        Task<BinaryData> GetLicenseRequestAsync();
        /// <summary>
        /// Gets the license request to file.
        /// </summary>
        /// <param name="pDestinationFile">P destination file.</param>
        void GetLicenseRequestToFile(string pDestinationFile);
        /// <summary>
        /// Gets the license request asynchronous.
        /// </summary>
        /// <returns>The license request asynchronous.</returns>
        /// <param name="pDestinationFile">P destination file.</param>
        Task GetLicenseRequestToFileAsync(string pDestinationFile);
        /// <summary>
        /// GetLicense
        /// </summary>
        /// <returns>BinaryData</returns>
        BinaryData GetLicense();
        /// <summary>
        /// Gets the license asynchronous.
        /// </summary>
        /// <returns>The license asynchronous.</returns>
        Task<BinaryData> GetLicenseAsync();
        /// <summary>
        /// Gets the license to file.
        /// </summary>
        /// <param name="pDestinationFile">P destination file.</param>
        void GetLicenseToFile(string pDestinationFile);
        /// <summary>
        /// Gets the license asynchronous.
        /// </summary>
        /// <returns>The license asynchronous.</returns>
        /// <param name="pDestinationFile">P destination file.</param>
        Task GetLicenseToFileAsync(string pDestinationFile);
        /// <summary>
        /// GetLicenseInformation
        /// </summary>
        /// <returns>License data</returns>
        MLicenseInformation GetLicenseInformation();
        /// <summary>
        /// Gets the license information asynchronous.
        /// </summary>
        /// <returns>The license information asynchronous.</returns>
        Task<MLicenseInformation> GetLicenseInformationAsync();
        /// <summary>
        /// GetLicenseRuntimeInformation
        /// </summary>
        /// <returns>runtime data</returns>
        MLicenseRuntimeInformation GetLicenseRuntimeInformation();
        /// <summary>
        /// Gets the license runtime information asynchronous.
        /// </summary>
        /// <returns>The license runtime information asynchronous.</returns>
        Task<MLicenseRuntimeInformation> GetLicenseRuntimeInformationAsync();
    }
}
