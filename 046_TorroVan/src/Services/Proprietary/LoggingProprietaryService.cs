using TorroVan.LowLevel;
using TorroVan.Messages;

// namespace
namespace TorroVan.Services.Proprietary
{
    /// <summary>
    /// Logging service
    /// </summary>
    internal sealed class LoggingProprietaryService
        : ILoggingService, IService
    {
        #region constructors

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="pConnection">Connection to WEB tier to use for asking services</param>
        public LoggingProprietaryService(ConnectionWeb pConnection)
        {
            // store connection
            this.Connection = pConnection;
        }

        #endregion

        #region properties

        /// <summary>
        /// Connection to WEB tier to use for asking services
        /// </summary>
        public ConnectionWeb Connection { get; }

        #endregion


        /// <summary>
        /// Count logging according to search criteria
        /// </summary>
        /// <param name="pCriteria">Search criteria</param>
        /// <returns>Number of Logging searched</returns>
        public MInteger Count(MLoggingSearchCriteria pCriteria)
        {
            // ask web tier
            return this.Connection.SendGet<MInteger>("/database/code({database})/logging", new string[0], new IMessage[0], new string[] { "format", "criteria" }, new IMessage[] { new MCode("count"), pCriteria });
        }

        /// <summary>
        /// Search logging according to search criteria
        /// </summary>
        /// <param name="pCriteria">Search criteria</param>
        /// <returns>Logging searched</returns>
        public System.Collections.Generic.IList<MLoggingShortData> Search(MLoggingSearchCriteria pCriteria)
        {
            // ask web tier
            return this.Connection.SendGet<System.Collections.Generic.IList<MLoggingShortData>>("/database/code({database})/logging", new string[0], new IMessage[0], new string[] { "format", "criteria" }, new IMessage[] { new MCode("info"), pCriteria });
        }

        /// <summary>
        /// Load logging data
        /// </summary>
        /// <param name="pLogging">Id of logging to load</param>
        /// <returns>Informations on logging</returns>
        public MLoggingData Load(MCode pLogging)
        {
            // ask web tier
            return this.Connection.SendGet<MLoggingData>("/database/code({database})/logging/code({logging})", new string[] { "logging" }, new IMessage[] { pLogging }, new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Set loggin configuration
        /// </summary>
        /// <param name="pConfiguration">Definition of configuration to set</param>
        public void SaveConfiguration(MLoggingConfiguration pConfiguration)
        {
            // ask web tier
            this.Connection.SendPut<object>("/database/code({database})/logging/configuration", new string[0], new IMessage[0], pConfiguration);
        }

        /// <summary>
        /// Get logging configuration
        /// </summary>
        /// <returns>Configuration getted</returns>
        public MLoggingConfiguration LoadConfiguration()
        {
            // ask web tier
            return this.Connection.SendGet<MLoggingConfiguration>("/database/code({database})/logging/configuration", new string[0], new IMessage[0], new string[0], new IMessage[0]);
        }
    }
}
