/*
 * Authority list data that adds an entry list to the language, label and description fields of the
 * base class.
 */
using System;
using Newtonsoft.Json;
using LanvaLio.Enums;

namespace LanvaLio.Messages {

	#region MAuthorityListData

	[System.Serializable]
	public class MAuthorityListData : MAuthorityListBaseData {

		public MAuthorityListData() {

			InitializeSpecificFields();
		}
		
		public MAuthorityListData(MAuthorityListData toCopy) : base(toCopy) {
			
			// Only the list is new. It holds the same entry objects as the source, so changing an
			// entry through the copy also changes the source's entry.
			Entries = new System.Collections.Generic.List< MAuthorityListEntryInfo >(toCopy.Entries);
		}
		
		[JsonProperty(PropertyName = "entries")]
		public System.Collections.Generic.IList< MAuthorityListEntryInfo > Entries { get; set; } = new System.Collections.Generic.List< MAuthorityListEntryInfo >();
		
		public override void Initialize() {
			
			base.Initialize();
			InitializeSpecificFields();
		}
		
		private void InitializeSpecificFields() {
		}
		
	}

	#endregion MAuthorityListData
}
