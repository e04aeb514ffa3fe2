/*
 * Drives the rendition request queue of the current database through a Connection. Count and
 * Search share one path and one criteria object and differ only in the format query value: "count"
 * yields an MInteger and "info" yields the info list. Queue-wide actions and per-request actions
 * are POSTs with a null body, and the configuration is read with GET and written back with PUT on
 * the same path.
 */
using System.Collections.Generic;
using TorroVan.LowLevel;
using TorroVan.Messages;

namespace TorroVan.Services.API
{
    public class RenditionRequest
    {
        /// <summary>
        /// Private, so the class is never instantiated and only its static calls are used.
        /// </summary>
        private RenditionRequest()
        {
        }

        public static MInteger Count(MRenditionRequestSearchCriteria criteria_, Connection connection_)
        {
            // Query names and values pair by position, giving format=count and criteria=criteria_.
            return connection_.SendGet<MInteger>("/database/code({database})/renditionrequest", new string[0], new IMessage[0], new []{"format", "criteria"}, new IMessage[]{new MCode("count"), criteria_});
        }

        public static IList<MRenditionRequestInfo> Search(MRenditionRequestSearchCriteria criteria_, Connection connection_)
        {
            return connection_.SendGet<IList<MRenditionRequestInfo>>("/database/code({database})/renditionrequest", new string[0], new IMessage[0], new []{"format", "criteria"}, new IMessage[]{new MCode("info"), criteria_});
        }

        public static void RetryAll(Connection connection_)
        {
            // No body is needed; the action is named by the path alone, which carries no request
            // code.
            connection_.SendPost<object>("/database/code({database})/renditionrequest/retryall", new string[0], new IMessage[0], null);
        }

        public static void CancelAll(Connection connection_)
        {
            connection_.SendPost<object>("/database/code({database})/renditionrequest/cancelall", new string[0], new IMessage[0], null);
        }

        public static MRenditionRequestConfiguration LoadConfiguration(Connection connection_)
        {
            return connection_.SendGet<MRenditionRequestConfiguration>("/database/code({database})/renditionrequest/configuration", new string[0], new IMessage[0], new string[0], new IMessage[0]);
        }

        public static void SaveConfiguration(MRenditionRequestConfiguration configuration_, Connection connection_)
        {
            connection_.SendPut<object>("/database/code({database})/renditionrequest/configuration", new string[0], new IMessage[0], configuration_);
        }

        public static void Retry(MCode renditionrequest_, Connection connection_)
        {
            // The request's code fills code({renditionrequest}); the reply is discarded because
            // the type argument is object.
            connection_.SendPost<object>("/database/code({database})/renditionrequest/code({renditionrequest})/retry", new []{"renditionrequest"}, new IMessage[]{renditionrequest_}, null);
        }

        public static void Cancel(MCode renditionrequest_, Connection connection_)
        {
            connection_.SendPost<object>("/database/code({database})/renditionrequest/code({renditionrequest})/cancel", new []{"renditionrequest"}, new IMessage[]{renditionrequest_}, null);
        }
    
    }
}
