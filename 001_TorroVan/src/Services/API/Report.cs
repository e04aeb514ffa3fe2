/*
 * Reads a report from the current database by its MCode: GetProgressInfo returns MReportInfo from
 * the /info subpath, and DownloadReport returns the /file subpath as BinaryData.
 */
using TorroVan.LowLevel;
using TorroVan.Messages;
using TorroVan.Types;

namespace TorroVan.Services.API
{
    public class Report
    {
        /// <summary>
        /// Private, so the class holds only static calls.
        /// </summary>
        private Report()
        {
        }

        public static MReportInfo GetProgressInfo(MCode report_, Connection connection_)
        {
            return connection_.SendGet<MReportInfo>("/database/code({database})/report/code({report})/info", new []{"report"}, new IMessage[]{report_}, new string[0], new IMessage[0]);
        }

        public static BinaryData DownloadReport(MCode report_, Connection connection_)
        {
            return connection_.SendGet<BinaryData>("/database/code({database})/report/code({report})/file", new []{"report"}, new IMessage[]{report_}, new string[0], new IMessage[0]);
        }
    
    }
}
