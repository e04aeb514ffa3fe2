using System;
using Newtonsoft.Json;
using LanvaLio;

namespace LanvaLio.Messages {
	/// <summary>Message MAPSuiteMasterDataTableUploadConfigSearchCriteria </summary>
	[Serializable]
	public class MAPSuiteMasterDataTableUploadConfigSearchCriteria : MSearchCriteria {
		
		/// <summary>Empty constructor</summary>
		public MAPSuiteMasterDataTableUploadConfigSearchCriteria() {
			// Type takes the enum's default value until it is set, and it is not nullable.
			this.InitializeSpecificFields();
		}
		
		/// <summary>Copy constructor</summary>
		/// <param name="toCopy">the object to copy</param>
		public MAPSuiteMasterDataTableUploadConfigSearchCriteria(MAPSuiteMasterDataTableUploadConfigSearchCriteria toCopy) : base(toCopy) {
			this.CodeContaining = toCopy.CodeContaining;
			this.Type = toCopy.Type;
		}
		
		//-->CodeContaining
		/// <summary>Property CodeContaining </summary>
		[JsonProperty(PropertyName = "codeContaining")]
		public string CodeContaining { get; set; }
		//<--CodeContaining

		
		//-->Type
		/// <summary>Property Type </summary>
		[JsonProperty(PropertyName = "type")]
		public LanvaLio.Enums.EAPSuiteMasterDataTableType Type { get; set; }
		//<--Type

				
		/// <summary>Method Initialize</summary>
		public override void Initialize() {
			// The base criteria are reset before this type's defaults.
			base.Initialize();
			this.InitializeSpecificFields();
		}
		
		/// <summary>Method InitializeSpecificFields, to be manually implemented</summary>
		private void InitializeSpecificFields() {
		    //Specific field initialization can be manually added here
		}
	}
}
