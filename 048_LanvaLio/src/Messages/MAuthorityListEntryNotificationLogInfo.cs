/*
 * One notification record in the entry logs: a Notified string and a Group flag. The copy
 * constructor copies both by plain assignment, because a string and a bool need no cloning.
 */
using System;
using Newtonsoft.Json;
using LanvaLio.Enums;

namespace LanvaLio.Messages {

	#region MAuthorityListEntryNotificationLogInfo

	[System.Serializable]
	public class MAuthorityListEntryNotificationLogInfo : IMessage {

		public MAuthorityListEntryNotificationLogInfo() {

			InitializeSpecificFields();
		}
		
		public MAuthorityListEntryNotificationLogInfo(MAuthorityListEntryNotificationLogInfo toCopy) {
			
			Notified = toCopy.Notified;
			Group = toCopy.Group;
		}
		
		[JsonProperty(PropertyName = "notified")]
		public string Notified { get; set; }

		[JsonProperty(PropertyName = "group")]
		public bool Group { get; set; }
		
		public virtual void Initialize() {
			
			InitializeSpecificFields();
		}
		
		private void InitializeSpecificFields() {
		}
		
	}

	#endregion MAuthorityListEntryNotificationLogInfo
}
