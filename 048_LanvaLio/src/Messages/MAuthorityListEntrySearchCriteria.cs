/*
 * Search criteria for authority list entries: the base criteria plus three optional strings,
 * CodeContaining, LabelContaining and DescriptionContaining. A nested class holds the accepted
 * sort column values.
 */
using System;
using Newtonsoft.Json;
using LanvaLio.Enums;

namespace LanvaLio.Messages {

	#region MAuthorityListEntrySearchCriteria

	[System.Serializable]
	public class MAuthorityListEntrySearchCriteria : MSearchCriteria {
		
		/// <summary>
		/// The values are the strings used for sorting. CreationDate's value differs from its name,
		/// so refer to the constant rather than retyping a string.
		/// </summary>
		public static class SortingSortColumn {

			public const string Code = "CODE";

			public const string Label = "LABEL";

			public const string Description = "DESCRIPTION";

			public const string CreationDate = "CRDATE";
		}

		public MAuthorityListEntrySearchCriteria() {

			InitializeSpecificFields();
		}
		
		public MAuthorityListEntrySearchCriteria(MAuthorityListEntrySearchCriteria toCopy) : base(toCopy) {
			
			// Strings are immutable, so plain assignment gives an independent copy of all three
			// filters; null filters stay null.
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

	#endregion MAuthorityListEntrySearchCriteria
}
