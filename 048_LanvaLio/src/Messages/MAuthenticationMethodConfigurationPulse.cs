using System;
using Newtonsoft.Json;
using LanvaLio;

namespace LanvaLio.Messages {
	/// <summary>Message MAuthenticationMethodConfigurationPulse </summary>
	[Serializable]
	public class MAuthenticationMethodConfigurationPulse : MAuthenticationMethodConfigurationBase {
		
		/// <summary>Empty constructor</summary>
		public MAuthenticationMethodConfigurationPulse() {
			// Realm starts null.
			this.InitializeSpecificFields();
		}
		
		/// <summary>Copy constructor</summary>
		/// <param name="toCopy">the object to copy</param>
		public MAuthenticationMethodConfigurationPulse(MAuthenticationMethodConfigurationPulse toCopy) : base(toCopy) {
			// Realm is a string, so plain assignment is enough.
			this.Realm = toCopy.Realm;
		}
		
		//-->Realm
		/// <summary>Property Realm </summary>
		[JsonProperty(PropertyName = "realm")]
		public string Realm { get; set; }
		//<--Realm

				
		/// <summary>Method Initialize</summary>
		public override void Initialize() {
			// The base reset runs before this type's defaults, which are currently none.
			base.Initialize();
			this.InitializeSpecificFields();
		}
		
		/// <summary>Method InitializeSpecificFields, to be manually implemented</summary>
		private void InitializeSpecificFields() {
		    //Specific field initialization can be manually added here
		}
	}
}
