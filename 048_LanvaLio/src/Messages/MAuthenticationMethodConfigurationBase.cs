using System;
using Newtonsoft.Json;
using LanvaLio;
using LanvaLio.Serialization.JsonAttributes;

namespace LanvaLio.Messages {
	/// <summary>Message MAuthenticationMethodConfigurationBase </summary>
	[Serializable]
	[JsonConverter(typeof(JsonSubtypes), "sdstype")]
	public abstract class MAuthenticationMethodConfigurationBase : IMessage {
		
		/// <summary>Empty constructor</summary>
		public MAuthenticationMethodConfigurationBase() {
			// Subclasses must be concrete types that the JsonSubtypes converter can pick by the
			// "sdstype" name.
			this.InitializeSpecificFields();
		}
		
		/// <summary>Copy constructor</summary>
		/// <param name="toCopy">the object to copy</param>
		public MAuthenticationMethodConfigurationBase(MAuthenticationMethodConfigurationBase toCopy) {
		}
		
		//-->SdsType
		/// <summary>Property SdsType </summary>
		[JsonProperty(PropertyName = "sdstype")]
		public string SdsType {
			// This is the unqualified class name, such as
			// "MAuthenticationMethodConfigurationLDAP", which serves as the "sdstype"
			// discriminator on deserialization. Renaming a subclass changes the JSON it reads and
			// writes.
			get {
				var type = this.GetType();
				return type.Name;
			}
		}
		//<--SdsType

				
		/// <summary>Method Initialize</summary>
		public virtual void Initialize() {
			// Subclasses override this and call it first.
			this.InitializeSpecificFields();
		}
		
		/// <summary>Method InitializeSpecificFields, to be manually implemented</summary>
		private void InitializeSpecificFields() {
		    //Specific field initialization can be manually added here
		}
	}
}
