/*
 * Full view of an authority list entry: the create data with its code, plus the entry state. The
 * copy constructor assigns the state directly because it is an enum value.
 */
using System;
using Newtonsoft.Json;
using LanvaLio.Enums;

namespace LanvaLio.Messages {

	#region MAuthorityListEntryInfo

	[System.Serializable]
	public class MAuthorityListEntryInfo : MAuthorityListEntryCreateData {

		public MAuthorityListEntryInfo() {

			InitializeSpecificFields();
		}
		
		public MAuthorityListEntryInfo(MAuthorityListEntryInfo toCopy) : base(toCopy) {
			
			State = toCopy.State;
		}
		
		[JsonProperty(PropertyName = "state")]
		public LanvaLio.Enums.EAuthorityListEntryState State { get; set; }
		
		public override void Initialize() {
			
			base.Initialize();
			InitializeSpecificFields();
		}
		
		private void InitializeSpecificFields() {
		}
		
	}

	#endregion MAuthorityListEntryInfo
}
