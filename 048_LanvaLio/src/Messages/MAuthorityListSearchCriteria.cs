/*
 * Search criteria for authority lists, built the same way as the entry criteria: three optional
 * strings on top of the base criteria, and sort column constants with identical values.
 */
using System;
using Newtonsoft.Json;
using LanvaLio.Enums;

namespace LanvaLio.Messages {

	#region MAuthorityListSearchCriteria

	[System.Serializable]
	public class MAuthorityListSearchCriteria : MSearchCriteria {
		
		/// <summary>
		/// This nested class is separate from the one in the entry criteria. The values match, but
		/// each criteria type refers to its own class.
		/// </summary>
		public static class SortingSortColumn {

			public const string Code = "CODE";

			public const string Label = "LABEL";

			public const string Description = "DESCRIPTION";

			public const string CreationDate = "CRDATE";
		}

		public MAuthorityListSearchCriteria() {

			InitializeSpecificFields();
		}
		
		public MAuthorityListSearchCriteria(MAuthorityListSearchCriteria toCopy) : base(toCopy) {
			
			// All three strings are assigned directly, and null filters stay null.
			CodeContaining = toCopy.CodeContaining;
			LabelContaining = toCopy.LabelContaining;
			DescriptionContaining = toCopy.DescriptionContaining;
		}
		
		[JsonProperty(PropertyName = "codeContaining")]
		public string CodeContaining { get; set; }

		[JsonProperty(PropertyName = "labelContaining")]
		public string LabelContaining { get; set; }

		[JsonProperty(PropertyName = "descriptionContaining")]
		public string DescriptionContaining { get; set; }
		
		public override void Initialize() {
			
			base.Initialize();
			InitializeSpecificFields();
		}
		
		private void InitializeSpecificFields() {
		}
		
	}

	#endregion MAuthorityListSearchCriteria
}
