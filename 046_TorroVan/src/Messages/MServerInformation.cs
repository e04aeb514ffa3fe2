/*
 * Server information message: application name and version strings, an internal version, flags for
 * SaaS and SSO, and a mode string. Every field is a value type or an immutable string, so the copy
 * constructor's plain assignments give a fully independent copy.
 */
#pragma warning disable 1591

namespace TorroVan.Messages {
	using TorroVan.LowLevel;
	using TorroVan.Types;
	using System;
	using System.Net.Sockets;
	using System.Xml.Serialization;
	using Newtonsoft.Json;
	using Newtonsoft.Json.Linq;
	
	[global::System.Serializable()]
	public partial class MServerInformation : IMessage {
		[JsonProperty(PropertyName = "applicationName")]
		public string ApplicationName;
		[JsonProperty(PropertyName = "applicationVersion")]
		public string ApplicationVersion;
		[JsonProperty(PropertyName = "internalVersion")]
		public string InternalVersion;
		/// <summary>
		/// When the property is missing from the JSON, the flag keeps the bool default of false.
		/// </summary>
		[JsonProperty(PropertyName = "saas")]
		public bool Saas;
		[JsonProperty(PropertyName = "sso")]
		public bool Sso;
		[JsonProperty(PropertyName = "mode")]
		public string Mode;
		
		public MServerInformation() {
			this.InitializeSpecificFields();
		}
		
		public MServerInformation(MServerInformation toCopy) {
			this.ApplicationName = toCopy.ApplicationName;
			this.ApplicationVersion = toCopy.ApplicationVersion;
			this.InternalVersion = toCopy.InternalVersion;
			this.Saas = toCopy.Saas;
			this.Sso = toCopy.Sso;
			this.Mode = toCopy.Mode;
		}
		
		public virtual void Initialize() {
			this.InitializeSpecificFields();
		}
		
		private void InitializeSpecificFields() {
		}
	}
}
#pragma warning restore 1591
