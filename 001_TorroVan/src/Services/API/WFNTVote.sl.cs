using TorroVan.Types;
using TorroVan.Messages;
using TorroVan.LowLevel;

namespace TorroVan.Services.API
{
    /// <summary>
    /// Utility class that contains all facilities related to workflow node task vote.
    /// </summary>
    public class WFNTVote
    {
        /// <summary>
        /// Private constructor: only static calls live here.
        /// </summary>
        private WFNTVote () {}

        /// <summary>
        /// Calls API /database/code({database})/wfntvote/code({activeTaskId})/vote (POST).
        /// </summary>
        public static void Vote (
            MCode activeTaskId_,
            MWFNTVoteData data_,
            Connection connection_)
        {
            // Keyed by the active task code; nothing is returned.
            connection_.SendPost<object> (
                    "/database/code({database})/wfntvote/code({activeTaskId})/vote",
                    new string[] { "activeTaskId", },
                    new IMessage[] { activeTaskId_, },
                    data_
                );
        }
    }
}
