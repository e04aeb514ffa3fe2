using TorroVan.Types;
using TorroVan.Messages;
using TorroVan.LowLevel;

namespace TorroVan.Services.API
{
    /// <summary>
    /// Utility class that contains all facilities related to workflow node task dispatch.
    /// </summary>
    public class WFNTDispatch
    {
        /// <summary>
        /// Private constructor: only static calls live here.
        /// </summary>
        private WFNTDispatch () {}

        /// <summary>
        /// Calls API /database/code({database})/wfntdispatch/code({nodeTokenId})/report (POST).
        /// </summary>
        public static MWFEventLogDetailDispatch Report (
            MCode nodeTokenId_,
            MWFTaskDispatch data_,
            Connection connection_)
        {
            // This path is keyed by a node token code, not a task code as the other task calls
            // are.
            return connection_.SendPost<MWFEventLogDetailDispatch> (
                    "/database/code({database})/wfntdispatch/code({nodeTokenId})/report",
                    new string[] { "nodeTokenId", },
                    new IMessage[] { nodeTokenId_, },
                    data_
                );
        }
    }
}
