/*
 * Adds connection settings, two web configuration strings and three flags on group sync and
 * creation at logon to the authentication method configuration base. ConnectionGrantType is meant
 * to hold one of the constant codes, "C" or "U". The default setup turns SyncGroups on and leaves
 * the other two flags false. Serialized instances carry this class's name under the inherited
 * "sdstype" property.
 */
using Newtonsoft.Json;
using System;

namespace TorroVan.Messages
{
	[Serializable]
	public class MAuthenticationMethodConfigurationKeycloak : MAuthenticationMethodConfigurationBase
	{
		/// <summary>
		/// The constant CONNECTIONGRANTTYPE_CLIENT_SECRET.
		/// </summary>
		public static readonly string CONNECTIONGRANTTYPE_CLIENT_SECRET = "C";
		/// <summary>
		/// The constant CONNECTIONGRANTTYPE_USER_PASSWORD.
		/// </summary>
		public static readonly string CONNECTIONGRANTTYPE_USER_PASSWORD = "U";
		/// <summary>
		/// The constant ALL_CONNECTIONGRANTTYPE.
		/// </summary>
		public static readonly string[] ALL_CONNECTIONGRANTTYPE = { CONNECTIONGRANTTYPE_CLIENT_SECRET, CONNECTIONGRANTTYPE_USER_PASSWORD };

		[JsonProperty( PropertyName = "connectionURL" )]
		public string ConnectionURL;
		/// <summary>
		/// A plain string, so any value, including null, is stored and serialized as given;
		/// ALL_CONNECTIONGRANTTYPE holds the two codes "C" and "U".
		/// </summary>
		[JsonProperty( PropertyName = "connectionGrantType" )]
		public string ConnectionGrantType;
		[JsonProperty( PropertyName = "connectionRealm" )]
		public string ConnectionRealm;
		[JsonProperty( PropertyName = "connectionClientId" )]
		public string ConnectionClientId;
		[JsonProperty( PropertyName = "connectionClientSecret" )]
		public string ConnectionClientSecret;
		[JsonProperty( PropertyName = "connectionUserName" )]
		public string ConnectionUserName;
		[JsonProperty( PropertyName = "connectionUserPassword" )]
		public string ConnectionUserPassword;
		[JsonProperty( PropertyName = "oidcWebConfiguration" )]
		public string OidcWebConfiguration;
		[JsonProperty( PropertyName = "samlWebConfiguration" )]
		public string SamlWebConfiguration;
		[JsonProperty( PropertyName = "syncGroups" )]
		public bool SyncGroups;
		[JsonProperty( PropertyName = "allowCreationAtLogon" )]
		public bool AllowCreationAtLogon;
		[JsonProperty( PropertyName = "syncGroupsAtEachLogon" )]
		public bool SyncGroupsAtEachLogon;

		public MAuthenticationMethodConfigurationKeycloak() { InitializeSpecificFields(); }

		public MAuthenticationMethodConfigurationKeycloak( MAuthenticationMethodConfigurationKeycloak toCopy ) : base( toCopy )
		{
			// Copies every field by value. Strings are immutable, so sharing them with the source
			// is equivalent to copying.
			ConnectionURL = toCopy.ConnectionURL;
			ConnectionGrantType = toCopy.ConnectionGrantType;
			ConnectionRealm = toCopy.ConnectionRealm;
			ConnectionClientId = toCopy.ConnectionClientId;
			ConnectionClientSecret = toCopy.ConnectionClientSecret;
			ConnectionUserName = toCopy.ConnectionUserName;
			ConnectionUserPassword = toCopy.ConnectionUserPassword;
			OidcWebConfiguration = toCopy.OidcWebConfiguration;
			SamlWebConfiguration = toCopy.SamlWebConfiguration;
			SyncGroups = toCopy.SyncGroups;
			AllowCreationAtLogon = toCopy.AllowCreationAtLogon;
			SyncGroupsAtEachLogon = toCopy.SyncGroupsAtEachLogon;

		}

		/// <summary>
		/// After base setup, only SyncGroups is forced back to true; AllowCreationAtLogon and
		/// SyncGroupsAtEachLogon keep whatever values the instance already had.
		/// </summary>
		public override void Initialize() { base.Initialize(); InitializeSpecificFields(); }

		private void InitializeSpecificFields()
		{
			SyncGroups = true;
		}
	}
}
