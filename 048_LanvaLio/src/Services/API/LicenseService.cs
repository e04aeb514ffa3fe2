/*
 * Moves license data between local code and the license routes of the connection's database: it
 * uploads a license, downloads a license or a license request, and reads license and runtime
 * information. Each operation has a synchronous and an asynchronous form. The routes take no
 * placeholders of their own, so every name and message array passed to the connection is empty.
 * The file helpers validate the path first, then either wrap an existing file in a BinaryData for
 * upload or write downloaded BinaryData to a file after creating its directory. In each file
 * helper a using block disposes the BinaryData once the transfer ends.
 */
using System;
using System.Threading.Tasks;
using System.IO;

using LanvaLio.Messages;
using LanvaLio.Connection;
using TorroVan.Types;


namespace LanvaLio.Services.API
{
    /// <summary>
    /// Represents license service for target database.
    /// </summary>
    internal sealed class LicenseService : ILicenseService
    {
        /// <summary>
        /// Stores the connection unchecked; every request depends on it being usable.
        /// </summary>
        public LicenseService(IConnection pConnection)
        {
            this.Connection = pConnection;
        }

        /// <summary>
        /// Assigned only in the constructor and read by every request method.
        /// </summary>
        public IConnection Connection { get; }

        /// <summary>
        /// Sends the data with a PUT to the same /license/license route that GetLicense reads with
        /// GET. No placeholders or query parameters are sent.
        /// </summary>
        public void ImportLicense(BinaryData pDataToUpload)
        {
            this.Connection.SendPutFile<Object>(
                "/database/code({database})/license/license",
                new string[0],
                new IMessage[0],
                    pDataToUpload);
        }
        public void ImportLicenseFromFile(string pFileToUpload)
        {
            // A blank name raises ArgumentException and a missing file raises
            // FileNotFoundException, both before any BinaryData is built or any request is sent.
            if (String.IsNullOrWhiteSpace(pFileToUpload))
            {
                throw new ArgumentException("File name to upload is null or empty", nameof(pFileToUpload));
            }

            if (!File.Exists(pFileToUpload))
            {
                throw new FileNotFoundException("File to upload not found", pFileToUpload);
            }

            // The BinaryData wrapping the file is disposed as soon as the upload returns or
            // throws.
            using (BinaryData bd = new BinaryData(pFileToUpload, false))
            {
                this.ImportLicense(bd);
            }
        }

        /// <summary>
        /// Returns the connection's upload task without awaiting it, so the caller must keep
        /// pDataToUpload undisposed until that task completes.
        /// </summary>
        public Task ImportLicenseAsync(BinaryData pDataToUpload)
        {
            return this.Connection
                .SendPutFileAsync<Object>(
                    "/database/code({database})/license/license", 
                    new string[0],
                    new IMessage[0],
                        pDataToUpload);
        }
        /// <summary>
        /// As an async method, its argument and file checks are reported through the returned task
        /// rather than thrown at the call.
        /// </summary>
        public async Task ImportLicenseFromFileAsync(string pFileToUpload)
        {
            if (String.IsNullOrWhiteSpace(pFileToUpload))
            {
                throw new ArgumentException("File name to upload is null or empty", nameof(pFileToUpload));
            }

            if (!File.Exists(pFileToUpload))
            {
                throw new FileNotFoundException("File to upload not found", pFileToUpload);
            }

            // The await sits inside the using, so the file data stays alive until the upload
            // finishes. Returning the task without awaiting would dispose the data while the
            // upload might still be running.
            using (BinaryData bd = new BinaryData(pFileToUpload, false))
            {
                await this.ImportLicenseAsync(bd);
            }
        }

        /// <summary>
        /// Downloads the license request as BinaryData; the caller owns the result and must dispose
        /// it.
        /// </summary>
        public BinaryData GetLicenseRequest()
        {
            return this.Connection.SendGet<BinaryData>(
                "/database/code({database})/license/licenserequest",
                new string[0],
                new IMessage[0],
                new string[0],
                new IMessage[0]);
        }
        /// <summary>
        /// Checks the name before downloading, so a blank destination sends no request.
        /// </summary>
        public void GetLicenseRequestToFile(string pDestinationFile)
        {
            if (String.IsNullOrWhiteSpace(pDestinationFile))
            {
                throw new ArgumentException("Destination file name is null or empty", nameof(pDestinationFile));
            }

            using (BinaryData data = this.GetLicenseRequest())
            {
                // For "out\request.bin" the "out" directory is created if missing. For a bare file
                // name the directory is empty and the file lands in the current directory.
                String directory = Path.GetDirectoryName(pDestinationFile);
                if (!String.IsNullOrWhiteSpace(directory) && !Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                }

                data.CopyToUnmanagedFile(pDestinationFile);
            }
        }

