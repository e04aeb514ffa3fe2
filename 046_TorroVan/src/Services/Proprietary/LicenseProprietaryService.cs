using TorroVan.LowLevel;
using TorroVan.Messages;
using TorroVan.Types;
using System;
using System.IO;

// namespace
namespace TorroVan.Services.Proprietary
{
    /// <summary>
    /// Management of license
    /// </summary>
    internal sealed class LicenseProprietaryService
        : ILicenseService, IService
    {
        #region constructors

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="pConnection">Connection to WEB tier to use for asking services</param>
        public LicenseProprietaryService(ConnectionWeb pConnection)
        {
            // store connection
            this.Connection = pConnection;
        }

        #endregion

        #region properties

        /// <summary>
        /// Connection to WEB tier to use for asking services
        /// </summary>
        public ConnectionWeb Connection { get; }

        #endregion

        #region methods of ILicenseService

        /// <summary>
        /// Import license
        /// </summary>
        /// <param name="pDataToUpload">License to import</param>
        public void ImportLicense(BinaryData pDataToUpload)
        {
            // ask web tier
            this.Connection.SendPutFile<object>("/database/code({database})/license/license", new string[0], new IMessage[0], pDataToUpload);
        }

        /// <summary>
        /// Import license
        /// </summary>
        /// <param name="pFileToUpload">Name of file to upload and import</param>
        public void ImportLicenseFromFile(string pFileToUpload)
        {
            // check
            if (string.IsNullOrWhiteSpace(pFileToUpload))
                throw new ArgumentException("File name to upload is null or empty", "pFileToUpload");
            // File.Exists also returns false for an invalid path or one the caller cannot read.
            // Checking here makes every such case fail as FileNotFoundException carrying the file
            // name, before the file is opened or anything is sent to the web tier.
            if (!File.Exists(pFileToUpload))
                throw new FileNotFoundException("File to upload not found", pFileToUpload);

            // open and upload file
            using (BinaryData content = new BinaryData(pFileToUpload, false))
                this.ImportLicense(content);
        }

        /// <summary>
        /// Get license request
        /// </summary>
        /// <returns>Request of license</returns>
        public BinaryData GetLicenseRequest()
        {
            // ask web tier
            return this.Connection.SendGet<BinaryData>("/database/code({database})/license/licenserequest", new string[0], new IMessage[0], new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Get license request
        /// </summary>
        /// <param name="pDestinationFile">Name of the file to save, download directory directory is created if needed</param>
        public void GetLicenseRequestToFile(string pDestinationFile)
        {
            // check
            if (string.IsNullOrWhiteSpace(pDestinationFile))
                throw new ArgumentException("Destination file name is null or empty", "pDestinationFile");

            // download license request
            using (BinaryData data = this.GetLicenseRequest())
            {
                // create dir if needed
                string dir = Path.GetDirectoryName(pDestinationFile);
                // An empty directory part, as with a bare "request.dat", saves into the current
                // directory with no folder creation. The folder is made only once the request has
                // been downloaded.
                if (!string.IsNullOrWhiteSpace(dir) && !Directory.Exists(dir))
                    Directory.CreateDirectory(dir);

                // save to file
                data.CopyToUnmanagedFile(pDestinationFile);
            }
        }

        /// <summary>
        /// Get license
        /// </summary>
        /// <returns>License</returns>
        public BinaryData GetLicense()
        {
            // ask web tier
            return this.Connection.SendGet<BinaryData>("/database/code({database})/license/license", new string[0], new IMessage[0], new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Get license
        /// </summary>
        /// <param name="pDestinationFile">Name of the file to save, download directory directory is created if needed</param>
        public void GetLicenseToFile(string pDestinationFile)
        {
            // check
            if (string.IsNullOrWhiteSpace(pDestinationFile))
                throw new ArgumentException("Destination file name is null or empty", "pDestinationFile");

            // download license
            using (BinaryData data = this.GetLicense())
            {
                // create dir if needed
                string dir = Path.GetDirectoryName(pDestinationFile);
                // Same rule as for the licence request: a bare name writes to the current
                // directory, and missing parent folders are created in one call only after the
                // licence has been fetched.
                if (!string.IsNullOrWhiteSpace(dir) && !Directory.Exists(dir))
                    Directory.CreateDirectory(dir);

                // save to file
                data.CopyToUnmanagedFile(pDestinationFile);
            }
        }

        /// <summary>
        /// Get license information
        /// </summary>
        /// <returns>Information on license</returns>
        public MLicenseInformation GetLicenseInformation()
        {
            // ask web tier
            return this.Connection.SendGet<MLicenseInformation>("/database/code({database})/license/licenseinfo", new string[0], new IMessage[0], new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Get license runtime information
        /// </summary>
        /// <returns>Runtime information on license</returns>
        public MLicenseRuntimeInformation GetLicenseRuntimeInformation()
        {
            // ask web tier
            return this.Connection.SendGet<MLicenseRuntimeInformation>("/database/code({database})/license/licenseruntimeinfo", new string[0], new IMessage[0], new string[0], new IMessage[0]);
        }

        #endregion
    }
}
