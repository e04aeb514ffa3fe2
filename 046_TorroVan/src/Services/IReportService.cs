/*
 * For a report named by its MCode, these calls read progress information or download the contents
 * as binary data.
 */
using System.ServiceModel;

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
