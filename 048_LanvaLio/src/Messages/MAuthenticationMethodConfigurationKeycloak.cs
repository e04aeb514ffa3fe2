using System;
using Newtonsoft.Json;
using LanvaLio;

namespace LanvaLio.Messages {
	/// <summary>Message MAuthenticationMethodConfigurationKeycloak </summary>
	[Serializable]
	public class MAuthenticationMethodConfigurationKeycloak : MAuthenticationMethodConfigurationBase {
		
		/// <summary>Empty constructor</summary>
		public MAuthenticationMethodConfigurationKeycloak() {
			// SyncGroups starts true, and the other flags start false.
			this.InitializeSpecificFields();
		}
		
		/// <summary>Copy constructor</summary>
		/// <param name="toCopy">the object to copy</param>
		public MAuthenticationMethodConfigurationKeycloak(MAuthenticationMethodConfigurationKeycloak toCopy) : base(toCopy) {
			// All fields are strings, enums or bools, so plain assignment makes an independent
			// copy.
			this.ConnectionURL = toCopy.ConnectionURL;
			this.ConnectionGrantType = toCopy.ConnectionGrantType;
			this.ConnectionRealm = toCopy.ConnectionRealm;
			this.ConnectionClientId = toCopy.ConnectionClientId;
			this.ConnectionClientSecret = toCopy.ConnectionClientSecret;
			this.ConnectionUserName = toCopy.ConnectionUserName;
			this.ConnectionUserPassword = toCopy.ConnectionUserPassword;
			this.OidcWebConfiguration = toCopy.OidcWebConfiguration;
			this.SamlWebConfiguration = toCopy.SamlWebConfiguration;
			this.SyncGroups = toCopy.SyncGroups;
			this.AllowCreationAtLogon = toCopy.AllowCreationAtLogon;
			this.SyncGroupsAtEachLogon = toCopy.SyncGroupsAtEachLogon;
		}
		
		//-->ConnectionURL
		/// <summary>Property ConnectionURL </summary>
		[JsonProperty(PropertyName = "connectionURL")]
		public string ConnectionURL { get; set; }
		//<--ConnectionURL

		
		//-->ConnectionGrantType
		/// <summary>Property ConnectionGrantType </summary>
		[JsonProperty(PropertyName = "connectionGrantType")]
		public EKeycloakConnectionGrantType ConnectionGrantType { get; set; }
		//<--ConnectionGrantType

		
		//-->ConnectionRealm
		/// <summary>Property ConnectionRealm </summary>
		[JsonProperty(PropertyName = "connectionRealm")]
		public string ConnectionRealm { get; set; }
		//<--ConnectionRealm

		
		//-->ConnectionClientId
		/// <summary>Property ConnectionClientId </summary>
		[JsonProperty(PropertyName = "connectionClientId")]
		public string ConnectionClientId { get; set; }
		//<--ConnectionClientId

		
		//-->ConnectionClientSecret
		/// <summary>Property ConnectionClientSecret </summary>
		[JsonProperty(PropertyName = "connectionClientSecret")]
		public string ConnectionClientSecret { get; set; }
		//<--ConnectionClientSecret

		
		//-->ConnectionUserName
		/// <summary>Property ConnectionUserName </summary>
		[JsonProperty(PropertyName = "connectionUserName")]
		public string ConnectionUserName { get; set; }
		//<--ConnectionUserName

		
		//-->ConnectionUserPassword
		/// <summary>Property ConnectionUserPassword </summary>
		[JsonProperty(PropertyName = "connectionUserPassword")]
		public string ConnectionUserPassword { get; set; }
		//<--ConnectionUserPassword

		
		//-->OidcWebConfiguration
		/// <summary>Property OidcWebConfiguration </summary>
		[JsonProperty(PropertyName = "oidcWebConfiguration")]
		public string OidcWebConfiguration { get; set; }
		//<--OidcWebConfiguration

		
		//-->SamlWebConfiguration
		/// <summary>Property SamlWebConfiguration </summary>
		[JsonProperty(PropertyName = "samlWebConfiguration")]
		public string SamlWebConfiguration { get; set; }
		//<--SamlWebConfiguration

		
		//-->SyncGroups
		/// <summary>Property SyncGroups </summary>
		[JsonProperty(PropertyName = "syncGroups")]
		public bool SyncGroups { get; set; }
		//<--SyncGroups

		
		//-->AllowCreationAtLogon
		/// <summary>Property AllowCreationAtLogon </summary>
		[JsonProperty(PropertyName = "allowCreationAtLogon")]
		public bool AllowCreationAtLogon { get; set; }
		//<--AllowCreationAtLogon

		
		//-->SyncGroupsAtEachLogon
		/// <summary>Property SyncGroupsAtEachLogon </summary>
		[JsonProperty(PropertyName = "syncGroupsAtEachLogon")]
		public bool SyncGroupsAtEachLogon { get; set; }
		//<--SyncGroupsAtEachLogon

				
		/// <summary>Method Initialize</summary>
		public override void Initialize() {
			// The base reset runs first, and then SyncGroups goes back to true.
			base.Initialize();
			this.InitializeSpecificFields();
		}
		
		/// <summary>Method InitializeSpecificFields, to be manually implemented</summary>
		private void InitializeSpecificFields() {
		    // The only default that differs from the type's zero value.
		    this.SyncGroups = true;
		}
	}
}
