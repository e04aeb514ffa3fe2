/*
 * Log record for a deleted authority list entry, keeping only its code as a string and its labels.
 */
using System;
using Newtonsoft.Json;
using LanvaLio.Enums;

namespace LanvaLio.Messages {

	#region MAuthorityListEntryDeleteLogInfo

	[System.Serializable]
	public class MAuthorityListEntryDeleteLogInfo : IMessage {

		public MAuthorityListEntryDeleteLogInfo() {

			InitializeSpecificFields();
		}
		
		public MAuthorityListEntryDeleteLogInfo(MAuthorityListEntryDeleteLogInfo toCopy) {
			
			Code = toCopy.Code;
			// The label list is new, but its items are those of the source. A null source list
			// throws.
			Labels = new System.Collections.Generic.List< MLocalizedDescription >(toCopy.Labels);
		}
		
		[JsonProperty(PropertyName = "code")]
		public string Code { get; set; }

		[JsonProperty(PropertyName = "labels")]
		public System.Collections.Generic.IList< MLocalizedDescription > Labels { get; set; } = new System.Collections.Generic.List< MLocalizedDescription >();
		
		public virtual void Initialize() {
			
			InitializeSpecificFields();
		}
		
		private void InitializeSpecificFields() {
		}
		
	}

	#endregion MAuthorityListEntryDeleteLogInfo
}
