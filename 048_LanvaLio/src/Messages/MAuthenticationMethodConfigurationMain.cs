using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using LanvaLio;

namespace LanvaLio.Messages {
	/// <summary>Message MAuthenticationMethodConfigurationMain </summary>
	[Serializable]
	public class MAuthenticationMethodConfigurationMain : IMessage {
		
		/// <summary>Empty constructor</summary>
		public MAuthenticationMethodConfigurationMain() {
			// ExternalEnabled starts false.
			this.InitializeSpecificFields();
		}
		
		/// <summary>Copy constructor</summary>
		/// <param name="toCopy">the object to copy</param>
		public MAuthenticationMethodConfigurationMain(MAuthenticationMethodConfigurationMain toCopy) {
			// DefaultMethod is copied by runtime type.
			this.DefaultMethod = (null != toCopy.DefaultMethod ? (MCode)Activator.CreateInstance(toCopy.DefaultMethod.GetType(), toCopy.DefaultMethod) : null);
			this.ExternalEnabled = toCopy.ExternalEnabled;
			this.ExternalPassword = toCopy.ExternalPassword;
			// A new list of the same strings; a null ExternalIPs list throws.
			this.ExternalIPs = new List<string>(toCopy.ExternalIPs);
		}
		
		//-->DefaultMethod
		/// <summary>Property DefaultMethod </summary>
		[JsonProperty(PropertyName = "defaultMethod")]
		public MCode DefaultMethod { get; set; }
		//<--DefaultMethod

		
		//-->ExternalEnabled
		/// <summary>Property ExternalEnabled </summary>
		[JsonProperty(PropertyName = "externalEnabled")]
		public bool ExternalEnabled { get; set; }
		//<--ExternalEnabled

		
		//-->ExternalPassword
		/// <summary>Property ExternalPassword </summary>
		[JsonProperty(PropertyName = "externalPassword")]
		public string ExternalPassword { get; set; }
		//<--ExternalPassword

		
		//-->ExternalIPs
		/// <summary>Property ExternalIPs </summary>
		[JsonProperty(PropertyName = "externalIPs")]
		public IList<string> ExternalIPs { get; set; } = new List<string>();
		//<--ExternalIPs

				
		/// <summary>Method Initialize</summary>
		public virtual void Initialize() {
			this.InitializeSpecificFields();
		}
		
		/// <summary>Method InitializeSpecificFields, to be manually implemented</summary>
		private void InitializeSpecificFields() {
		    // Initialize also resets ExternalEnabled to false.
		    this.ExternalEnabled = false;
		}
	}
}
