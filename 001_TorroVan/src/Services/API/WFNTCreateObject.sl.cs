using TorroVan.Types;
using TorroVan.Messages;
using TorroVan.LowLevel;

namespace TorroVan.Services.API
{
    /// <summary>
    /// Utility class that contains all facilities related to workflow node task create object.
    /// </summary>
    public class WFNTCreateObject
    {
        /// <summary>
        /// Private constructor: only static calls live here.
        /// </summary>
        private WFNTCreateObject () {}

        /// <summary>
        /// Calls API /database/code({database})/wfntcreateobject/code({taskId})/report (POST).
        /// </summary>
        public static MWFEventLogDetailCreateObject Report (
            MCode taskId_,
            MCode objectId_,
            Connection connection_)
        {
            // The object code is the request body, not a path value; the task code fills {taskId}.
            return connection_.SendPost<MWFEventLogDetailCreateObject> (
                    "/database/code({database})/wfntcreateobject/code({taskId})/report",
                    new string[] { "taskId", },
                    new IMessage[] { taskId_, },
                    objectId_
                );
        }
    }
}
