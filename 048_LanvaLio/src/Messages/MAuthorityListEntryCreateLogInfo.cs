/*
 * Log record for a created authority list entry, holding its code, labels, descriptions, state and
 * notifications. Unlike the entry data messages, it implements IMessage directly instead of
 * joining their class chain, and it stores the code as a plain string.
 */
using System;
using Newtonsoft.Json;
using LanvaLio.Enums;

namespace LanvaLio.Messages {

	#region MAuthorityListEntryCreateLogInfo

	[System.Serializable]
	public class MAuthorityListEntryCreateLogInfo : IMessage {

		public MAuthorityListEntryCreateLogInfo() {

			InitializeSpecificFields();
		}
		
		public MAuthorityListEntryCreateLogInfo(MAuthorityListEntryCreateLogInfo toCopy) {
			
			Code = toCopy.Code;
			// Labels use the description type, as in the entry data message. Each list here is a
			// new list over the same elements, and a null source list makes the List constructor
			// throw.
			Labels = new System.Collections.Generic.List< MLocalizedDescription >(toCopy.Labels);
			Descriptions = new System.Collections.Generic.List< MLocalizedDescription >(toCopy.Descriptions);
			State = toCopy.State;
			// The notification objects are shared with the source, so editing one through the copy
			// edits both.
			Notifications = new System.Collections.Generic.List< MAuthorityListEntryNotificationLogInfo >(toCopy.Notifications);
		}
		
		[JsonProperty(PropertyName = "code")]
		public string Code { get; set; }

		[JsonProperty(PropertyName = "labels")]
		public System.Collections.Generic.IList< MLocalizedDescription > Labels { get; set; } = new System.Collections.Generic.List< MLocalizedDescription >();

		[JsonProperty(PropertyName = "descriptions")]
		public System.Collections.Generic.IList< MLocalizedDescription > Descriptions { get; set; } = new System.Collections.Generic.List< MLocalizedDescription >();

		[JsonProperty(PropertyName = "state")]
		public LanvaLio.Enums.EAuthorityListEntryState State { get; set; }

		[JsonProperty(PropertyName = "notifications")]
		public System.Collections.Generic.IList< MAuthorityListEntryNotificationLogInfo > Notifications { get; set; } = new System.Collections.Generic.List< MAuthorityListEntryNotificationLogInfo >();
		
		public virtual void Initialize() {
			
			InitializeSpecificFields();
		}
		
		private void InitializeSpecificFields() {
		}
		
	}

	#endregion MAuthorityListEntryCreateLogInfo
}
