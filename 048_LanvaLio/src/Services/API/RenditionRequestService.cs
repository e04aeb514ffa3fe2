using System.Collections.Generic;
using LanvaLio.Connection;
using LanvaLio.Messages;
using System.Threading.Tasks;
//!!! Do not modify, this code is generated !!!

namespace LanvaLio.Services.API
{
    /// <summary>
    /// <p>This service allows you to manage the rendition requests currently handled in your system.</p>
    /// <p>It shows you how many requests you currently have on your system, with which status, and it allows you to search in this requests and order further generation.</p>
    /// <p>This service functions in POST mode.</p>
    /// </summary>
    internal sealed class RenditionRequestService : IRenditionRequestService
    {
        /// <summary>
        /// The service holds no state besides the connection, so one instance can serve every call
        /// made through that connection.
        /// </summary>
        public RenditionRequestService(IConnection pConnection)
        {
            // The connection is stored as given and never checked, so a null connection only fails
            // at the first request.
            this.Connection = pConnection;
        }

        public IConnection Connection { get; }

        /// <summary>
        /// Get ongoing requests count
        /// </summary>
        public MInteger Count(MRenditionRequestSearchCriteria pCriteria)
        {
            // The same route serves Search and Count; only the "format" query value, here "count",
            // makes the server return a number instead of a list.
            return Connection.SendGet<MInteger>("/database/code({database})/renditionrequest", new string[] {}, new IMessage[] {}, new string[] {"format", "criteria"}, new IMessage[] {new MCode("count"), pCriteria});
        }

        /// <summary>
        /// Get ongoing requests count
        /// </summary>
        public Task<MInteger> CountAsync(MRenditionRequestSearchCriteria pCriteria)
        {
            // Shares the route of SearchAsync; the "count" format value is what turns the reply
            // into an integer.
            return Connection.SendGetAsync<MInteger>("/database/code({database})/renditionrequest", new string[] {}, new IMessage[] {}, new string[] {"format", "criteria"}, new IMessage[] {new MCode("count"), pCriteria});
        }
        /// <summary>
        /// Rendition request detail
        /// </summary>
        public MRenditionRequestInfo Load(MCode pRenditionrequest)
        {
            // The request code fills the {renditionrequest} placeholder, paired by position with
            // the name array, so both arrays must keep the same order and length.
            return Connection.SendGet<MRenditionRequestInfo>("/database/code({database})/renditionrequest/code({renditionrequest})", new string[] {"renditionrequest"}, new IMessage[] {pRenditionrequest}, new string[] {}, new IMessage[] {});
        }

        /// <summary>
        /// Rendition request detail
        /// </summary>
        public Task<MRenditionRequestInfo> LoadAsync(MCode pRenditionrequest)
        {
            return Connection.SendGetAsync<MRenditionRequestInfo>("/database/code({database})/renditionrequest/code({renditionrequest})", new string[] {"renditionrequest"}, new IMessage[] {pRenditionrequest}, new string[] {}, new IMessage[] {});
        }
        /// <summary>
        /// Get the list of all available <see cref="MRenditionRequestInfo"/>
        /// </summary>
        public IList<MRenditionRequestInfo> Search(MRenditionRequestSearchCriteria pCriteria)
        {
            // Uses the "info" format on the same route as Count; the criteria go as a query value,
            // so this is a GET even though the service works in POST mode.
            return Connection.SendGet<IList<MRenditionRequestInfo>>("/database/code({database})/renditionrequest", new string[] {}, new IMessage[] {}, new string[] {"format", "criteria"}, new IMessage[] {new MCode("info"), pCriteria});
        }

        /// <summary>
        /// Get the list of all available <see cref="MRenditionRequestInfo"/>
        /// </summary>
        public Task<IList<MRenditionRequestInfo>> SearchAsync(MRenditionRequestSearchCriteria pCriteria)
        {
            // The route and criteria match CountAsync, and only the "info" format decides that a
            // list comes back.
            return Connection.SendGetAsync<IList<MRenditionRequestInfo>>("/database/code({database})/renditionrequest", new string[] {}, new IMessage[] {}, new string[] {"format", "criteria"}, new IMessage[] {new MCode("info"), pCriteria});
        }
        /// <summary>
        /// Retry all failed requests
        /// </summary>
        public void RetryAll()
        {
            // No body is sent and the reply is typed as object, since the caller gets nothing
            // back.
            Connection.SendPost<object>("/database/code({database})/renditionrequest/retryall", new string[] {}, new IMessage[] {}, null);
        }

