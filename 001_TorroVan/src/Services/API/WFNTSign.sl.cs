using TorroVan.Types;
using TorroVan.Messages;
using TorroVan.LowLevel;

namespace TorroVan.Services.API
{
    /// <summary>
    /// Utility class that contains all facilities related to workflow sign task .
    /// </summary>
    public class WFNTSign
    {
        /// <summary>
        /// Private constructor: only static calls live here.
        /// </summary>
        private WFNTSign () {}

        /// <summary>
        /// Calls API /database/code({database})/wfntsign/code({taskId})/sign (POST).
        /// </summary>
        public static MWFEventLogDetailSign Sign (
            MCode taskId_,
            MWFTaskSign data_,
            Connection connection_)
        {
            // The reply is the event log detail recorded for the signing.
            return connection_.SendPost<MWFEventLogDetailSign> (
                    "/database/code({database})/wfntsign/code({taskId})/sign",
                    new string[] { "taskId", },
                    new IMessage[] { taskId_, },
                    data_
                );
        }
    }
}
