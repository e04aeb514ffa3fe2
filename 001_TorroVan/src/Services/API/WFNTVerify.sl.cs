using TorroVan.Types;
using TorroVan.Messages;
using TorroVan.LowLevel;

namespace TorroVan.Services.API
{
    /// <summary>
    /// Utility class that contains all facilities related to workflow node task verify.
    /// </summary>
    public class WFNTVerify
    {
        /// <summary>
        /// Private constructor: only static calls live here.
        /// </summary>
        private WFNTVerify () {}

        /// <summary>
        /// Calls API /database/code({database})/wfntverify/trycompletetask({taskId}) (GET).
        /// </summary>
        public static MBool TryToCompleteTask (
            MCode taskId_,
            Connection connection_)
        {
            // The task code sits inside "trycompletetask(...)" rather than "code(...)"; the
            // placeholder name must still be "taskId".
            return connection_.SendGet<MBool> (
                    "/database/code({database})/wfntverify/trycompletetask({taskId})",
                    new string[] { "taskId", },
                    new IMessage[] { taskId_, },
                    new string[] { },
                    new IMessage[] { }
                );
        }

        /// <summary>
        /// Calls API /database/code({database})/wfntverify (POST).
        /// </summary>
        public static MBool CreateVerifyTask (
            MCode task_,
            Connection connection_)
        {
            // The task code is the body of this POST, not a path value.
            return connection_.SendPost<MBool> (
                    "/database/code({database})/wfntverify",
                    new string[] { },
                    new IMessage[] { },
                    task_
                );
        }
    }
}
