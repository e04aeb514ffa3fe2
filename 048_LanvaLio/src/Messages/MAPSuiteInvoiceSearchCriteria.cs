using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using LanvaLio;

namespace LanvaLio.Messages {
	/// <summary>Message MAPSuiteInvoiceSearchCriteria </summary>
	[Serializable]
	public class MAPSuiteInvoiceSearchCriteria : MSearchCriteria {
		
		/// <summary> Class containing constants for SortingSortColumn </summary>
		public static class SortingSortColumn {
			/// <summary> Constant InvoiceId </summary>
			public const string InvoiceId = "ID";
			/// <summary> Constant CreationDate </summary>
			public const string CreationDate = "CREATEDATE";
			/// <summary> Constant AccpetationDate </summary>
			public const string AccpetationDate = "ACCDATE";
			/// <summary> Constant Operator </summary>
			public const string Operator = "OPERATOR";
			/// <summary> Constant Priority </summary>
			public const string Priority = "PRIORITY";
			/// <summary> Constant Timeout </summary>
			public const string Timeout = "TIMEOUT";
		}
		
		/// <summary>Empty constructor</summary>
		public MAPSuiteInvoiceSearchCriteria() {
			// Every filter starts null, and a null filter is simply left out of the search
			// criteria.
			this.InitializeSpecificFields();
		}
		
		/// <summary>Copy constructor</summary>
		/// <param name="toCopy">the object to copy</param>
		public MAPSuiteInvoiceSearchCriteria(MAPSuiteInvoiceSearchCriteria toCopy) : base(toCopy) {
			// Each MCode filter is copied by runtime type so the copy can be changed without
			// touching the source criteria.
			this.CanBeDoneBy = (null != toCopy.CanBeDoneBy ? (MCode)Activator.CreateInstance(toCopy.CanBeDoneBy.GetType(), toCopy.CanBeDoneBy) : null);
			this.Operator = (null != toCopy.Operator ? (MCode)Activator.CreateInstance(toCopy.Operator.GetType(), toCopy.Operator) : null);
			// The nullable flags keep three states: null leaves the filter unset, while true and
			// false each narrow the search.
			this.HasOperator = toCopy.HasOperator;
			this.SupervisedBy = (null != toCopy.SupervisedBy ? (MCode)Activator.CreateInstance(toCopy.SupervisedBy.GetType(), toCopy.SupervisedBy) : null);
			this.RunningExecutionStartedBy = (null != toCopy.RunningExecutionStartedBy ? (MCode)Activator.CreateInstance(toCopy.RunningExecutionStartedBy.GetType(), toCopy.RunningExecutionStartedBy) : null);
			// Nullable dates keep an unset bound distinct from any real date.
			this.MinCreateDate = toCopy.MinCreateDate;
			this.MaxCreateDate = toCopy.MaxCreateDate;
			this.HasLimitDate = toCopy.HasLimitDate;
			this.HasLimitDate1Crossed = toCopy.HasLimitDate1Crossed;
			this.HasLimitDate2Crossed = toCopy.HasLimitDate2Crossed;
			// The two limit-date ranges are copied independently, each with its own min and max
			// bound.
			this.MinLimitDate1 = toCopy.MinLimitDate1;
			this.MaxLimitDate1 = toCopy.MaxLimitDate1;
			this.MinLimitDate2 = toCopy.MinLimitDate2;
			this.MaxLimitDate2 = toCopy.MaxLimitDate2;
			this.MaxTimeoutDate = toCopy.MaxTimeoutDate;
			this.WithTimeout = toCopy.WithTimeout;
			this.InError = toCopy.InError;
			this.WfStep = (null != toCopy.WfStep ? (MCode)Activator.CreateInstance(toCopy.WfStep.GetType(), toCopy.WfStep) : null);
			// A new list holding the same MCode instances; a null WfSteps on the source throws
			// here.
			this.WfSteps = new List<MCode>(toCopy.WfSteps);
		}
		
