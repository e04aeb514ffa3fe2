using System.Collections.Generic;
using NLog;
using Newtonsoft.Json;
using System.Threading.Tasks;
using LanvaLio.Connection;
using LanvaLio.Exceptions;
using LanvaLio.Messages;

namespace LanvaLio.Services.API
{
    /// <summary>
    /// Logging service.
    /// </summary>
    sealed class LoggingService : ILoggingService, IService
    {
        /// <summary>
        /// Construct an instance of this object using the given connection.
        /// </summary>
        /// <param name="pConnection">The connection.</param>
        public LoggingService(IConnection pConnection)
        {
            // The connection is stored as given. A null value would only fail on the first
            // request.
            Connection = pConnection;
        }

        /// <summary>
        /// The connection to the server.
        /// </summary>
        public IConnection Connection { get; }

        /// <summary>
        /// Counts the number of logging entries which match the given criteria.
        /// </summary>
        /// <param name="pCriteria">The criteria against which to count the objects.</param>
        /// <returns>An integer object containing the count.</returns>
        public MInteger Count(MLoggingSearchCriteria pCriteria)
        {
            // "format" set to count selects a numeric reply from the logging route. The names and
            // values arrays are paired by position.
            return Connection.SendGet<MInteger>("/database/code({database})/logging",
                new string[0], new IMessage[0],
                new string[] { "format", "criteria" },
                new IMessage[] { new MCode("count"), pCriteria });
        }

        /// <summary>
        /// Counts the number of logging entries which match the given criteria.
        /// </summary>
        /// <param name="pCriteria">The criteria against which to count the objects.</param>
        /// <returns>An integer object containing the count.</returns>
        public Task<MInteger> CountAsync(MLoggingSearchCriteria pCriteria)
        {
            // This uses the same URL as SearchAsync; only the format code selects the reply shape.
            return Connection.SendGetAsync<MInteger>("/database/code({database})/logging",
                new string[0], new IMessage[0],
                new string[] { "format", "criteria" },
                new IMessage[] { new MCode("count"), pCriteria });
        }

        /// <summary>
        /// Search for logging entries which match the given criteria.
        /// </summary>
        /// <param name="pCriteria">The criteria against which to match the logging entries.</param>
        /// <returns>The matching logging entries.</returns>
        public IList<MLoggingShortData> Search(MLoggingSearchCriteria pCriteria)
        {
            // Search returns the short form of each entry. Load is needed to get a full
            // MLoggingData.
            return Connection.SendGet<IList<MLoggingShortData>>("/database/code({database})/logging",
                new string[0], new IMessage[0],
                new string[] { "format", "criteria" },
                new IMessage[] { new MCode("info"), pCriteria });
        }

        /// <summary>
        /// Search for logging entries which match the given criteria.
        /// </summary>
        /// <param name="pCriteria">The criteria against which to match the logging entries.</param>
        /// <returns>The matching logging entries.</returns>
        public Task<IList<MLoggingShortData>> SearchAsync(MLoggingSearchCriteria pCriteria)
        {
            // The two query arrays must remain aligned: "format" goes with the info code and
            // "criteria" with the filter.
            return Connection.SendGetAsync<IList<MLoggingShortData>>("/database/code({database})/logging",
                new string[0], new IMessage[0],
                new string[] { "format", "criteria" },
                new IMessage[] { new MCode("info"), pCriteria });
        }

        /// <summary>
        /// Loads a message from the log and returns its content.
        /// </summary>
        /// <param name="pLogging">The message code.</param>
        /// <returns>The logging entry.</returns>
        public MLoggingData Load(MCode pLogging)
        {
            // The "logging" name fills the {logging} placeholder with the entry code.
            return Connection.SendGet<MLoggingData>("/database/code({database})/logging/code({logging})",
                new string[] { "logging" }, new IMessage[] { pLogging },
                new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Loads a message from the log and returns its content.
        /// </summary>
        /// <param name="pLogging">The message code.</param>
        /// <returns>The logging entry.</returns>
        public Task<MLoggingData> LoadAsync(MCode pLogging)
        {
            // This is the same request as Load, with empty query arrays.
            return Connection.SendGetAsync<MLoggingData>("/database/code({database})/logging/code({logging})",
                new string[] { "logging" }, new IMessage[] { pLogging },
                new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Save the logging configuration.
        /// </summary>
        /// <param name="pConfiguration">The logging configuration.</param>
        public void SaveConfiguration(MLoggingConfiguration pConfiguration)
        {
            // The configuration is saved with PUT, not the POST used for other updates. The whole
            // configuration object is sent as the body.
            Connection.SendPut<object>("/database/code({database})/logging/configuration",
                new string[0], new IMessage[0],
                pConfiguration);
        }

        /// <summary>
        /// Save the logging configuration.
        /// </summary>
        /// <param name="pConfiguration">The logging configuration.</param>
        public Task SaveConfigurationAsync(MLoggingConfiguration pConfiguration)
        {
            // This is the same PUT as SaveConfiguration, returned as a task.
            return Connection.SendPutAsync<object>("/database/code({database})/logging/configuration",
                new string[0], new IMessage[0],
                pConfiguration);
        }

        /// <summary>
        /// Reads the logging configuration.
        /// </summary>
        /// <returns>The logging configuration.</returns>
        public MLoggingConfiguration LoadConfiguration()
        {
            // This reads the same "/logging/configuration" path that SaveConfiguration writes to.
            // It takes no path or query arguments.
            return Connection.SendGet<MLoggingConfiguration>("/database/code({database})/logging/configuration",
                new string[0], new IMessage[0],
                new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Reads the logging configuration.
        /// </summary>
        /// <returns>The logging configuration.</returns>
        public Task<MLoggingConfiguration> LoadConfigurationAsync()
        {
            // This is the same request as LoadConfiguration, returned as a task.
            return Connection.SendGetAsync<MLoggingConfiguration>("/database/code({database})/logging/configuration",
                new string[0], new IMessage[0],
                new string[0], new IMessage[0]);
        }
    }
}
