using System.Threading.Tasks;

using LanvaLio.Messages;
using TorroVan.Types;

namespace LanvaLio.Services
{
    /// <summary>
    /// Reporting service.
    /// </summary>
    public interface IReportService : IService
    {
		/// <summary>
		/// Gets the progress info.
		/// </summary>
		/// <returns>The progress info.</returns>
		/// <param name="pInstance">P instance.</param>
		MReportInfo GetProgressInfo(MCode pInstance);

        /// <summary>
        /// Gets the progress info asynchronous.
        /// </summary>
        /// <returns>The progress info asynchronous.</returns>
        /// <param name="pInstance">P instance.</param>
        Task<MReportInfo> GetProgressInfoAsync(MCode pInstance);

		/// <summary>
		/// Downloads the report.
		/// </summary>
		/// <returns>The report.</returns>
		/// <param name="pInstance">P instance.</param>
		BinaryData DownloadReport(MCode pInstance);

        /// <summary>
        /// Downloads the report asynchronous.
        /// </summary>
        /// <returns>The report asynchronous.</returns>
        /// <param name="pInstance">P instance.</param>
        Task<BinaryData> DownloadReportAsync(MCode pInstance);

		/// <summary>
		/// Downloads the report to file.
		/// </summary>
		/// <param name="pInstance">P instance.</param>
		/// <param name="pDestinationFile">P destination file.</param>
		void DownloadReportToFile(MCode pInstance, string pDestinationFile);

        /// <summary>
        /// Downloads the report asynchronous.
        /// </summary>
        /// <returns>The report asynchronous.</returns>
        /// <param name="pInstance">P instance.</param>
        /// <param name="pDestinationFile">P destination file.</param>
        Task DownloadReportToFileAsync(MCode pInstance, string pDestinationFile);

    }
}
