using System;
using Newtonsoft.Json;
using LanvaLio;

namespace LanvaLio.Messages {
	/// <summary>Message MAPSuiteInvoiceRejectInfo </summary>
	[Serializable]
	public class MAPSuiteInvoiceRejectInfo : IMessage {
		
		/// <summary>Empty constructor</summary>
		public MAPSuiteInvoiceRejectInfo() {
			// Nothing is defaulted here, so every property starts null.
			this.InitializeSpecificFields();
		}
		
		/// <summary>Copy constructor</summary>
		/// <param name="toCopy">the object to copy</param>
		public MAPSuiteInvoiceRejectInfo(MAPSuiteInvoiceRejectInfo toCopy) {
			// The node code is copied by runtime type; the remaining fields are strings and are
			// assigned directly.
			this.Node = (null != toCopy.Node ? (MCode)Activator.CreateInstance(toCopy.Node.GetType(), toCopy.Node) : null);
			this.Reason = toCopy.Reason;
			this.User = toCopy.User;
			// RejectTime is a string, so its format is whatever the sender wrote and is not
			// checked here.
			this.RejectTime = toCopy.RejectTime;
		}
		
		//-->Node
		/// <summary>Property Node </summary>
		[JsonProperty(PropertyName = "node")]
		public MCode Node { get; set; }
		//<--Node

		
		//-->Reason
		/// <summary>Property Reason </summary>
		[JsonProperty(PropertyName = "reason")]
		public string Reason { get; set; }
		//<--Reason

		
		//-->User
		/// <summary>Property User </summary>
		[JsonProperty(PropertyName = "user")]
		public string User { get; set; }
		//<--User

		
		//-->RejectTime
		/// <summary>Property RejectTime </summary>
		[JsonProperty(PropertyName = "rejectTime")]
		public string RejectTime { get; set; }
		//<--RejectTime

				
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
