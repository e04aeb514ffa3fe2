using System;
using System.Collections.Generic;
using LanvaLio.Enums;
using Newtonsoft.Json;

namespace LanvaLio.Messages {
	
	/// <summary>
	/// Detail of Labels and Description.
	/// </summary>
    [Serializable]
	public class MLabelsAndDescriptions : IMessage {

		/// <summary>
		/// Starts as an empty list so callers can add to it without a null check; JSON may still
		/// set it to null.
		/// </summary>
		[JsonProperty(PropertyName = "labels")]
		public IList<MLocalizedLabel> Labels { get; set; } = new List<MLocalizedLabel>();

		[JsonProperty(PropertyName = "descriptions")]
		public IList<MLocalizedDescription> Descriptions { get; set; } = new List<MLocalizedDescription>();

		
		/// <summary>
		/// Default MLabelsAndDescriptions constructor.
		/// </summary>
		public MLabelsAndDescriptions() {
			InitializeSpecificFields();
		}
		
		/// <summary>
		/// MLabelsAndDescriptions constructor for copy.
		/// </summary>
		public MLabelsAndDescriptions(MLabelsAndDescriptions toCopy) {
			// New lists, but the label and description items are shared with the source, so
			// changing an item shows in both copies.
			Labels = new List<MLocalizedLabel>(toCopy.Labels);
			Descriptions = new List<MLocalizedDescription>(toCopy.Descriptions);
		}
		
		/// <summary>
		/// Initialize all the message fields to their default value.
		/// </summary>
		public virtual void Initialize() {
			// Has no specific fields to reset, so the lists are left as they are.
			InitializeSpecificFields();
		}
		
		/// <summary>
		/// Initialize specific message fields to their default value.
		/// </summary>
		private void InitializeSpecificFields() {
		}
		
	}
}
