using TorroVan.LowLevel;
using TorroVan.Messages;
using System.Collections.Generic;

namespace TorroVan.Services.Proprietary
{
    /// <summary>
    /// IRenditionRequest implementation
    /// </summary>
    internal sealed class RenditionRequestProprietaryService : IRenditionRequestService
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="pConnection">HTTP connection</param>
        public RenditionRequestProprietaryService(ConnectionWeb pConnection)
        {
            // All rendition request calls are scoped to this connection's database.
            Connection = pConnection;
        }

        /// <summary>
        /// HTTP connection
        /// </summary>
        public ConnectionWeb Connection { get; }

        /// <summary>
        /// Counts number of rendition requests that match the given set of search conditions
        /// </summary>
        /// <param name="pCriteria">Search criteria</param>
        /// <returns>Returns number of rendition requests that match the given search conditions</returns>
        public MInteger Count(MRenditionRequestSearchCriteria pCriteria)
        {
            // The arrays are sized 2 to hold the "format" and "criteria" pairs. Keep the sizes
            // equal to the number of entries.
            return Connection.SendGet<MInteger>("/database/code({database})/renditionrequest", new string[0], new IMessage[0], new string[2] { "format", "criteria" }, new IMessage[2] { new MCode("count"), pCriteria });
        }

        /// <summary>
        /// Loads a rendition request
        /// </summary>
        /// <param name="pRenditionrequest">Rendition request identifier</param>
        /// <returns>Returns the requested rendition request information</returns>
        public MRenditionRequestInfo Load(MCode pRenditionrequest)
        {
            // The path name "renditionrequest" must match the "{renditionrequest}" placeholder
            // exactly, including case.
            return Connection.SendGet<MRenditionRequestInfo>("/database/code({database})/renditionrequest/code({renditionrequest})", new string[1] { "renditionrequest" }, new IMessage[1] { pRenditionrequest }, new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Gets log information about rendition requests
        /// </summary>
        /// <param name="pCriteria">Search criteria on rendition requests</param>
        /// <returns>Returns a list of every rendition request info matching the given search conditions</returns>
        public IList<MRenditionRequestInfo> Search(MRenditionRequestSearchCriteria pCriteria)
        {
            // This is the same route and criteria as Count. The "info" format returns the matching
            // requests.
            return Connection.SendGet<IList<MRenditionRequestInfo>>("/database/code({database})/renditionrequest", new string[0], new IMessage[0], new string[2] { "format", "criteria" }, new IMessage[2] { new MCode("info"), pCriteria });
        }

        /// <summary>
        /// Retry all rendition requests
        /// </summary>
        public void RetryAll()
        {
            // There is no identifier and the body is null, so this retries every rendition request
            // in the database.
            Connection.SendPost<object>("/database/code({database})/renditionrequest/retryall", new string[0], new IMessage[0], null);
        }

        /// <summary>
        /// Cancel all rendition requests
        /// </summary>
        public void CancelAll()
        {
            // There is no identifier and the body is null, so this cancels every rendition request
            // in the database.
            Connection.SendPost<object>("/database/code({database})/renditionrequest/cancelall", new string[0], new IMessage[0], null);
        }

        /// <summary>
        /// Loads rendition request information
        /// </summary>
        /// <returns>Return rendition request information</returns>
        public MRenditionRequestConfiguration LoadConfiguration()
        {
            // The configuration route takes no identifier, so there is one configuration per
            // database.
            return Connection.SendGet<MRenditionRequestConfiguration>("/database/code({database})/renditionrequest/configuration", new string[0], new IMessage[0], new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Saves rendition request information
        /// </summary>
        /// <param name="pConfiguration">Rendition request configuration</param>
        public void SaveConfiguration(MRenditionRequestConfiguration pConfiguration)
        {
            // This uses PUT with the full configuration as the body, paired with the GET in
            // LoadConfiguration.
            Connection.SendPut<object>("/database/code({database})/renditionrequest/configuration", new string[0], new IMessage[0], pConfiguration);
        }

        /// <summary>
        /// Retries a failed request for rendition
        /// </summary>
        /// <param name="pRenditionrequest">Rendition request identifier</param>
        public void Retry(MCode pRenditionrequest)
        {
            // The action is chosen by the "/retry" suffix. The body is null.
            Connection.SendPost<object>("/database/code({database})/renditionrequest/code({renditionrequest})/retry", new string[1] { "renditionrequest" }, new IMessage[1] { pRenditionrequest }, null);
        }

        /// <summary>
        /// Cancels an active rendition request
        /// </summary>
        /// <param name="pRenditionrequest">Rendition request identifier</param>
        public void Cancel(MCode pRenditionrequest)
        {
            // This shares Retry's binding, with a "/cancel" suffix.
            Connection.SendPost<object>("/database/code({database})/renditionrequest/code({renditionrequest})/cancel", new string[1] { "renditionrequest" }, new IMessage[1] { pRenditionrequest }, null);
        }
    }
}
