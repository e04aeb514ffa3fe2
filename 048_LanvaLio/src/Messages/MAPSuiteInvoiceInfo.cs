using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using LanvaLio;

namespace LanvaLio.Messages {
	/// <summary>Message MAPSuiteInvoiceInfo </summary>
	[Serializable]
	public class MAPSuiteInvoiceInfo : IMessage {
		
		/// <summary>Empty constructor</summary>
		public MAPSuiteInvoiceInfo() {
			// Runs the same per-type defaults as Initialize, so a freshly constructed message and
			// a re-initialized one start alike.
			this.InitializeSpecificFields();
		}
		
		/// <summary>Copy constructor</summary>
		/// <param name="toCopy">the object to copy</param>
		public MAPSuiteInvoiceInfo(MAPSuiteInvoiceInfo toCopy) {
			// Activator.CreateInstance uses the runtime type, so a subclass of MCode is copied as
			// that subclass; this requires every such type to have a constructor taking its own
			// type.
			this.Id = (null != toCopy.Id ? (MCode)Activator.CreateInstance(toCopy.Id.GetType(), toCopy.Id) : null);
			this.DocumentId = (null != toCopy.DocumentId ? (MCode)Activator.CreateInstance(toCopy.DocumentId.GetType(), toCopy.DocumentId) : null);
			this.OriginalFilename = toCopy.OriginalFilename;
			// A nested message is copied through its own copy constructor rather than shared, so
			// edits to the copy's task do not reach the source.
			this.ActiveTask = (null != toCopy.ActiveTask ? (MActiveTaskInfo)Activator.CreateInstance(toCopy.ActiveTask.GetType(), toCopy.ActiveTask) : null);
			this.ProcessingData = (null != toCopy.ProcessingData ? (MDocumentProcessingInfo)Activator.CreateInstance(toCopy.ProcessingData.GetType(), toCopy.ProcessingData) : null);
			this.WorkflowExecution = (null != toCopy.WorkflowExecution ? (MWFExecution)Activator.CreateInstance(toCopy.WorkflowExecution.GetType(), toCopy.WorkflowExecution) : null);
			// The list is new, but its MAPSuiteInvoiceRejectInfo items are the same instances as
			// in the source; a null source list throws here.
			this.RejectionsInfo = new List<MAPSuiteInvoiceRejectInfo>(toCopy.RejectionsInfo);
		}
		
		//-->ID
		/// <summary>Property Id </summary>
		[JsonProperty(PropertyName = "id")]
		public MCode Id { get; set; }
		//<--ID

		
		//-->DocumentId
		/// <summary>Property DocumentId </summary>
		[JsonProperty(PropertyName = "documentId")]
		public MCode DocumentId { get; set; }
		//<--DocumentId

		
		//-->OriginalFilename
		/// <summary>Property OriginalFilename </summary>
		[JsonProperty(PropertyName = "originalFilename")]
		public string OriginalFilename { get; set; }
		//<--OriginalFilename

		
		//-->ActiveTask
		/// <summary>Property ActiveTask </summary>
		[JsonProperty(PropertyName = "activeTask")]
		public MActiveTaskInfo ActiveTask { get; set; }
		//<--ActiveTask

		
		//-->ProcessingData
		/// <summary>Property ProcessingData </summary>
		[JsonProperty(PropertyName = "processingData")]
		public MDocumentProcessingInfo ProcessingData { get; set; }
		//<--ProcessingData

		
		//-->WorkflowExecution
		/// <summary>Property WorkflowExecution </summary>
		[JsonProperty(PropertyName = "workflowExecution")]
		public MWFExecution WorkflowExecution { get; set; }
		//<--WorkflowExecution

		
		//-->RejectionsInfo
		/// <summary>Property RejectionsInfo </summary>
		[JsonProperty(PropertyName = "rejectionsInfo")]
		public IList<MAPSuiteInvoiceRejectInfo> RejectionsInfo { get; set; } = new List<MAPSuiteInvoiceRejectInfo>();
		//<--RejectionsInfo

				
		/// <summary>Method Initialize</summary>
		public virtual void Initialize() {
			// Re-applies only the defaults set in InitializeSpecificFields; other properties keep
			// their current values.
			this.InitializeSpecificFields();
		}
		
		/// <summary>Method InitializeSpecificFields, to be manually implemented</summary>
		private void InitializeSpecificFields() {
		    //Specific field initialization can be manually added here
		}
	}
}
