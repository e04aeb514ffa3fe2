/*
 * Server login request naming the authentication method, the login and that method's
 * configuration. The copy constructor clones each of the three through its runtime type, so a
 * derived configuration class survives the copy. Each such type needs a constructor that accepts
 * an instance of itself.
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
	public partial class MServerLoginData : IMessage {
		[JsonProperty(PropertyName = "method")]
		public MCode Method;
		[JsonProperty(PropertyName = "login")]
		public MLogin Login;
		/// <summary>
		/// Declared as a base type; the concrete configuration class is whatever instance is
		/// assigned here.
		/// </summary>
		[JsonProperty(PropertyName = "configuration")]
		public MAuthenticationMethodConfigurationBase Configuration;
		
		public MServerLoginData() {
			this.InitializeSpecificFields();
		}
		
		public MServerLoginData(MServerLoginData toCopy) {
			this.Method = toCopy.Method != null? (MCode)Activator.CreateInstance(toCopy.Method.GetType(), new object[] { toCopy.Method }): null;
			this.Login = toCopy.Login != null? (MLogin)Activator.CreateInstance(toCopy.Login.GetType(), new object[] { toCopy.Login }): null;
			this.Configuration = toCopy.Configuration != null? (MAuthenticationMethodConfigurationBase)Activator.CreateInstance(toCopy.Configuration.GetType(), new object[] { toCopy.Configuration }): null;
		}
		
		public virtual void Initialize() {
			this.InitializeSpecificFields();
		}
		
		private void InitializeSpecificFields() {
		}
	}
}
#pragma warning restore 1591
