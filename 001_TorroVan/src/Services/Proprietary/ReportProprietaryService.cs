/*
 * Forwards IReportService calls to the static TorroVan.Services.API.Report methods with the stored
 * Connection. For the MCode given, GetProgressInfo returns an MReportInfo and DownloadReport
 * returns the report as BinaryData.
 */
using TorroVan.LowLevel;
using TorroVan.Messages;
using TorroVan.Types;

namespace TorroVan.Services.Proprietary
{
	internal class ReportProprietaryService : IReportService
	{
		private Connection dcc;

		public ReportProprietaryService(Connection dcc)
		{
			this.dcc = dcc;
		}

		public MReportInfo GetProgressInfo(MCode tmpthisinstance)
		{
			return TorroVan.Services.API.Report.GetProgressInfo(tmpthisinstance, this.dcc);
		}

		public BinaryData DownloadReport(MCode tmpthisinstance)
		{
			return TorroVan.Services.API.Report.DownloadReport(tmpthisinstance, this.dcc);
		}
	}
}
