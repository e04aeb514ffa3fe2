using System;
using Newtonsoft.Json;
using LanvaLio;

namespace LanvaLio.Messages {
	/// <summary>Message MAPSuiteMasterDataTableUploadConfig </summary>
	[Serializable]
	public class MAPSuiteMasterDataTableUploadConfig : IMessage {
		
		/// <summary>Empty constructor</summary>
		public MAPSuiteMasterDataTableUploadConfig() {
			// Type takes the enum's default value until it is set.
			this.InitializeSpecificFields();
		}
		
		/// <summary>Copy constructor</summary>
		/// <param name="toCopy">the object to copy</param>
		public MAPSuiteMasterDataTableUploadConfig(MAPSuiteMasterDataTableUploadConfig toCopy) {
			// Code is copied by runtime type.
			this.Code = (null != toCopy.Code ? (MCode)Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code) : null);
			this.Type = toCopy.Type;
			// Data is declared as the base upload type; CreateInstance on its runtime type keeps
			// the concrete subclass in the copy.
			this.Data = (null != toCopy.Data ? (MXSAMasterDataTableUploadBaseData)Activator.CreateInstance(toCopy.Data.GetType(), toCopy.Data) : null);
		}
		
		//-->Code
		/// <summary>Property Code </summary>
		[JsonProperty(PropertyName = "code")]
		public MCode Code { get; set; }
		//<--Code

		
		//-->Type
		/// <summary>Property Type </summary>
		[JsonProperty(PropertyName = "type")]
		public LanvaLio.Enums.EAPSuiteMasterDataTableType Type { get; set; }
		//<--Type

		
		//-->Data
		/// <summary>Property Data </summary>
		[JsonProperty(PropertyName = "data")]
		public MXSAMasterDataTableUploadBaseData Data { get; set; }
		//<--Data

				
		/// <summary>Method Initialize</summary>
		public virtual void Initialize() {
			this.InitializeSpecificFields();
		}
		
		/// <summary>Method InitializeSpecificFields, to be manually implemented</summary>
		private void InitializeSpecificFields() {
		    //Specific field initialization can be manually added here
		}
	}
}
