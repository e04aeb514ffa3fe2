/*
 * Records which notifications were added and which were removed for an authority list entry, as
 * two lists of notification log records. An entry update log record holds one of these and clones
 * it through this copy constructor.
 */
using System;
using Newtonsoft.Json;
using LanvaLio.Enums;

namespace LanvaLio.Messages {

	#region MAuthorityListEntryNotificationChangeInfo

	[System.Serializable]
	public class MAuthorityListEntryNotificationChangeInfo : IMessage {

		public MAuthorityListEntryNotificationChangeInfo() {

			InitializeSpecificFields();
		}
		
		public MAuthorityListEntryNotificationChangeInfo(MAuthorityListEntryNotificationChangeInfo toCopy) {
			
			CreatedNotifications = new System.Collections.Generic.List< MAuthorityListEntryNotificationLogInfo >(toCopy.CreatedNotifications);
			// Both lists are new, but their notification objects are shared with the source. A
			// null list in the source throws.
			DeletedNotification = new System.Collections.Generic.List< MAuthorityListEntryNotificationLogInfo >(toCopy.DeletedNotification);
		}
		
		[JsonProperty(PropertyName = "createdNotifications")]
		public System.Collections.Generic.IList< MAuthorityListEntryNotificationLogInfo > CreatedNotifications { get; set; } = new System.Collections.Generic.List< MAuthorityListEntryNotificationLogInfo >();

		/// <summary>
		/// The key is the singular "deletedNotification", matching the property name, unlike the
		/// plural key of the created list.
		/// </summary>
		[JsonProperty(PropertyName = "deletedNotification")]
		public System.Collections.Generic.IList< MAuthorityListEntryNotificationLogInfo > DeletedNotification { get; set; } = new System.Collections.Generic.List< MAuthorityListEntryNotificationLogInfo >();
		
		public virtual void Initialize() {
			
			InitializeSpecificFields();
		}
		
		private void InitializeSpecificFields() {
		}
		
	}

	#endregion MAuthorityListEntryNotificationChangeInfo
}
