using System;
using Newtonsoft.Json;
using LanvaLio;

namespace LanvaLio.Messages {
	/// <summary>Message MAuthenticationMethodConfigurationLDAP </summary>
	[Serializable]
	public class MAuthenticationMethodConfigurationLDAP : MAuthenticationMethodConfigurationBase {
		
		/// <summary>Empty constructor</summary>
		public MAuthenticationMethodConfigurationLDAP() {
			// ConnectionMainPort starts at 389, and every nullable setting starts null.
			this.InitializeSpecificFields();
		}
		
		/// <summary>Copy constructor</summary>
		/// <param name="toCopy">the object to copy</param>
		public MAuthenticationMethodConfigurationLDAP(MAuthenticationMethodConfigurationLDAP toCopy) : base(toCopy) {
			this.ConnectionMainServer = toCopy.ConnectionMainServer;
			// The main port is required (int), while the alternate port can be null (int?).
			this.ConnectionMainPort = toCopy.ConnectionMainPort;
			this.ConnectionAlternateServer = toCopy.ConnectionAlternateServer;
			this.ConnectionAlternatePort = toCopy.ConnectionAlternatePort;
			this.ConnectionUser = toCopy.ConnectionUser;
			this.ConnectionPassword = toCopy.ConnectionPassword;
			this.UserRoot = toCopy.UserRoot;
			this.UserQuery = toCopy.UserQuery;
			this.UserSubtree = toCopy.UserSubtree;
			this.UserPattern = toCopy.UserPattern;
			this.UserAttributePassword = toCopy.UserAttributePassword;
			this.UserAttributePasswordDigest = toCopy.UserAttributePasswordDigest;
			this.UserAttributePasswordDigestEncoding = toCopy.UserAttributePasswordDigestEncoding;
			// The enum settings are nullable, so null means the value is not set.
			this.Referrals = toCopy.Referrals;
			this.AuthenticationLevel = toCopy.AuthenticationLevel;
			this.Protocol = toCopy.Protocol;
			this.AliasDereference = toCopy.AliasDereference;
			this.ContextFactory = toCopy.ContextFactory;
		}
		
		//-->ConnectionMainServer
		/// <summary>Property ConnectionMainServer </summary>
		[JsonProperty(PropertyName = "connectionMainServer")]
		public string ConnectionMainServer { get; set; }
		//<--ConnectionMainServer

		
		//-->ConnectionMainPort
		/// <summary>Property ConnectionMainPort </summary>
		[JsonProperty(PropertyName = "connectionMainPort")]
		public int ConnectionMainPort { get; set; }
		//<--ConnectionMainPort

		
		//-->ConnectionAlternateServer
		/// <summary>Property ConnectionAlternateServer </summary>
		[JsonProperty(PropertyName = "connectionAlternateServer")]
		public string ConnectionAlternateServer { get; set; }
		//<--ConnectionAlternateServer

		
		//-->ConnectionAlternatePort
		/// <summary>Property ConnectionAlternatePort </summary>
		[JsonProperty(PropertyName = "connectionAlternatePort")]
		public int? ConnectionAlternatePort { get; set; }
		//<--ConnectionAlternatePort

		
		//-->ConnectionUser
		/// <summary>Property ConnectionUser </summary>
		[JsonProperty(PropertyName = "connectionUser")]
		public string ConnectionUser { get; set; }
		//<--ConnectionUser

		
		//-->ConnectionPassword
		/// <summary>Property ConnectionPassword </summary>
		[JsonProperty(PropertyName = "connectionPassword")]
		public string ConnectionPassword { get; set; }
		//<--ConnectionPassword

		
		//-->UserRoot
		/// <summary>Property UserRoot </summary>
		[JsonProperty(PropertyName = "userRoot")]
		public string UserRoot { get; set; }
		//<--UserRoot

		
		//-->UserQuery
		/// <summary>Property UserQuery </summary>
		[JsonProperty(PropertyName = "userQuery")]
		public string UserQuery { get; set; }
		//<--UserQuery

		
		//-->UserSubtree
		/// <summary>Property UserSubtree </summary>
		[JsonProperty(PropertyName = "userSubtree")]
		public bool? UserSubtree { get; set; }
		//<--UserSubtree

		
		//-->UserPattern
		/// <summary>Property UserPattern </summary>
		[JsonProperty(PropertyName = "userPattern")]
		public string UserPattern { get; set; }
		//<--UserPattern

		
		//-->UserAttributePassword
		/// <summary>Property UserAttributePassword </summary>
		[JsonProperty(PropertyName = "userAttributePassword")]
		public string UserAttributePassword { get; set; }
		//<--UserAttributePassword

		
		//-->UserAttributePasswordDigest
		/// <summary>Property UserAttributePasswordDigest </summary>
		[JsonProperty(PropertyName = "userAttributePasswordDigest")]
		public string UserAttributePasswordDigest { get; set; }
		//<--UserAttributePasswordDigest

		
		//-->UserAttributePasswordDigestEncoding
		/// <summary>Property UserAttributePasswordDigestEncoding </summary>
		[JsonProperty(PropertyName = "userAttributePasswordDigestEncoding")]
		public string UserAttributePasswordDigestEncoding { get; set; }
		//<--UserAttributePasswordDigestEncoding

		
		//-->Referrals
		/// <summary>Property Referrals </summary>
		[JsonProperty(PropertyName = "referrals")]
		public ELDAPReferralsHandling? Referrals { get; set; }
		//<--Referrals

		
		//-->AuthenticationLevel
		/// <summary>Property AuthenticationLevel </summary>
		[JsonProperty(PropertyName = "authenticationLevel")]
		public ELDAPAuthenticationLevel? AuthenticationLevel { get; set; }
		//<--AuthenticationLevel

		
		//-->Protocol
		/// <summary>Property Protocol </summary>
		[JsonProperty(PropertyName = "protocol")]
		public ELDAPProtocol? Protocol { get; set; }
		//<--Protocol

		
		//-->AliasDereference
		/// <summary>Property AliasDereference </summary>
		[JsonProperty(PropertyName = "aliasDereference")]
		public ELDAPAliasDereference? AliasDereference { get; set; }
		//<--AliasDereference

		
		//-->ContextFactory
		/// <summary>Property ContextFactory </summary>
		[JsonProperty(PropertyName = "contextFactory")]
		public string ContextFactory { get; set; }
		//<--ContextFactory

				
		/// <summary>Method Initialize</summary>
		public override void Initialize() {
			// The base reset runs first, then the port default.
			base.Initialize();
			this.InitializeSpecificFields();
		}
		
		/// <summary>Method InitializeSpecificFields, to be manually implemented</summary>
		private void InitializeSpecificFields() {
		    // 389 is the standard LDAP port, used until another port is set.
		    this.ConnectionMainPort = 389;
		}
	}
}
