using System;
using Newtonsoft.Json;
using LanvaLio;

namespace LanvaLio.Messages {
	/// <summary>Message MAuthenticationMethodConfigurationInternal </summary>
	[Serializable]
	public class MAuthenticationMethodConfigurationInternal : MAuthenticationMethodConfigurationBase {
		
		/// <summary>Empty constructor</summary>
		public MAuthenticationMethodConfigurationInternal() {
			// This method adds no fields, so it is identified in JSON only by its "sdstype" name.
			this.InitializeSpecificFields();
		}
		
		/// <summary>Copy constructor</summary>
		/// <param name="toCopy">the object to copy</param>
		public MAuthenticationMethodConfigurationInternal(MAuthenticationMethodConfigurationInternal toCopy) : base(toCopy) {
		}
		
		
		/// <summary>Method Initialize</summary>
		public override void Initialize() {
			// The base reset runs first so this type's defaults are applied last.
			base.Initialize();
			this.InitializeSpecificFields();
		}
		
		/// <summary>Method InitializeSpecificFields, to be manually implemented</summary>
		private void InitializeSpecificFields() {
		    //Specific field initialization can be manually added here
		}
	}
}
