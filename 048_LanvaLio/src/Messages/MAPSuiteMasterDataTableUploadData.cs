using System;
using Newtonsoft.Json;
using LanvaLio;

namespace LanvaLio.Messages {
	/// <summary>Message MAPSuiteMasterDataTableUploadData </summary>
	[Serializable]
	public class MAPSuiteMasterDataTableUploadData : MXSAMasterDataTableUploadData {
		
		/// <summary>Empty constructor</summary>
		public MAPSuiteMasterDataTableUploadData() {
			// Type takes the enum's default value until it is set.
			this.InitializeSpecificFields();
		}
		
		/// <summary>Copy constructor</summary>
		/// <param name="toCopy">the object to copy</param>
		public MAPSuiteMasterDataTableUploadData(MAPSuiteMasterDataTableUploadData toCopy) : base(toCopy) {
			// The inherited upload data is copied by the base constructor; only Type is added
			// here.
			this.Type = toCopy.Type;
		}
		
		//-->Type
		/// <summary>Property Type </summary>
		[JsonProperty(PropertyName = "type")]
		public LanvaLio.Enums.EAPSuiteMasterDataTableType Type { get; set; }
		//<--Type

				
		/// <summary>Method Initialize</summary>
		public override void Initialize() {
			// The base class data is reset first, then this class's defaults.
			base.Initialize();
			this.InitializeSpecificFields();
		}
		
		/// <summary>Method InitializeSpecificFields, to be manually implemented</summary>
		private void InitializeSpecificFields() {
		    //Specific field initialization can be manually added here
		}
	}
}
