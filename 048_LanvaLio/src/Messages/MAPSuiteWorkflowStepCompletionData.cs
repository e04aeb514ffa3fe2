using System;
using Newtonsoft.Json;
using LanvaLio;

namespace LanvaLio.Messages {
	/// <summary>Message MAPSuiteWorkflowStepCompletionData </summary>
	[Serializable]
	public class MAPSuiteWorkflowStepCompletionData : IMessage {
		
		/// <summary>Empty constructor</summary>
		public MAPSuiteWorkflowStepCompletionData() {
			// Approved starts false and RejectReason starts null.
			this.InitializeSpecificFields();
		}
		
		/// <summary>Copy constructor</summary>
		/// <param name="toCopy">the object to copy</param>
		public MAPSuiteWorkflowStepCompletionData(MAPSuiteWorkflowStepCompletionData toCopy) {
			// Both values are copied directly; neither needs a deep copy.
			this.Approved = toCopy.Approved;
			this.RejectReason = toCopy.RejectReason;
		}
		
		//-->Approved
		/// <summary>Property Approved </summary>
		[JsonProperty(PropertyName = "approved")]
		public bool Approved { get; set; }
		//<--Approved

		
		//-->RejectReason
		/// <summary>Property RejectReason </summary>
		[JsonProperty(PropertyName = "rejectReason")]
		public string RejectReason { get; set; }
		//<--RejectReason

				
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
