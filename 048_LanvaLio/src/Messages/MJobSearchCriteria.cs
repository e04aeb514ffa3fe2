using System;
using LanvaLio.Enums;
using Newtonsoft.Json;

namespace LanvaLio.Messages {
	
	/// <summary>
	/// Search criteria for Jobs.
	/// </summary>
    [Serializable]
	public class MJobSearchCriteria : MSearchCriteria {
		
		/// <summary>
		/// Default MJobSearchCriteria constructor.
		/// </summary>
		public MJobSearchCriteria(): base() {
			// Runs after the base constructor, so only this class's own fields are set here.
			InitializeSpecificFields();
		}
		
		/// <summary>
		/// MJobSearchCriteria constructor for copy.
		/// </summary>
		public MJobSearchCriteria(MJobSearchCriteria toCopy): base(toCopy) {
			// Job type is rebuilt through its runtime type's copy constructor; string fields need
			// no copy because strings are immutable.
			JobType = toCopy.JobType != null ? (MCode)Activator.CreateInstance(toCopy.JobType.GetType(), new object[] { toCopy.JobType }) : null;
			LabelContaining = toCopy.LabelContaining;
			DescriptionContaining = toCopy.DescriptionContaining;
		
		}
		
		/// <summary>
		/// Search on job to search for.
		/// </summary>
		[JsonProperty(PropertyName = "jobType")]
		public MCode JobType { get; set; }
		
		/// <summary>
		/// Search on a label.
		/// </summary>
		[JsonProperty(PropertyName = "labelContaining")]
		public string LabelContaining { get; set; }
		
		/// <summary>
		/// Search on a description.
		/// </summary>
		[JsonProperty(PropertyName = "descriptionContaining")]
		public string DescriptionContaining { get; set; }
		
		/// <summary>
		/// Initialize all the message fields to their default value.
		/// </summary>
		public override void Initialize() {
			// Base reset runs before the specific reset, keeping the same order as the
			// constructors.
			base.Initialize();
			InitializeSpecificFields();
		}
		
		/// <summary>
		/// Initialize specific message fields to their default value.
		/// </summary>
		private void InitializeSpecificFields() {
		}
		
		/// <summary>
		/// Sort column names as the service expects them; values are part of the JSON contract.
		/// </summary>
		public static class SortingSortColumn {
			public const string Id = "ID";
			public const string Label = "LABEL";
			public const string Description = "DESCRIPTION";
			public const string JobType = "JOB_TYPE";
			public const string LastRun = "LAST_RUN";
			public const string NextRun = "NEXT_RUN";
			public const string State = "STATE";
		}
	}
}
