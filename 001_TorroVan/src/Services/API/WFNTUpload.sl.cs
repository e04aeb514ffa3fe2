using TorroVan.Types;
using TorroVan.Messages;
using TorroVan.LowLevel;

namespace TorroVan.Services.API
{
    /// <summary>
    /// Utility class that contains all facilities related to workflow upload task .
    /// </summary>
    public class WFNTUpload
    {
        /// <summary>
        /// Private constructor: only static calls live here.
        /// </summary>
        private WFNTUpload () {}

        /// <summary>
        /// Calls API /database/code({database})/wfntupload/code({taskId})/upload (POST).
        /// </summary>
        public static MWFEventLogDetailUpload Upload (
            MCode taskId_,
            MWFTaskUploadData data_,
            Connection connection_)
        {
            // Sent as multipart, unlike the other task reports, since the body carries upload
            // data.
            return connection_.SendPostMultipart<MWFEventLogDetailUpload> (
                    "/database/code({database})/wfntupload/code({taskId})/upload",
                    new string[] { "taskId", },
                    new IMessage[] { taskId_, },
                    data_
                );
        }
    }
}
