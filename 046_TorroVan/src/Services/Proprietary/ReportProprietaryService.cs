using TorroVan.LowLevel;
using TorroVan.Messages;
using TorroVan.Types;
using System;
using System.IO;

namespace TorroVan.Services.Proprietary
{
    /// <summary>
    /// IReport implementation
    /// </summary>
    internal sealed class ReportProprietaryService : IReportService
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="pConnection">HTTP connection</param>
        public ReportProprietaryService(ConnectionWeb pConnection)
        {
            // Report calls are scoped to this connection's database.
            Connection = pConnection;
        }

        /// <summary>
        /// HTTP connection
        /// </summary>
        public ConnectionWeb Connection { get; }

        /// <summary>
        /// Gets report information
        /// </summary>
        /// <param name="pReport">Report identifier</param>
        /// <returns>Returns report information</returns>
        public MReportInfo GetProgressInfo(MCode pReport)
        {
            // This reads progress through the "/info" sub-route, separate from the "/file"
            // download, so it can be polled before downloading.
            return Connection.SendGet<MReportInfo>("/database/code({database})/report/code({report})/info", new string[1] { "report" }, new IMessage[1] { pReport }, new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Downloads a report
        /// </summary>
        /// <param name="pReport">Report identifier</param>
        /// <returns>Returns a binary containing the requested report</returns>
        public BinaryData DownloadReport(MCode pReport)
        {
            // The report content comes back as BinaryData, which the caller must dispose.
            return Connection.SendGet<BinaryData>("/database/code({database})/report/code({report})/file", new string[1] { "report" }, new IMessage[1] { pReport }, new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Downloads a report as a file
        /// </summary>
        /// <param name="pReport">Report identifier</param>
        /// <param name="pDestinationFile">Destination file where the report should be copied to</param>
        public void DownloadReportToFile(MCode pReport, string pDestinationFile)
        {
            // The path is checked before any request, so a blank destination never triggers a
            // download.
            if (string.IsNullOrWhiteSpace(pDestinationFile))
            {
                throw new ArgumentException("Destination file name is null or empty", "pDestinationFile");
            }
            // The using block disposes the downloaded data even if creating the directory or
            // copying throws.
            using (BinaryData binaryData = DownloadReport(pReport))
            {
                // For a bare file name such as "report.pdf", the directory name is empty. Nothing
                // is created, and the file is written relative to the current directory.
                string directoryName = Path.GetDirectoryName(pDestinationFile);
                if (!string.IsNullOrWhiteSpace(directoryName) && !Directory.Exists(directoryName))
                {
                    // CreateDirectory also creates any missing parent folders.
                    Directory.CreateDirectory(directoryName);
                }
                binaryData.CopyToUnmanagedFile(pDestinationFile);
            }
        }
    }
}
