using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using LanvaLio;

namespace LanvaLio.Messages {
	/// <summary>Message MAPSuiteSearchFieldInfo </summary>
	[Serializable]
	public class MAPSuiteSearchFieldInfo : IMessage {
		
		/// <summary>Empty constructor</summary>
		public MAPSuiteSearchFieldInfo() {
			// Type is a plain string here, not an enum.
			this.InitializeSpecificFields();
		}
		
		/// <summary>Copy constructor</summary>
		/// <param name="toCopy">the object to copy</param>
		public MAPSuiteSearchFieldInfo(MAPSuiteSearchFieldInfo toCopy) {
			// Code is copied by runtime type.
			this.Code = (null != toCopy.Code ? (MCode)Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code) : null);
			// A new list that shares the MLocalizedLabel instances; a null Labels list throws.
			this.Labels = new List<MLocalizedLabel>(toCopy.Labels);
			this.Type = toCopy.Type;
		}
		
		//-->Code
		/// <summary>Property Code </summary>
		[JsonProperty(PropertyName = "code")]
		public MCode Code { get; set; }
		//<--Code

		
		//-->Labels
		/// <summary>Property Labels </summary>
		[JsonProperty(PropertyName = "labels")]
		public IList<MLocalizedLabel> Labels { get; set; } = new List<MLocalizedLabel>();
		//<--Labels

		
		//-->Type
		/// <summary>Property Type </summary>
		[JsonProperty(PropertyName = "type")]
		public string Type { get; set; }
		//<--Type

				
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
