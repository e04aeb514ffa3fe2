/*
 * Partial update for an authority list: the base list fields, plus entries to create, entries to
 * update and codes of entries to delete. It derives from the base data, not from the full list
 * data, so it carries no complete entry list.
 */
using System;
using Newtonsoft.Json;
using LanvaLio.Enums;

namespace LanvaLio.Messages {

	#region MAuthorityListPartialUpdateData

	[System.Serializable]
	public class MAuthorityListPartialUpdateData : MAuthorityListBaseData {

		public MAuthorityListPartialUpdateData() {

			InitializeSpecificFields();
		}
		
		public MAuthorityListPartialUpdateData(MAuthorityListPartialUpdateData toCopy) : base(toCopy) {
			
			// Each list becomes a new list over the source items, so the entry objects are shared
			// with the source. Any null list in the source throws.
			CreatedEntries = new System.Collections.Generic.List< MAuthorityListEntryInfo >(toCopy.CreatedEntries);
			UpdatedEntries = new System.Collections.Generic.List< MAuthorityListEntryInfo >(toCopy.UpdatedEntries);
			DeletedEntries = new System.Collections.Generic.List< MCode >(toCopy.DeletedEntries);
		}
		
		[JsonProperty(PropertyName = "createdEntries")]
		public System.Collections.Generic.IList< MAuthorityListEntryInfo > CreatedEntries { get; set; } = new System.Collections.Generic.List< MAuthorityListEntryInfo >();

		[JsonProperty(PropertyName = "updatedEntries")]
		public System.Collections.Generic.IList< MAuthorityListEntryInfo > UpdatedEntries { get; set; } = new System.Collections.Generic.List< MAuthorityListEntryInfo >();

		[JsonProperty(PropertyName = "deletedEntries")]
		public System.Collections.Generic.IList< MCode > DeletedEntries { get; set; } = new System.Collections.Generic.List< MCode >();
		
		public override void Initialize() {
			
			base.Initialize();
			InitializeSpecificFields();
		}
		
		private void InitializeSpecificFields() {
		}
		
	}

	#endregion MAuthorityListPartialUpdateData
}