        /// <summary>
        /// Retry all failed requests
        /// </summary>
        public Task RetryAllAsync()
        {
            return Connection.SendPostAsync<object>("/database/code({database})/renditionrequest/retryall", new string[] {}, new IMessage[] {}, null);
        }
        /// <summary>
        /// Cancel all rendition requests in error or waiting for processing.
        /// </summary>
        public void CancelAll()
        {
            // Acts on every request in error or waiting at once, with no criteria to narrow it.
            Connection.SendPost<object>("/database/code({database})/renditionrequest/cancelall", new string[] {}, new IMessage[] {}, null);
        }

        /// <summary>
        /// Cancel all rendition requests in error or waiting for processing.
        /// </summary>
        public Task CancelAllAsync()
        {
            return Connection.SendPostAsync<object>("/database/code({database})/renditionrequest/cancelall", new string[] {}, new IMessage[] {}, null);
        }
        /// <summary>
        /// Load rendition request configuration.
        /// </summary>
        public MRenditionRequestConfiguration LoadConfiguration()
        {
            // The configuration has no code in the route, so there is one configuration per
            // database.
            return Connection.SendGet<MRenditionRequestConfiguration>("/database/code({database})/renditionrequest/configuration", new string[] {}, new IMessage[] {}, new string[] {}, new IMessage[] {});
        }

        /// <summary>
        /// Load rendition request configuration.
        /// </summary>
        public Task<MRenditionRequestConfiguration> LoadConfigurationAsync()
        {
            return Connection.SendGetAsync<MRenditionRequestConfiguration>("/database/code({database})/renditionrequest/configuration", new string[] {}, new IMessage[] {}, new string[] {}, new IMessage[] {});
        }
        /// <summary>
        /// Save rendition request configuration.
        /// </summary>
        public void SaveConfiguration(MRenditionRequestConfiguration pConfiguration)
        {
            // Saving uses PUT on the same route that Load reads, so the whole configuration object
            // is sent and stands in for the stored one.
            Connection.SendPut<object>("/database/code({database})/renditionrequest/configuration", new string[] {}, new IMessage[] {}, pConfiguration);
        }

        /// <summary>
        /// Save rendition request configuration.
        /// </summary>
        public Task SaveConfigurationAsync(MRenditionRequestConfiguration pConfiguration)
        {
            return Connection.SendPutAsync<object>("/database/code({database})/renditionrequest/configuration", new string[] {}, new IMessage[] {}, pConfiguration);
        }
        /// <summary>
        /// Retry a failed rendition request.
        /// </summary>
        public void Retry(MCode pRenditionrequest)
        {
            // The request code is the only input; the body stays null because the route itself
            // names the action.
            Connection.SendPost<object>("/database/code({database})/renditionrequest/code({renditionrequest})/retry", new string[] {"renditionrequest"}, new IMessage[] {pRenditionrequest}, null);
        }

        /// <summary>
        /// Retry a failed rendition request.
        /// </summary>
        public Task RetryAsync(MCode pRenditionrequest)
        {
            return Connection.SendPostAsync<object>("/database/code({database})/renditionrequest/code({renditionrequest})/retry", new string[] {"renditionrequest"}, new IMessage[] {pRenditionrequest}, null);
        }
        /// <summary>
        /// Cancel a rendition request in error or waiting for processing.
        /// </summary>
        public void Cancel(MCode pRenditionrequest)
        {
            // The server only cancels requests in error or waiting, as the summary states.
            Connection.SendPost<object>("/database/code({database})/renditionrequest/code({renditionrequest})/cancel", new string[] {"renditionrequest"}, new IMessage[] {pRenditionrequest}, null);
        }

        /// <summary>
        /// Cancel a rendition request in error or waiting for processing.
        /// </summary>
        public Task CancelAsync(MCode pRenditionrequest)
        {
            return Connection.SendPostAsync<object>("/database/code({database})/renditionrequest/code({renditionrequest})/cancel", new string[] {"renditionrequest"}, new IMessage[] {pRenditionrequest}, null);
        }
    }
}
