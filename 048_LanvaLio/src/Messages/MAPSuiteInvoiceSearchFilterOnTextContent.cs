using System;
using Newtonsoft.Json;
using LanvaLio;

namespace LanvaLio.Messages {
	/// <summary>Message MAPSuiteInvoiceSearchFilterOnTextContent </summary>
	[Serializable]
	public class MAPSuiteInvoiceSearchFilterOnTextContent : IMessage {
		
		/// <summary>Empty constructor</summary>
		public MAPSuiteInvoiceSearchFilterOnTextContent() {
			// QueryLanguage takes the enum's default value until it is set.
			this.InitializeSpecificFields();
		}
		
		/// <summary>Copy constructor</summary>
		/// <param name="toCopy">the object to copy</param>
		public MAPSuiteInvoiceSearchFilterOnTextContent(MAPSuiteInvoiceSearchFilterOnTextContent toCopy) {
			// Both fields are a string and an enum, so assigning them already gives an independent
			// copy.
			this.RawQueryString = toCopy.RawQueryString;
			this.QueryLanguage = toCopy.QueryLanguage;
		}
		
		//-->RawQueryString
		/// <summary>Property RawQueryString </summary>
		[JsonProperty(PropertyName = "rawQueryString")]
		public string RawQueryString { get; set; }
		//<--RawQueryString

		
		//-->QueryLanguage
		/// <summary>Property QueryLanguage </summary>
		[JsonProperty(PropertyName = "queryLanguage")]
		public ELanguage QueryLanguage { get; set; }
		//<--QueryLanguage

				
		/// <summary>Method Initialize</summary>
		public virtual void Initialize() {
			// No defaults are defined, so this leaves the properties unchanged.
			this.InitializeSpecificFields();
		}
		
		/// <summary>Method InitializeSpecificFields, to be manually implemented</summary>
		private void InitializeSpecificFields() {
		    //Specific field initialization can be manually added here
		}
	}
}
