using System.Collections.Generic;

namespace TorroVan.LowLevel
{
    /// <summary>
    /// Class that contain all informations related to a connection to a SDS server
    /// </summary>
    public class ConnectionInformations
    {
        /// <summary>
        /// Fields are set only by the constructors and exposed read-only, so connection details
        /// cannot change after construction.
        /// </summary>
        private string server;
        private string database;
        private string login;
        private string password;
        private string onBehalfOf;
        /// <summary>
        /// Connection pooling flag, given to both constructors.
        /// </summary>
        private bool pooled;
        private string language;
        /// <summary>
        /// Readable only inside the library through the internal Trusted property.
        /// </summary>
        private bool trusted;

        /// <summary>
        /// Server certificates that can be used for trusted connexion
        /// </summary>
        public List<string> TrustedCertificates { get; private set; } = new List<string>();

        #region Properties
        /// <summary>
        /// Server adress
        /// </summary>
        public string Server
        {
            // Read-only; every property here returns the value set at construction.
            get { return server; }
        }

        /// <summary>
        /// Database name
        /// </summary>
        public string DataBase
        {
            get { return database; }
        }

        /// <summary>
        /// Login for classic connection
        /// </summary>
        public string Login
        {
            get { return login; }
        }

        /// <summary>
        /// Password for classic connection
        /// </summary>
        public string Password
        {
            // Held as plain text in memory for the life of the object.
            get { return password; }
        }

        /// <summary>
        /// User key to use on behalf of during connection (usually encrypted)
        /// </summary>
        public string OnBehalfOf
        {
            get { return onBehalfOf; }
        }

        /// <summary>
        /// Connection pooling
        /// </summary>
        public bool Pooled
        {
            get { return pooled; }
        }

        /// <summary>
        /// Connection language
        /// </summary>
        public string Language
        {
            get { return language; }
        }

        /// <summary>
        /// Trusted identification elements
        /// </summary>
        internal bool Trusted
        {
            // Internal, so code outside the library cannot see whether the connection is trusted.
            get { return trusted; }
        }

        #endregion
        #region constructors
        /// <summary>
        /// Build a new ConnectionInformation instance
        /// </summary>
        /// <param name="server">Server address</param>
        /// <param name="pooled">Connection pooling</param>
        public ConnectionInformations(string server, bool pooled)
        {
            // Short form: database, login, password, onBehalfOf and language stay null.
            this.server = server;
            this.pooled = pooled;
            // The short form always gives an untrusted connection.
            this.trusted = false;
        }

        /// <summary>
        /// Build a new ConnectionInformation instance
        /// </summary>
        /// <param name="server">Server address</param>
        /// <param name="database">Requested database</param>
        /// <param name="login">Login addressed</param>
        /// <param name="password">Password</param>
        /// <param name="onBehalfOf">User key to use on behalf of</param>
        /// <param name="pooled">Connection pooling</param>
        /// <param name="language">Language for labels</param>
        /// <param name="trusted"> Indicates if it is a trusted connection</param>
        public ConnectionInformations(string server, string database, string login, string password, string onBehalfOf, bool pooled, string language, bool trusted)
        {
            // Every value is stored as given, with no check for null or empty strings.
            this.server = server;
            this.database = database;
            this.login = login;
            this.password = password;
            this.onBehalfOf = onBehalfOf;
            this.pooled = pooled;
            this.language = language;
            this.trusted = trusted;
        }
        #endregion
    }
}
