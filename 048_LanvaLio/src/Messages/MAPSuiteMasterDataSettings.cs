using System;
using Newtonsoft.Json;
using LanvaLio;

namespace LanvaLio.Messages {
	/// <summary>Message MAPSuiteMasterDataSettings </summary>
	[Serializable]
	public class MAPSuiteMasterDataSettings : IMessage {
		
		/// <summary>Empty constructor</summary>
		public MAPSuiteMasterDataSettings() {
			// UseCreditorData starts false.
			this.InitializeSpecificFields();
		}
		
		/// <summary>Copy constructor</summary>
		/// <param name="toCopy">the object to copy</param>
		public MAPSuiteMasterDataSettings(MAPSuiteMasterDataSettings toCopy) {
			// A bool is a value, so this copy is complete.
			this.UseCreditorData = toCopy.UseCreditorData;
		}
		
		//-->UseCreditorData
		/// <summary>Property UseCreditorData </summary>
		[JsonProperty(PropertyName = "useCreditorData")]
		public bool UseCreditorData { get; set; }
		//<--UseCreditorData

				
		/// <summary>Method Initialize</summary>
		public virtual void Initialize() {
			this.InitializeSpecificFields();
		}
		
		/// <summary>Method InitializeSpecificFields, to be manually implemented</summary>
		private void InitializeSpecificFields() {
		    // Explicitly sets the documented default of false, which Initialize also restores.
		    this.UseCreditorData = false;
		}
	}
}
