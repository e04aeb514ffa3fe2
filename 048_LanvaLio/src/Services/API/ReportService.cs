/*
 * Fetches a report's progress info and its file content through the shared connection, and can
 * save that content to disk. Each request binds the report code to the {report} path placeholder
 * and sends no query values. The file-saving methods check the destination path first, then
 * download, create a missing parent directory, copy the bytes, and dispose the downloaded data.
 */
using LanvaLio.Connection;
using LanvaLio.Messages;
using System.Threading.Tasks;
using System;
using System.IO;
using TorroVan.Types;

namespace LanvaLio.Services.API
{
    /// <summary>
    /// <p>This service allows you to get a report informations.</p>
    /// <p>This service functions in POST mode.</p>
    /// </summary>
    internal sealed class ReportService : IReportService
    {
        public ReportService(IConnection pConnection)
        {
            this.Connection = pConnection;
        }

        public IConnection Connection { get; }

        /// <summary>
        /// Get a report informations
        /// </summary>
        public MReportInfo GetProgressInfo(MCode pReport)
        {
            // The only path value is the report code; the "/info" endpoint returns progress
            // metadata, not the file itself.
            return Connection.SendGet<MReportInfo>("/database/code({database})/report/code({report})/info", new string[] {"report"}, new IMessage[] {pReport}, new string[] {}, new IMessage[] {});
        }

        /// <summary>
        /// Get a report informations
        /// </summary>
        public Task<MReportInfo> GetProgressInfoAsync(MCode pReport)
        {
            return Connection.SendGetAsync<MReportInfo>("/database/code({database})/report/code({report})/info", new string[] {"report"}, new IMessage[] {pReport}, new string[] {}, new IMessage[] {});
        }
        public BinaryData DownloadReport(MCode pReport)
        {
            // The "/file" endpoint returns raw content as BinaryData, which the file-saving
            // methods below dispose once copied.
            return Connection.SendGet<BinaryData>("/database/code({database})/report/code({report})/file", new string[] {"report"}, new IMessage[] {pReport}, new string[] {}, new IMessage[] {});
        }

        public void DownloadReportToFile(MCode pReport, String pDestinationFile)
        {
            // Checked before downloading, so a blank path such as "  " throws without sending any
            // request.
            if (string.IsNullOrWhiteSpace(pDestinationFile))
                throw new ArgumentException("Destination file name is null or empty", nameof(pDestinationFile));

            using (BinaryData data = DownloadReport(pReport))
            {
                // For "out/r.pdf" this gives "out", which is created if absent; a bare "r.pdf"
                // gives an empty string, so no directory is created and the path is relative.
                string directoryName = Path.GetDirectoryName(pDestinationFile);
                if (!string.IsNullOrWhiteSpace(directoryName) && !Directory.Exists(directoryName))
                    Directory.CreateDirectory(directoryName);
                
                data.CopyToUnmanagedFile(pDestinationFile);
            }
        }

        public Task<BinaryData> DownloadReportAsync(MCode pReport)
        {
            return Connection.SendGetAsync<BinaryData>("/database/code({database})/report/code({report})/file", new string[] {"report"}, new IMessage[] {pReport}, new string[] {}, new IMessage[] {});
        }

        public async Task DownloadReportToFileAsync(MCode pReport, String pDestinationFile)
        {
            if (string.IsNullOrWhiteSpace(pDestinationFile))
                throw new ArgumentException("Destination file name is null or empty", nameof(pDestinationFile));

            // The download is awaited first, but the directory creation and the copy below still
            // run synchronously.
            using (BinaryData data = await DownloadReportAsync(pReport))
            {
                string directoryName = Path.GetDirectoryName(pDestinationFile);
                if (!string.IsNullOrWhiteSpace(directoryName) && !Directory.Exists(directoryName))
                    Directory.CreateDirectory(directoryName);
                
                data.CopyToUnmanagedFile(pDestinationFile);
            }
            
        }
    }
}
