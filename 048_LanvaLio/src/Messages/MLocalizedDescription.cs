using System;
using LanvaLio.Enums;
using Newtonsoft.Json;

namespace LanvaLio.Messages {
	
	/// <summary>
	/// Localized description.
	/// </summary>
    [Serializable]
	public class MLocalizedDescription : MLocalizedString {
		
		/// <summary>
		/// Default MLocalizedDescription constructor.
		/// </summary>
		public MLocalizedDescription(): base() {
			// Runs after MLocalizedString and MLocalizedItem have set their fields.
			InitializeSpecificFields();
		}
		
		/// <summary>
		/// MLocalizedDescription constructor for copy.
		/// </summary>
		public MLocalizedDescription(MLocalizedDescription toCopy): base(toCopy) {
		}
		
		/// <summary>
		/// MLocalizedDescription constructor for specific fields.
		/// </summary>
		public MLocalizedDescription(ELanguage language, string description) {
			// This constructor sets both inherited fields directly, so Language and Value are
			// never left at defaults.
			Language = language;
			Value = description;
		}
		
		/// <summary>
		/// Initialize all the message fields to their default value.
		/// </summary>
		public override void Initialize() {
			// Reset runs up the chain first: item, then string, then this class.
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
