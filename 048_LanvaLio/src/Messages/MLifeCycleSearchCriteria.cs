using System;
using System.Collections.Generic;
using LanvaLio.Enums;
using Newtonsoft.Json;

namespace LanvaLio.Messages {
	
	/// <summary>
	/// Search criteria for LifeCycles.
	/// </summary>
    [Serializable]
	public class MLifeCycleSearchCriteria : MSearchCriteria {

		/// <summary>
		/// Empty by default; an empty list excludes no codes.
		/// </summary>
		[JsonProperty(PropertyName = "excludedCodes")]
		public IList<MCode> ExcludedCodes { get; set; } = new List<MCode>();

		
		/// <summary>
		/// Default MLifeCycleSearchCriteria constructor.
		/// </summary>
		public MLifeCycleSearchCriteria(): base() {
			// Runs after the MSearchCriteria constructor.
			InitializeSpecificFields();
		}
		
		/// <summary>
		/// MLifeCycleSearchCriteria constructor for copy.
		/// </summary>
		public MLifeCycleSearchCriteria(MLifeCycleSearchCriteria toCopy): base(toCopy) {
			CodeContaining = toCopy.CodeContaining;
			// New list, but the MCode items are shared with the source, unlike single MCode fields
			// elsewhere, which are copied.
			ExcludedCodes = new List<MCode>(toCopy.ExcludedCodes);
			RelativeScriptPathContaining = toCopy.RelativeScriptPathContaining;
			LabelContaining = toCopy.LabelContaining;
			DescriptionContaining = toCopy.DescriptionContaining;
		
		}
		
		/// <summary>
		/// Search on a code.
		/// </summary>
		[JsonProperty(PropertyName = "codeContaining")]
		public string CodeContaining { get; set; }
		
		/// <summary>
		/// Text filter on the relative script path, handled like the other containing filters.
		/// </summary>
		[JsonProperty(PropertyName = "relativeScriptPathContaining")]
		public string RelativeScriptPathContaining { get; set; }
		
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
			// Base search fields are reset before this class's own.
			base.Initialize();
			InitializeSpecificFields();
		}
		
		/// <summary>
		/// Initialize specific message fields to their default value.
		/// </summary>
		private void InitializeSpecificFields() {
		}
		
		/// <summary>
		/// Sort column names sent as text; values must match what the service accepts.
		/// </summary>
		public static class SortingSortColumn {
			public const string Code = "CODE";
			public const string Label = "LABEL";
			public const string Description = "DESCRIPTION";
		}
	}
}
