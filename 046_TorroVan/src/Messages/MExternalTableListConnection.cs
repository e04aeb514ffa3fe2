using TorroVan.LowLevel;
using Newtonsoft.Json;
using System;

namespace TorroVan.Messages
{
    /// <summary>
    /// Physical external connection.
    /// </summary>
    [Serializable]
    public class MExternalTableListConnection : LowLevel.IMessage
    {
        #region Constants

        /// <summary>
        /// MS SQL Server compliant database
        /// </summary>
        public static readonly string DIALECT_MSSQL = "mssql";

        /// <summary>
        /// MS SQL Server compliant database using varchar
        /// </summary>
        public static readonly string DIALECT_MSSQL_VCHAR = "mssqlvchar";

        /// <summary>
        /// DB2 compliant database
        /// </summary>
        public static readonly string DIALECT_DB2 = "db2";

        /// <summary>
        /// PosgreSQL compliant database
        /// </summary>
        public static readonly string DIALECT_POSTGRESQL = "postgresql";

        /// <summary>
        /// Oracle compliant database
        /// </summary>
        public static readonly string DIALECT_ORACLE = "oracle";

        /// <summary>
        /// Oracle compliant database using varchar
        /// </summary>
        public static readonly string DIALECT_ORACLE_VCHAR = "oraclevchar";

        /// <summary>
        /// All possible dialect values
        /// </summary>
        public static readonly string[] ALL_DIALECT = { DIALECT_MSSQL, DIALECT_MSSQL_VCHAR, DIALECT_DB2, DIALECT_POSTGRESQL, DIALECT_ORACLE, DIALECT_ORACLE_VCHAR };

        #endregion Constants


        #region Public attributes

        /// <summary>
        /// The dialect.
        /// </summary>
        [JsonProperty("dialect")]
        public string Dialect;

        /// <summary>
        /// The driver.
        /// </summary>
        [JsonProperty("driver")]
        public string Driver;

        /// <summary>
        /// The url.
        /// </summary>
        [JsonProperty("url")]
        public string Url;

        /// <summary>
        /// User's name.
        /// </summary>
        [JsonProperty("username")]
        public string Username;

        /// <summary>
        /// User's password.
        /// </summary>
        [JsonProperty("password")]
        public string Password;

        #endregion Public attributes


        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        public MExternalTableListConnection()
        {
            // The copy constructor skips this call, so all values on a copy come from the source.
            InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        public MExternalTableListConnection(MExternalTableListConnection toCopy)
        {
            // The dialect is kept as a string, with ALL_DIALECT listing the six accepted values;
            // nothing here checks it.
            Dialect = toCopy.Dialect;
            Driver = toCopy.Driver;
            Url = toCopy.Url;
            Username = toCopy.Username;
            // The password is copied as plain text along with the other connection fields, and it
            // is serialized under "password" like any other field.
            Password = toCopy.Password;
        }

        #endregion Constructors


        #region Methods

        /// <summary>
        /// Initialize fields (with default values).
        /// </summary>
        public virtual void Initialize()
        {
            // Initialize runs the same defaults as the constructor, and subclasses can extend it
            // by overriding.
            InitializeSpecificFields();
        }

        /// <summary>
        /// Initialize specific fields (with default values).
        /// </summary>
        private void InitializeSpecificFields()
        {
        }

        #endregion Methods
    }
}