		//-->CanBeDoneBy
		/// <summary>Property CanBeDoneBy </summary>
		[JsonProperty(PropertyName = "canBeDoneBy")]
		public MCode CanBeDoneBy { get; set; }
		//<--CanBeDoneBy

		
		//-->Operator
		/// <summary>Property Operator </summary>
		[JsonProperty(PropertyName = "operator")]
		public MCode Operator { get; set; }
		//<--Operator

		
		//-->HasOperator
		/// <summary>Property HasOperator </summary>
		[JsonProperty(PropertyName = "hasOperator")]
		public bool? HasOperator { get; set; }
		//<--HasOperator

		
		//-->SupervisedBy
		/// <summary>Property SupervisedBy </summary>
		[JsonProperty(PropertyName = "supervisedBy")]
		public MCode SupervisedBy { get; set; }
		//<--SupervisedBy

		
		//-->RunningExecutionStartedBy
		/// <summary>Property RunningExecutionStartedBy </summary>
		[JsonProperty(PropertyName = "runningExecutionStartedBy")]
		public MCode RunningExecutionStartedBy { get; set; }
		//<--RunningExecutionStartedBy

		
		//-->MinCreateDate
		/// <summary>Property MinCreateDate </summary>
		[JsonProperty(PropertyName = "minCreateDate")]
		public DateTime? MinCreateDate { get; set; }
		//<--MinCreateDate

		
		//-->MaxCreateDate
		/// <summary>Property MaxCreateDate </summary>
		[JsonProperty(PropertyName = "maxCreateDate")]
		public DateTime? MaxCreateDate { get; set; }
		//<--MaxCreateDate

		
		//-->HasLimitDate
		/// <summary>Property HasLimitDate </summary>
		[JsonProperty(PropertyName = "hasLimitDate")]
		public bool? HasLimitDate { get; set; }
		//<--HasLimitDate

		
		//-->HasLimitDate1Crossed
		/// <summary>Property HasLimitDate1Crossed </summary>
		[JsonProperty(PropertyName = "hasLimitDate1Crossed")]
		public bool? HasLimitDate1Crossed { get; set; }
		//<--HasLimitDate1Crossed

		
		//-->HasLimitDate2Crossed
		/// <summary>Property HasLimitDate2Crossed </summary>
		[JsonProperty(PropertyName = "hasLimitDate2Crossed")]
		public bool? HasLimitDate2Crossed { get; set; }
		//<--HasLimitDate2Crossed

		
		//-->MinLimitDate1
		/// <summary>Property MinLimitDate1 </summary>
		[JsonProperty(PropertyName = "minLimitDate1")]
		public DateTime? MinLimitDate1 { get; set; }
		//<--MinLimitDate1

		
		//-->MaxLimitDate1
		/// <summary>Property MaxLimitDate1 </summary>
		[JsonProperty(PropertyName = "maxLimitDate1")]
		public DateTime? MaxLimitDate1 { get; set; }
		//<--MaxLimitDate1

		
		//-->MinLimitDate2
		/// <summary>Property MinLimitDate2 </summary>
		[JsonProperty(PropertyName = "minLimitDate2")]
		public DateTime? MinLimitDate2 { get; set; }
		//<--MinLimitDate2

		
		//-->MaxLimitDate2
		/// <summary>Property MaxLimitDate2 </summary>
		[JsonProperty(PropertyName = "maxLimitDate2")]
		public DateTime? MaxLimitDate2 { get; set; }
		//<--MaxLimitDate2

		
		//-->MaxTimeoutDate
		/// <summary>Property MaxTimeoutDate </summary>
		[JsonProperty(PropertyName = "maxTimeoutDate")]
		public DateTime? MaxTimeoutDate { get; set; }
		//<--MaxTimeoutDate

		
		//-->WithTimeout
		/// <summary>Property WithTimeout </summary>
		[JsonProperty(PropertyName = "withTimeout")]
		public bool? WithTimeout { get; set; }
		//<--WithTimeout

		
		//-->InError
		/// <summary>Property InError </summary>
		[JsonProperty(PropertyName = "inError")]
		public bool? InError { get; set; }
		//<--InError

		
		//-->WfStep
		/// <summary>Property WfStep </summary>
		[JsonProperty(PropertyName = "wfStep")]
		public MCode WfStep { get; set; }
		//<--WfStep

		
		//-->WfSteps
		/// <summary>Property WfSteps </summary>
		[JsonProperty(PropertyName = "wfSteps")]
		public IList<MCode> WfSteps { get; set; } = new List<MCode>();
		//<--WfSteps

				
		/// <summary>Method Initialize</summary>
		public override void Initialize() {
			// The base criteria are reset first, then this type's own defaults.
			base.Initialize();
			this.InitializeSpecificFields();
		}
		
		/// <summary>Method InitializeSpecificFields, to be manually implemented</summary>
		private void InitializeSpecificFields() {
		    //Specific field initialization can be manually added here
		}
	}
}
