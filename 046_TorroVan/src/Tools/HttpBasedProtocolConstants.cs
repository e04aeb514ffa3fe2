namespace TorroVan.Tools
{
    /// <summary>
    /// Class for constants that are shared by protocol stacks that use the HTTP protocol. By
    /// including this public class it is simpler to write an automatic service selection algorithm.
    /// </summary>
    public class HttpBasedProtocolConstants
    {
        /// <summary>
        /// Http header for database name
        /// </summary>
        public const string HTTP_HEADER_FOR_DATABASE_NAME = "Database";

        /// <summary>
        /// Http header for language
        /// </summary>
        public const string HTTP_HEADER_FOR_LANGUAGE = "Language";

        /// <summary>
        /// Http header for credentials type
        /// </summary>
        public const string HTTP_HEADER_FOR_CREDENTIALS_TYPE = "LoginType";

        /// <summary>
        /// Http header for user name
        /// </summary>
        public const string HTTP_HEADER_FOR_USER_NAME = "User";

        /// <summary>
        /// Http header for substituted operator
        /// </summary>
        public const string HTTP_HEADER_FOR_SUBSTITUTED_OPERATOR = "Delegate";

        /// <summary>
        /// Http header for user credentials
        /// </summary>
        public const string HTTP_HEADER_FOR_USER_CREDENTIALS = "Credentials";

        /// <summary>
        /// HTTP based IRIS Next Api End
        /// </summary>
        public const string HTTP_API_SBM = "api/sbm";

        /// <summary>
        /// Base path of the REST endpoint, next to the SBM endpoint above.
        /// </summary>
        public const string HTTP_API_REST = "api/rest";

        /// <summary>
        /// HTTP POST
        /// </summary>
        public const string HTTP_METHOD_POST = "POST";

        /// <summary>
        /// HTTP Content Type for HTTP binding
        /// </summary>
        public const string HTTP_CONTENT_TYPE = "application/TorroVan-protocol";

        /// <summary>
        /// Default timeout.
        /// </summary>
        public const int DEFAULT_TIMEOUT = 100000;
    }
}
