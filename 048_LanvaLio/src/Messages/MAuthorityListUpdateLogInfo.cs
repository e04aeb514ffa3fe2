/*
 * Log detail for an authority list update. It records language changes, changes to the external
 * entry settings and to the auto id value, and the entries created, updated and deleted, each kind
 * with its own log record type. The copy constructor copies the lists into new lists and clones
 * the single objects by runtime type.
 */
using System;
using Newtonsoft.Json;
using LanvaLio.Enums;

namespace LanvaLio.Messages {

	#region MAuthorityListUpdateLogInfo

	[System.Serializable]
	public class MAuthorityListUpdateLogInfo : MLoggingDetailBaseInfo {

		public MAuthorityListUpdateLogInfo() {

			InitializeSpecificFields();
		}
		
		public MAuthorityListUpdateLogInfo(MAuthorityListUpdateLogInfo toCopy) : base(toCopy) {
			
			// The entry log records in the new lists are the same objects as in the source, so
			// only list membership is independent. A null list in the source throws.
			Languages = new System.Collections.Generic.List< MValueChangeInfo >(toCopy.Languages);
			// ExternalEntries and AutoId are rebuilt from their runtime types when set, and stay
			// null otherwise.
			ExternalEntries = toCopy.ExternalEntries != null ? (MAuthorityListExternalEntryLogInfo) Activator.CreateInstance(toCopy.ExternalEntries.GetType(), new object[] { toCopy.ExternalEntries }) : null;
			AutoId = toCopy.AutoId != null ? (MValueChangeInfo) Activator.CreateInstance(toCopy.AutoId.GetType(), new object[] { toCopy.AutoId }) : null;
			CreatedEntries = new System.Collections.Generic.List< MAuthorityListEntryCreateLogInfo >(toCopy.CreatedEntries);
			UpdatedEntries = new System.Collections.Generic.List< MAuthorityListEntryUpdateLogInfo >(toCopy.UpdatedEntries);
			DeletedEntries = new System.Collections.Generic.List< MAuthorityListEntryDeleteLogInfo >(toCopy.DeletedEntries);
		}
		
		[JsonProperty(PropertyName = "languages")]
		public System.Collections.Generic.IList< MValueChangeInfo > Languages { get; set; } = new System.Collections.Generic.List< MValueChangeInfo >();

		[JsonProperty(PropertyName = "externalEntries")]
		public MAuthorityListExternalEntryLogInfo ExternalEntries { get; set; }

		[JsonProperty(PropertyName = "createdEntries")]
		public System.Collections.Generic.IList< MAuthorityListEntryCreateLogInfo > CreatedEntries { get; set; } = new System.Collections.Generic.List< MAuthorityListEntryCreateLogInfo >();

		[JsonProperty(PropertyName = "updatedEntries")]
		public System.Collections.Generic.IList< MAuthorityListEntryUpdateLogInfo > UpdatedEntries { get; set; } = new System.Collections.Generic.List< MAuthorityListEntryUpdateLogInfo >();

		[JsonProperty(PropertyName = "deletedEntries")]
		public System.Collections.Generic.IList< MAuthorityListEntryDeleteLogInfo > DeletedEntries { get; set; } = new System.Collections.Generic.List< MAuthorityListEntryDeleteLogInfo >();

		/// <summary>
		/// Serialized as "autoId", which differs in case from the "autoid" key used by the list
		/// data messages.
		/// </summary>
		[JsonProperty(PropertyName = "autoId")]
		public MValueChangeInfo AutoId { get; set; }
		
		public override void Initialize() {
			
			base.Initialize();
			InitializeSpecificFields();
		}
		
		private void InitializeSpecificFields() {
		}
		
	}

	#endregion MAuthorityListUpdateLogInfo
}
