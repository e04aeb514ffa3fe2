namespace LanvaLio.Messages
{
    using LanvaLio.Enums;
    using LanvaLio.Extensions;
	using System;



    /// <summary>
    /// Login request. It names the database, the user and password, the language, and optionally a
    /// user whose identity the session takes.
    /// </summary>
    [Serializable]
    public class MLogin : IMessage
    {
        /// <summary>
        /// The default constructor
        /// </summary>
        public MLogin()
        {
            // Default constructor for deserialization. Every field starts null.
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor. Creates a new MLogin exactly like the original one.
        /// </summary>
        /// <param name="toCopy">
        /// The original MLogin instance to copy
        /// </param>
        public MLogin(MLogin toCopy)
        {
            // MCode fields are rebuilt, and strings and the nullable enum copy by value, so the
            // copy shares nothing mutable with the source.
            this.User = (toCopy.User == null ? null : (MCode)Activator.CreateInstance(toCopy.User.GetType(), toCopy.User));
            // The password is copied as plain text into the new instance.
            this.Password = toCopy.Password;
            this.Database = (toCopy.Database == null ? null : (MCode)Activator.CreateInstance(toCopy.Database.GetType(), toCopy.Database));
            this.Language = toCopy.Language;
            this.OnBehalfOf = (toCopy.OnBehalfOf == null ? null : (MCode)Activator.CreateInstance(toCopy.OnBehalfOf.GetType(), toCopy.OnBehalfOf));
        }

        /// <summary>
        /// Create a login request used to authenticate against UIF. See IMessage
        /// </summary>
        /// <param name="database">
        /// The name of the database to connect
        /// </param>
        /// <param name="userName">
        /// The user name to login with
        /// </param>
        /// <param name="password">
        /// The password of the user to login with
        /// </param>
        /// <param name="language">
        /// The language of the user to login with
        /// </param>
        /// <param name="onBehalfOf">
        /// The user on whose behalf the login is taking place. Only an admin can do this.
        /// This means that the session will be open on behalf of user userName, but with Identity set to the user onBehalfOf.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// Is thrown when database parameter is null
        /// </exception>
        public MLogin(String database, String userName, String password, String language, String onBehalfOf = null)
        {
            // Only database is checked for null. A null userName still produces an MCode whose
            // Code is null.
            if (database == null)
            {
                throw new System.ArgumentNullException("database");
            }

            // The database name is wrapped in an MCode because the wire format carries codes, not
            // bare strings.
            this.Database = new MCode { Code = database };
            this.User = new MCode { Code = userName };
            this.Password = password;
            // An empty or whitespace-only language falls back to English. Any other text is turned
            // into an ELanguage by ParseEnumMemberValue, and that call decides what happens to an
            // unknown value.
            this.Language = (String.IsNullOrWhiteSpace(language) ? ELanguage.English : (ELanguage)language.ParseEnumMemberValue<String>(typeof(ELanguage)));
            // Whitespace-only is treated like null, so an empty string never becomes an OnBehalfOf
            // code and no identity switch is requested.
            this.OnBehalfOf = (String.IsNullOrWhiteSpace(onBehalfOf) ? null : new MCode { Code = onBehalfOf });
        }

        /// <summary>
        /// Create a DIDRoot login request used to authenticate against UIF. See IMessage.
        /// </summary>
        /// <param name="userName">
        /// The user name to login with
        /// </param>
        /// <param name="password">
        /// The password of the user to login with
        /// </param>
        /// <param name="language">
        /// The language of the user to login with
        /// </param>
        /// <remarks>
        /// Do not login as DIDRoot directly on the database, instead register a designation: config:diddesigs
        /// </remarks>
        public MLogin(String userName, String password, String language)
        {
            // Same language rule as the other constructor: blank text means English.
            this.Language = (String.IsNullOrWhiteSpace(language) ? ELanguage.English : (ELanguage)language.ParseEnumMemberValue<String>(typeof(ELanguage)));
            // Database and OnBehalfOf stay null in this form, so the request names no database.
            this.User = new MCode(userName);
            this.Password = password;
        }

        /// <summary>
        /// The user name to login with
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "user")]
        public MCode User { get; set; }

        /// <summary>
        /// The password of the user to login with
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "password")]
        public String Password { get; set; }

        /// <summary>
        /// The name of the database to connect
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "database")]
        public MCode Database { get; set; }

        /// <summary>
        /// The language of the user to login with
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "language")]
        public ELanguage? Language { get; set; }

        /// <summary>
        /// The user on whose behalf the login is taking place. Only an admin can do this.
        /// This means that the session will be open on behalf of user userName, but with Identity set to the user onBehalfOf.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "onBehalfOf")]
        public MCode OnBehalfOf { get; set; }

        /// <summary>
        /// See IMessage.Initialize
        /// </summary>
        public virtual void Initialize()
        {
            // The fields are left as they are. Initialize does not clear the credentials.
            this.InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {

        }

    }
}
