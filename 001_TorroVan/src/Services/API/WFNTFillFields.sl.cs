using TorroVan.Types;
using TorroVan.Messages;
using TorroVan.LowLevel;

namespace TorroVan.Services.API
{
    /// <summary>
    /// Utility class that contains all facilities related to workflow fill fields task.
    /// </summary>
    public class WFNTFillFields
    {
        /// <summary>
        /// Private constructor: only static calls live here.
        /// </summary>
        private WFNTFillFields () {}

        /// <summary>
        /// Calls API /database/code({database})/wfntfillfields/code({taskId})/fillfields (POST).
        /// </summary>
        public static MWFEventLogDetailFillFields FillFields (
            MCode taskId_,
            MWFFillFieldsSaveData data_,
            Connection connection_)
        {
            // The reply is the event log detail recorded for the filled fields.
            return connection_.SendPost<MWFEventLogDetailFillFields> (
                    "/database/code({database})/wfntfillfields/code({taskId})/fillfields",
                    new string[] { "taskId", },
                    new IMessage[] { taskId_, },
                    data_
                );
        }
    }
}
