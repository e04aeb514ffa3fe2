using System;
using LanvaLio.Enums;
using Newtonsoft.Json;

namespace LanvaLio.Messages {
	
	/// <summary>
	/// Localized string.
	/// </summary>
    [Serializable]
	public class MLocalizedString : MLocalizedItem {
		
		/// <summary>
		/// Default MLocalizedString constructor.
		/// </summary>
		public MLocalizedString(): base() {
			// Runs after MLocalizedItem has set Language.
			InitializeSpecificFields();
		}
		
		/// <summary>
		/// MLocalizedString constructor for copy.
		/// </summary>
		public MLocalizedString(MLocalizedString toCopy): base(toCopy) {
			// Language is already copied by the base constructor; only Value is copied here.
			Value = toCopy.Value;
		}
		
		/// <summary>
		/// Text value for specified language.
		/// </summary>
		[JsonProperty(PropertyName = "value")]
		public string Value { get; set; }
		
		/// <summary>
		/// Initialize all the message fields to their default value.
		/// </summary>
		public override void Initialize() {
			// The item reset runs before this class's own.
			base.Initialize();
			InitializeSpecificFields();
		}
		
		/// <summary>
		/// Initialize specific message fields to their default value.
		/// </summary>
		private void InitializeSpecificFields() {
		}
	}
}