        public Task<BinaryData> GetLicenseRequestAsync()
        {
            return this.Connection.SendGetAsync<BinaryData>(
                "/database/code({database})/license/licenserequest",
                new string[0],
                new IMessage[0],
                new string[0],
                new IMessage[0]);
        }
        /// <summary>
        /// The ArgumentException below surfaces when the returned task is awaited. After the
        /// awaited download, the directory and file work runs synchronously.
        /// </summary>
        public async Task GetLicenseRequestToFileAsync(string pDestinationFile)
        {
            if (String.IsNullOrWhiteSpace(pDestinationFile))
            {
                throw new ArgumentException("Destination file name is null or empty", nameof(pDestinationFile));
            }

            using (BinaryData data = await this.GetLicenseRequestAsync())
            {
                String directory = Path.GetDirectoryName(pDestinationFile);
                if (!String.IsNullOrWhiteSpace(directory) && !Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                }

                data.CopyToUnmanagedFile(pDestinationFile);
            }
        }

        /// <summary>
        /// Reads the license with GET from the route that ImportLicense writes with PUT; the
        /// returned BinaryData must be disposed by the caller.
        /// </summary>
        public BinaryData GetLicense()
        {
            return this.Connection.SendGet<BinaryData>(
                "/database/code({database})/license/license",
                new string[0],
                new IMessage[0],
                new string[0],
                new IMessage[0]);
        }
        /// <summary>
        /// Follows the same order as GetLicenseRequestToFile: validate the name, download, create
        /// any missing directory, copy, then dispose the data.
        /// </summary>
        public void GetLicenseToFile(string pDestinationFile)
        {
            if (String.IsNullOrWhiteSpace(pDestinationFile))
            {
                throw new ArgumentException("Destination file name is null or empty", nameof(pDestinationFile));
            }

            using (BinaryData data = this.GetLicense())
            {
                String directory = Path.GetDirectoryName(pDestinationFile);
                if (!String.IsNullOrWhiteSpace(directory) && !Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                }

                data.CopyToUnmanagedFile(pDestinationFile);
            }
        }
        public Task<BinaryData> GetLicenseAsync()
        {
            return this.Connection.SendGetAsync<BinaryData>(
                "/database/code({database})/license/license",
                new string[0],
                new IMessage[0],
                new string[0],
                new IMessage[0]);
        }
        /// <summary>
        /// Any exception from validation, download or copy is carried by the returned task.
        /// </summary>
        public async Task GetLicenseToFileAsync(string pDestinationFile)
        {
            if (String.IsNullOrWhiteSpace(pDestinationFile))
            {
                throw new ArgumentException("Destination file name is null or empty", nameof(pDestinationFile));
            }

            using (BinaryData data = await this.GetLicenseAsync())
            {
                String directory = Path.GetDirectoryName(pDestinationFile);
                if (!String.IsNullOrWhiteSpace(directory) && !Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                }

                data.CopyToUnmanagedFile(pDestinationFile);
            }
        }

        /// <summary>
        /// Reads license information as a typed message from the licenseinfo route, with no
        /// parameters.
        /// </summary>
        public MLicenseInformation GetLicenseInformation()
        {
            return this.Connection.SendGet<MLicenseInformation>(
                "/database/code({database})/license/licenseinfo",
                new string[0],
                new IMessage[0],
                new string[0],
                new IMessage[0]);
        }
        public Task<MLicenseInformation> GetLicenseInformationAsync()
        {
            return this.Connection.SendGetAsync<MLicenseInformation>(
               "/database/code({database})/license/licenseinfo",
               new string[0],
               new IMessage[0],
               new string[0],
               new IMessage[0]);
        }

        /// <summary>
        /// Reads runtime license information from its own licenseruntimeinfo route, separate from
        /// the licenseinfo route used by GetLicenseInformation.
        /// </summary>
        public MLicenseRuntimeInformation GetLicenseRuntimeInformation()
        {
            return this.Connection.SendGet<MLicenseRuntimeInformation>(
                "/database/code({database})/license/licenseruntimeinfo",
                new string[0],
                new IMessage[0],
                new string[0],
                new IMessage[0]);
        }
        public Task<MLicenseRuntimeInformation> GetLicenseRuntimeInformationAsync()
        {
            return this.Connection.SendGetAsync<MLicenseRuntimeInformation>(
                "/database/code({database})/license/licenseruntimeinfo",
                new string[0],
                new IMessage[0],
                new string[0],
                new IMessage[0]);
        }   
    }
}
