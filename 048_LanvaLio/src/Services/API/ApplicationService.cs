/*
 * Imports and exports an application package for the current database and reads its startup page,
 * all through the shared connection. Import sends its options as a multipart POST. Export posts
 * options and returns the archive as BinaryData. The to-file variants call the export, make sure
 * the target folder exists, and write the bytes to disk inside a using block that disposes the
 * data afterward.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using LanvaLio.Connection;
using LanvaLio.Extensions;
using LanvaLio.Messages;
using TorroVan.Types;

namespace LanvaLio.Services.API
{
    internal sealed class ApplicationService : IApplicationService
    {
        public ApplicationService(IConnection pConnection)
        {
            Connection = pConnection;
        }

        public IConnection Connection { get; }

        public void ImportFromZip(MApplicationImport pOptions)
        {
            // Import uses the multipart send rather than the plain POST that export uses, so the
            // options go out as multipart form parts.
            Connection.SendPostMultipart<object>(@"/database/code({database})/application/import", new string[] {}, new IMessage[] {}, pOptions);
        }

        public Task ImportFromZipAsync(MApplicationImport pOptions)
        {
            return Connection.SendPostMultipartAsync<object>(@"/database/code({database})/application/import", new string[] {}, new IMessage[] {}, pOptions);
        }

        public BinaryData ExportToZip(MApplicationExportOptions pOptions)
        {
            return Connection.SendPost<BinaryData>(@"/database/code({database})/application/export", new string[] {}, new IMessage[] {}, pOptions);
        }

        public void ExportToZipToFile(MApplicationExportOptions pOptions, string pDestinationFile)
        {
            // The path check runs before the export request, so a blank or whitespace-only name
            // fails without any network call.
            if (String.IsNullOrWhiteSpace(pDestinationFile))
                throw new ArgumentException(@"Destination file name is null or empty", nameof(pDestinationFile));

            using (BinaryData _data = ExportToZip(pOptions))
            {
                // GetDirectoryName gives null or empty for a bare file name such as app.zip. In
                // that case no folder is created and the relative name is passed on as is.
                string _directory = Path.GetDirectoryName(pDestinationFile);
                if (!String.IsNullOrWhiteSpace(_directory) && !Directory.Exists(_directory))
                {
                    // CreateDirectory also creates any missing parent folders, so a path like
                    // out/a/b/app.zip works on a fresh tree.
                    Directory.CreateDirectory(_directory);
                }

                _data.CopyToUnmanagedFile(pDestinationFile);
            }
        }

        public Task<BinaryData> ExportToZipAsync(MApplicationExportOptions pOptions)
        {
            return Connection.SendPostAsync<BinaryData>(@"/database/code({database})/application/export", new string[] {}, new IMessage[] {}, pOptions);
        }

        public async Task ExportToZipToFileAsync(MApplicationExportOptions pOptions, string pDestinationFile)
        {
            if (String.IsNullOrWhiteSpace(pDestinationFile))
                throw new ArgumentException(@"Destination file name is null or empty", nameof(pDestinationFile));

            // The steps match the blocking version except that the export is awaited; the
            // directory creation and the file write are still synchronous.
            using (BinaryData _data = await ExportToZipAsync(pOptions))
            {
                string _directory = Path.GetDirectoryName(pDestinationFile);
                if (!String.IsNullOrWhiteSpace(_directory) && !Directory.Exists(_directory))
                {
                    Directory.CreateDirectory(_directory);
                }

                _data.CopyToUnmanagedFile(pDestinationFile);
            }
        }

        public MString GetStartupPage()
        {
            // Reads the startup page as an MString, with no path or query arguments beyond the
            // database placeholder.
            return Connection.SendGet<MString>(@"/database/code({database})/application/startuppage", new string[] {}, new IMessage[] {}, new string[] {}, new IMessage[] {});
        }

        public Task<MString> GetStartupPageAsync()
        {
            return Connection.SendGetAsync<MString>(@"/database/code({database})/application/startuppage", new string[] {}, new IMessage[] {}, new string[] {}, new IMessage[] {});
        }
    }
}
