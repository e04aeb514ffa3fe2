using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using LanvaLio;

namespace LanvaLio.Messages {
	/// <summary>Message MAPSuiteInvoiceSearchFilterOnField </summary>
	[Serializable]
	public class MAPSuiteInvoiceSearchFilterOnField : IMessage {
		
		/// <summary>Empty constructor</summary>
		public MAPSuiteInvoiceSearchFilterOnField() {
			// Operator takes the enum's default value until it is set.
			this.InitializeSpecificFields();
		}
		
		/// <summary>Copy constructor</summary>
		/// <param name="toCopy">the object to copy</param>
		public MAPSuiteInvoiceSearchFilterOnField(MAPSuiteInvoiceSearchFilterOnField toCopy) {
			// The field code is copied by runtime type; Operator is a value and is copied as is.
			this.Code = (null != toCopy.Code ? (MCode)Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code) : null);
			this.Operator = toCopy.Operator;
			// A new list of the same strings; a null Values list on the source throws.
			this.Values = new List<string>(toCopy.Values);
		}
		
		//-->Code
		/// <summary>Property Code </summary>
		[JsonProperty(PropertyName = "code")]
		public MCode Code { get; set; }
		//<--Code

		
		//-->Operator
		/// <summary>Property Operator </summary>
		[JsonProperty(PropertyName = "operator")]
		public LanvaLio.Enums.ESearchFieldOperator Operator { get; set; }
		//<--Operator

		
		//-->Values
		/// <summary>Property Values </summary>
		[JsonProperty(PropertyName = "values")]
		public IList<string> Values { get; set; } = new List<string>();
		//<--Values

				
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
