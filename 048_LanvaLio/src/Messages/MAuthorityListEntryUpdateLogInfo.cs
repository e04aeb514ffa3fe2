/*
 * Log detail for an updated authority list entry: a change record for its state and a record of
 * the notifications created and deleted, on top of the base logging detail.
 */
using System;
using Newtonsoft.Json;
using LanvaLio.Enums;

namespace LanvaLio.Messages {

	#region MAuthorityListEntryUpdateLogInfo

	[System.Serializable]
	public class MAuthorityListEntryUpdateLogInfo : MLoggingDetailBaseInfo {

		public MAuthorityListEntryUpdateLogInfo() {

			InitializeSpecificFields();
		}
		
		public MAuthorityListEntryUpdateLogInfo(MAuthorityListEntryUpdateLogInfo toCopy) : base(toCopy) {
			
			// When present, both members are cloned by runtime type, so the copy owns its own
			// state change and notification change objects. Null in the source stays null.
			State = toCopy.State != null ? (MValueChangeInfo) Activator.CreateInstance(toCopy.State.GetType(), new object[] { toCopy.State }) : null;
			Notifications = toCopy.Notifications != null ? (MAuthorityListEntryNotificationChangeInfo) Activator.CreateInstance(toCopy.Notifications.GetType(), new object[] { toCopy.Notifications }) : null;
		}
		
		[JsonProperty(PropertyName = "state")]
		public MValueChangeInfo State { get; set; }

		[JsonProperty(PropertyName = "notifications")]
		public MAuthorityListEntryNotificationChangeInfo Notifications { get; set; }
		
		public override void Initialize() {
			
			base.Initialize();
			InitializeSpecificFields();
		}
		
		private void InitializeSpecificFields() {
		}
		
	}

	#endregion MAuthorityListEntryUpdateLogInfo
}
