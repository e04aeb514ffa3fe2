using System;
using LanvaLio.Enums;
using Newtonsoft.Json;

namespace LanvaLio.Messages {
	
	/// <summary>
	/// Informations about a localized value change.
	/// </summary>
    [Serializable]
	public class MLocalizedValueChangeInfo : IMessage {
		
		/// <summary>
		/// Default MLocalizedValueChangeInfo constructor.
		/// </summary>
		public MLocalizedValueChangeInfo() {
			// Data starts null.
			InitializeSpecificFields();
		}
		
		/// <summary>
		/// MLocalizedValueChangeInfo constructor for copy.
		/// </summary>
		public MLocalizedValueChangeInfo(MLocalizedValueChangeInfo toCopy) {
			// Language is a value copy; Data is rebuilt through its runtime type's copy
			// constructor.
			Language = toCopy.Language;
			Data = toCopy.Data != null ? (MValueChangeInfo)Activator.CreateInstance(toCopy.Data.GetType(), new object[] { toCopy.Data }) : null;
		
		}
		
		/// <summary>
		/// Language for which the change has been requested.
		/// </summary>
		[JsonProperty(PropertyName = "language")]
		public ELanguage Language { get; set; }
		
		/// <summary>
		/// Associated Value Change Information.
		/// </summary>
		[JsonProperty(PropertyName = "data")]
		public MValueChangeInfo Data { get; set; }
		
		/// <summary>
		/// Initialize all the message fields to their default value.
		/// </summary>
		public virtual void Initialize() {
			// No specific defaults, so Data is kept.
			InitializeSpecificFields();
		}
		
		/// <summary>
		/// Initialize specific message fields to their default value.
		/// </summary>
		private void InitializeSpecificFields() {
		}
		
	}
}
