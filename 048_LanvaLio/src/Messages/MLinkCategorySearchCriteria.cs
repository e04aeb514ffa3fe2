using System;
using LanvaLio.Enums;
using Newtonsoft.Json;

namespace LanvaLio.Messages {
	
	/// <summary>
	/// Search criteria for Link Categories.
	/// </summary>
    [Serializable]
	public class MLinkCategorySearchCriteria : MSearchCriteria {
		
		/// <summary>
		/// Default MLinkCategorySearchCriteria constructor.
		/// </summary>
		public MLinkCategorySearchCriteria(): base() {
			// Runs after the MSearchCriteria constructor.
			InitializeSpecificFields();
		}
		
		/// <summary>
		/// MLinkCategorySearchCriteria constructor for copy.
		/// </summary>
		public MLinkCategorySearchCriteria(MLinkCategorySearchCriteria toCopy): base(toCopy) {
			// Strings are immutable, so assigning them is enough.
			CodeContaining = toCopy.CodeContaining;
			DescriptionContaining = toCopy.DescriptionContaining;
			InverseDescriptionContaining = toCopy.InverseDescriptionContaining;
			// The three object type filters are each rebuilt through their runtime type's copy
			// constructor; null means no filter.
			AllowedFromObjectType = toCopy.AllowedFromObjectType != null ? (MCode)Activator.CreateInstance(toCopy.AllowedFromObjectType.GetType(), new object[] { toCopy.AllowedFromObjectType }) : null;
			AllowedToObjectType = toCopy.AllowedToObjectType != null ? (MCode)Activator.CreateInstance(toCopy.AllowedToObjectType.GetType(), new object[] { toCopy.AllowedToObjectType }) : null;
			ConcerningObjectType = toCopy.ConcerningObjectType != null ? (MCode)Activator.CreateInstance(toCopy.ConcerningObjectType.GetType(), new object[] { toCopy.ConcerningObjectType }) : null;
		
		}
		
		/// <summary>
		/// Search on a code.
		/// </summary>
		[JsonProperty(PropertyName = "codeContaining")]
		public string CodeContaining { get; set; }
		
		/// <summary>
		/// Search on a description.
		/// </summary>
		[JsonProperty(PropertyName = "descriptionContaining")]
		public string DescriptionContaining { get; set; }
		
		/// <summary>
		/// Search on a description.
		/// </summary>
		[JsonProperty(PropertyName = "inverseDescriptionContaining")]
		public string InverseDescriptionContaining { get; set; }
		
		/// <summary>
		/// Search on a source object type.
		/// </summary>
		[JsonProperty(PropertyName = "allowedFromObjectType")]
		public MCode AllowedFromObjectType { get; set; }
		
		/// <summary>
		/// Search on a destination object type.
		/// </summary>
		[JsonProperty(PropertyName = "allowedToObjectType")]
		public MCode AllowedToObjectType { get; set; }
		
		/// <summary>
		/// Object type filter sent as concerningObjectType, separate from the source and
		/// destination filters.
		/// </summary>
		[JsonProperty(PropertyName = "concerningObjectType")]
		public MCode ConcerningObjectType { get; set; }
		
		/// <summary>
		/// Initialize all the message fields to their default value.
		/// </summary>
		public override void Initialize() {
			// Base reset first, then this class's fields.
			base.Initialize();
			InitializeSpecificFields();
		}
		
		/// <summary>
		/// Initialize specific message fields to their default value.
		/// </summary>
		private void InitializeSpecificFields() {
		}
		
		/// <summary>
		/// Sort column names as sent on the wire; there is none for the object type filters.
		/// </summary>
		public static class SortingSortColumn {
			public const string Code = "CODE";
			public const string Description = "DESCRIPTION";
			public const string InverseDescription = "INVERSE_DESCRIPTION";
		}
	}
}
