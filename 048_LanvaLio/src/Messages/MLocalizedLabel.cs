using System;
using LanvaLio.Enums;
using Newtonsoft.Json;

namespace LanvaLio.Messages {
	
	/// <summary>
	/// Localized label.
	/// </summary>
    [Serializable]
	public class MLocalizedLabel : MLocalizedString {
		
		/// <summary>
		/// Default MLocalizedLabel constructor.
		/// </summary>
		public MLocalizedLabel(): base() {
			// Runs after the localized string and item constructors.
			InitializeSpecificFields();
		}
		
		/// <summary>
		/// MLocalizedLabel constructor for copy.
		/// </summary>
		public MLocalizedLabel(MLocalizedLabel toCopy): base(toCopy) {
		}
		
		/// <summary>
		/// MLocalizedLabel constructor for specific fields.
		/// </summary>
		public MLocalizedLabel(ELanguage language, string label) {
			// Sets the inherited Language and Value directly.
			Language = language;
			Value = label;
		}
		
		/// <summary>
		/// Initialize all the message fields to their default value.
		/// </summary>
		public override void Initialize() {
			// Base resets run first, up the chain.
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
