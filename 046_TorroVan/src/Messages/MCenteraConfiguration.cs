/*
 * Engine configuration that adds a server string, an embedded file flag, a log file and a log
 * level to MEngineConfiguration. Default construction and Initialize set EmbeddedFile to false
 * after the base setup. The copy constructor skips that step and keeps the source's value,
 * including null.
 */
using System;
using TorroVan.LowLevel;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
    [Serializable]
    public class MCenteraConfiguration : MEngineConfiguration
    {
        #region Constants
        /// <summary>
        /// These run from 0 for off to 4 for debug. LogLevel is a nullable int, and nothing in this
        /// class checks it against this range.
        /// </summary>
        public static readonly int LOGLEVEL_OFF = 0;
        public static readonly int LOGLEVEL_ERROR = 1;
        public static readonly int LOGLEVEL_WARN = 2;
        public static readonly int LOGLEVEL_INFO = 3;
        public static readonly int LOGLEVEL_DEBUG = 4;
        #endregion

        #region Fields
        [JsonProperty(PropertyName = "server")]
        public string Server;

        [JsonProperty(PropertyName = "embeddedFile")]
        public Nullable<bool> EmbeddedFile;

        [JsonProperty(PropertyName = "logFile")]
        public string LogFile;

        [JsonProperty(PropertyName = "logLevel")]
        public Nullable<int> LogLevel;
        #endregion

        #region Constructors
        public MCenteraConfiguration() : base()
        {
            InitializeSpecificFields();
        }

        public MCenteraConfiguration(MCenteraConfiguration toCopy) : base(toCopy)
        {
            Server = toCopy.Server;
            EmbeddedFile = toCopy.EmbeddedFile;
            LogFile = toCopy.LogFile;
            LogLevel = toCopy.LogLevel;
        }
        #endregion

        #region Methods
        public override void Initialize()
        {
            base.Initialize();
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
            // Gives the flag a value, so a fresh configuration reads false instead of null;
            // LogLevel stays null until it is set.
            EmbeddedFile = false;
        }
        #endregion
    }
}
