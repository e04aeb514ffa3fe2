/*
 * Both members take a report MCode; one returns progress info and the other the report bytes.
 */
using TorroVan.LowLevel;
using TorroVan.Messages;
using TorroVan.Types;

namespace TorroVan.Services
{
    public interface IReportService : IService
    {
        MReportInfo GetProgressInfo(MCode tmpthisinstance);
        BinaryData DownloadReport(MCode tmpthisinstance);
    }
}
