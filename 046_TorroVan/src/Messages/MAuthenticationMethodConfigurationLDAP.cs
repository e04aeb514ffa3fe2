namespace TorroVan.Messages {
    
    using Newtonsoft.Json;
    using System;
    
    
    /// <summary>
    /// Authentication configuration for a method LDAP
    /// </summary>
    [System.SerializableAttribute()]
    public class MAuthenticationMethodConfigurationLDAP : MAuthenticationMethodConfigurationBase {
        
        /// <summary>
        /// The address of the main LDAP server (Mandatory)
        /// </summary>
        [JsonProperty(PropertyName = "connectionMainServer")]
        public string ConnectionMainServer;
        
        /// <summary>
        /// The port of the main LDAP server (Mandatory)
        /// </summary>
        [JsonProperty(PropertyName = "connectionMainPort")]
        public int ConnectionMainPort;
        
        /// <summary>
        /// The address of the alternate LDAP server
        /// </summary>
        [JsonProperty(PropertyName = "connectionAlternateServer")]
        public string ConnectionAlternateServer;
        
        /// <summary>
        /// The port of the alternate LDAP server
        /// </summary>
        [JsonProperty(PropertyName = "connectionAlternatePort")]
        public Nullable<int> ConnectionAlternatePort;
        
        /// <summary>
        /// User name (empty for anonymous)
        /// </summary>
        [JsonProperty(PropertyName = "connectionUser")]
        public string ConnectionUser;
        
        /// <summary>
        /// User password (empty for anonymous)
        /// </summary>
        [JsonProperty(PropertyName = "connectionPassword")]
        public string ConnectionPassword;
        
        /// <summary>
        /// User hierarchy root
        /// </summary>
        [JsonProperty(PropertyName = "userRoot")]
        public string UserRoot;
        
        /// <summary>
        /// LDAP Query -ignored when userPattern is used
        /// </summary>
        [JsonProperty(PropertyName = "userQuery")]
        public string UserQuery;
        
        /// <summary>
        /// Specifies the scope of the Query search. If true, apply a subtree search,
        /// If false apply a one level search. (Not to be used with the Pattern option)
        /// </summary>
        [JsonProperty(PropertyName = "userSubtree")]
        public Nullable<bool> UserSubtree;
        
        /// <summary>
        /// Pattern used to find what is the user path given the user login
        /// e.g. cn=%{0}, ou=human resource, ou=people, o=company ->
        /// if the connectionUser is ab12 we will search
        /// 'cn=ab12, ou=human resource, ou=people, o=company'
        /// note that the '%' symbol is optional and can be used to
        /// indicate a parameter position.
        /// </summary>
        [JsonProperty(PropertyName = "userPattern")]
        public string UserPattern;
        
        /// <summary>
        /// Name of the LDAP attribute associated to a user password.
        /// </summary>
        [JsonProperty(PropertyName = "userAttributePassword")]
        public string UserAttributePassword;
        
        /// <summary>
        /// Name of the LDAP attribute associated to a user password digest.
        /// </summary>
        [JsonProperty(PropertyName = "userAttributePasswordDigest")]
        public string UserAttributePasswordDigest;
        
        /// <summary>
        /// Encoding used in LDAP for password digest
        /// </summary>
        [JsonProperty(PropertyName = "userAttributePasswordDigestEncoding")]
        public string UserAttributePasswordDigestEncoding;
        
        /// <summary>
        /// What to do when the LDAP server sends back referrals.
        /// follow: Follows referral.
        /// ignore: ignore the referrals (returning the unfinished search result).
        /// throw: A referal exception is thrown.
        /// </summary>
        [JsonProperty(PropertyName = "referrals")]
        public string Referrals;
        
        /// <summary>
        /// Authentication level applied during the authentication of the
        /// user with the LDAP server.
        /// none: perform an authentication using anonymous user (no name and no password).
        /// simple: perform a standard authentication with user name and password. the password is
        /// sent in clear in the authentication operation.
        /// strong: perform a SASL (Simple Authentication and Security Layers). (not implemented yet)
        /// </summary>
        [JsonProperty(PropertyName = "authenticationLevel")]
        public string AuthenticationLevel;
        
        /// <summary>
        /// Protocol used to communicate with the LDAP server.
        /// null: no specific protocol.
        /// SSL: use an LDAP server running Over SSL
        /// </summary>
        [JsonProperty(PropertyName = "protocol")]
        public string Protocol;
        
        /// <summary>
        /// How to dereference alias links (aka 'symbolic links')
        /// always: aliases should always be dereferenced.
        /// finding: to dereference when finding target of the search,but not for finding the rootobject
        /// never: aliases should not be dereferenced (default).
        /// searching: to dereference aliases when searching beneath the root object, but not when locating the root object.
        /// </summary>
        [JsonProperty(PropertyName = "aliasDereference")]
        public string AliasDereference;
        
        /// <summary>
        /// Override default LDAP context factory
        /// </summary>
        [JsonProperty(PropertyName = "contextFactory")]
        public string ContextFactory;
        
        /// <summary>
        /// Value accepted in Referrals
        /// </summary>
        public static readonly string REFERRALS_FOLLOW = "follow";

        /// <summary>
        /// Value accepted in Referrals
        /// </summary>
        public static readonly string REFERRALS_IGNORE = "ignore";

        /// <summary>
        /// Value accepted in Referrals
        /// </summary>
        public static readonly string REFERRALS_THROW = "throw";

        /// <summary>
        /// All values accepted in Referrals
        /// </summary>
        public static readonly string[] ALL_REFERRALS = new string[] {
                REFERRALS_FOLLOW,
                REFERRALS_IGNORE,
                REFERRALS_THROW};
        
        /// <summary>
        /// Value accepted in AuthenticationLevel
        /// </summary>
        public static readonly string AUTHENTICATIONLEVEL_NONE = "none";

        /// <summary>
        /// Value accepted in AuthenticationLevel
        /// </summary>
        public static readonly string AUTHENTICATIONLEVEL_SIMPLE = "simple";

        /// <summary>
        /// Value accepted in AuthenticationLevel
        /// </summary>
        public static readonly string AUTHENTICATIONLEVEL_STRONG = "strong";

        /// <summary>
        /// All values accepted in AuthenticationLevel
        /// </summary>
        public static readonly string[] ALL_AUTHENTICATIONLEVEL = new string[] {
                AUTHENTICATIONLEVEL_NONE,
                AUTHENTICATIONLEVEL_SIMPLE,
                AUTHENTICATIONLEVEL_STRONG};
        
        /// <summary>
        /// Value accepted in Protocol
        /// </summary>
        public static readonly string PROTOCOL_SSL = "SSL";

        /// <summary>
        /// All values accepted in Protocol
        /// </summary>
        public static readonly string[] ALL_PROTOCOL = new string[] {
                PROTOCOL_SSL};
        
        /// <summary>
        /// Value accepted in AliasDereference
        /// </summary>
        public static readonly string ALIASDEREFERENCE_ALWAYS = "always";

        /// <summary>
        /// Value accepted in AliasDereference
        /// </summary>
        public static readonly string ALIASDEREFERENCE_NEVER = "never";

        /// <summary>
        /// Value accepted in AliasDereference
        /// </summary>
        public static readonly string ALIASDEREFERENCE_FINDING = "finding";

        /// <summary>
        /// Value accepted in AliasDereference
        /// </summary>
        public static readonly string ALIASDEREFERENCE_SEARCHING = "searching";

        /// <summary>
        /// All values accepted in AliasDereference
        /// </summary>
        public static readonly string[] ALL_ALIASDEREFERENCE = new string[] {
                ALIASDEREFERENCE_ALWAYS,
                ALIASDEREFERENCE_NEVER,
                ALIASDEREFERENCE_FINDING,
                ALIASDEREFERENCE_SEARCHING};
        
        /// <summary>
        /// Create a new instance of MAuthenticationMethodConfigurationLDAP with default values
        /// </summary>
        public MAuthenticationMethodConfigurationLDAP() {
            this.InitializeSpecificFields();
        }
        
        /// <summary>
        /// Cloning constructor
        /// </summary>
        /// <param name="toCopy">Object of which we will copy the fields.</param>
        public MAuthenticationMethodConfigurationLDAP(MAuthenticationMethodConfigurationLDAP toCopy) : 
                base(toCopy) {
            // Copies the base fields first through the base cloning constructor, then the LDAP
            // fields. Every field here is a string, an int or a nullable struct, so plain
            // assignment gives an independent copy; strings are immutable.
            this.ConnectionMainServer = toCopy.ConnectionMainServer;
            // ConnectionMainPort is copied as the value it holds, not reset to 389, so a copy
            // keeps any non-default port.
            this.ConnectionMainPort = toCopy.ConnectionMainPort;
            this.ConnectionAlternateServer = toCopy.ConnectionAlternateServer;
            // A null alternate port stays null in the copy, which keeps "no alternate port"
            // distinct from port zero.
            this.ConnectionAlternatePort = toCopy.ConnectionAlternatePort;
            this.ConnectionUser = toCopy.ConnectionUser;
            // The password is copied as it stands; the copy carries the same secret as the source.
            this.ConnectionPassword = toCopy.ConnectionPassword;
            this.UserRoot = toCopy.UserRoot;
            this.UserQuery = toCopy.UserQuery;
            // A null UserSubtree stays null in the copy, a third state beside subtree (true) and
            // one level (false).
            this.UserSubtree = toCopy.UserSubtree;
            this.UserPattern = toCopy.UserPattern;
            this.UserAttributePassword = toCopy.UserAttributePassword;
            this.UserAttributePasswordDigest = toCopy.UserAttributePasswordDigest;
            this.UserAttributePasswordDigestEncoding = toCopy.UserAttributePasswordDigestEncoding;
            // Referrals, AuthenticationLevel, Protocol and AliasDereference are copied without
            // checking them against the ALL_ arrays, so a copy keeps any value the source held.
            this.Referrals = toCopy.Referrals;
            this.AuthenticationLevel = toCopy.AuthenticationLevel;
            this.Protocol = toCopy.Protocol;
            this.AliasDereference = toCopy.AliasDereference;
            this.ContextFactory = toCopy.ContextFactory;
        }

        /// <summary>
        /// Reinitialize the content of the current object
        /// </summary>
        public override void Initialize() {
            // Base first, then the LDAP defaults, so the LDAP defaults are applied last.
            base.Initialize();
            // Only ConnectionMainPort is reset here; the other LDAP fields keep their current
            // values after reinitialization.
            this.InitializeSpecificFields();
        }
        
        /// <summary>
        /// Initialize all the specific fields with default values
        /// </summary>
        private void InitializeSpecificFields() {
            // The default port is 389, the standard LDAP port. A client that sets Protocol to
            // "SSL" must set the port itself, because nothing here changes it.
            this.ConnectionMainPort = 389;
        }
    }
}
