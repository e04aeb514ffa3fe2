using System;
using Newtonsoft.Json;
using LanvaLio.Enums;

namespace LanvaLio.Messages
{
    /// <summary>
    /// Class MExternalTableListConnection
    /// </summary>
    [Serializable]
    public class MExternalTableListConnection : IMessage
    {
        /// <summary>
        /// Connection settings start with Dialect null, because the property is nullable, and all
        /// strings null. Nothing here is mandatory by default.
        /// </summary>
        public MExternalTableListConnection()
        {
            InitializeSpecificFields();

            //----------------------
            // Custom construction
            //----------------------

            //----------------------
        }

        /// <summary>
        /// Every member is a string or a nullable enum, so member-wise assignment gives an
        /// independent copy. The password is copied as-is along with the rest.
        /// </summary>
        public MExternalTableListConnection(MExternalTableListConnection toCopy)
        {
            // Copy construct members
            Dialect = toCopy.Dialect;
            // Driver and Url are copied verbatim, with no validation of their form.
            Driver = toCopy.Driver;
            // The URL string is shared by reference, which is equivalent to a copy because strings
            // are immutable.
            Url = toCopy.Url;
            // Credentials travel in this message just like the other settings.
            Username = toCopy.Username;
            // Password copied as plain text.
            Password = toCopy.Password;

            //----------------------
            // Copy construction
            //----------------------

            //----------------------
        }

        #region Properties

        /// <summary>
        /// Database dialect
        /// </summary>
        [JsonProperty(PropertyName = "dialect")]
        public EDatabaseDialect? Dialect { get; set; }

        /// <summary>
        /// JDBC Driver
        /// </summary>
        [JsonProperty(PropertyName = "driver")]
        public string Driver { get; set; }

        /// <summary>
        /// Database URL
        /// </summary>
        [JsonProperty(PropertyName = "url")]
        public string Url { get; set; }

        /// <summary>
        /// Username
        /// </summary>
        [JsonProperty(PropertyName = "username")]
        public string Username { get; set; }

        /// <summary>
        /// Password
        /// </summary>
        [JsonProperty(PropertyName = "password")]
        public string Password { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Used to initialize optional properties
        /// </summary>
        public virtual void Initialize()
        {
            // Re-applies defaults; this class defines none, so existing values are left untouched.
            InitializeSpecificFields();

            //----------------------
            // Custom Initialization
            //----------------------


            //----------------------
        }

        /// <summary>
        /// Initializes class specific fields
        /// <remarks>
        /// Use this method to initialize a Mandatory property with a default value.
        /// It will be called during construction or at deserialization time.
        /// </remarks>
        /// </summary>
        private void InitializeSpecificFields()
        {
            //----------------------
            // Field Initialization
            //----------------------

            // Each mandatory property shall be initialized to a valid default value too.


            //----------------------
        }

        #endregion
    }
}
