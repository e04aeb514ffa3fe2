using System;
using LanvaLio.Enums;
using Newtonsoft.Json;

namespace LanvaLio.Messages {
	
	/// <summary>
	/// Localized item.
	/// </summary>
    [Serializable]
	public class MLocalizedItem : IMessage {
		
		/// <summary>
		/// Default MLocalizedItem constructor.
		/// </summary>
		public MLocalizedItem() {
			// Language keeps the enum's zero value, as no default is set.
			InitializeSpecificFields();
		}
		
		/// <summary>
		/// MLocalizedItem constructor for copy.
		/// </summary>
		public MLocalizedItem(MLocalizedItem toCopy) {
			// Only Language lives here; MLocalizedString copies Value.
			Language = toCopy.Language;
		}
		
		/// <summary>
		/// Language for this localized item.
		/// </summary>
		[JsonProperty(PropertyName = "language")]
		public ELanguage Language { get; set; }
		
		/// <summary>
		/// Initialize all the message fields to their default value.
		/// </summary>
		public virtual void Initialize() {
			// No specific defaults, so Language is not changed.
			InitializeSpecificFields();
		}
		
		/// <summary>
		/// Initialize specific message fields to their default value.
		/// </summary>
		private void InitializeSpecificFields() {
		}
		
	}
}
