/*
 * Full view of an authority list: the create data with code, entries, languages, labels and
 * descriptions, plus a state object.
 */
using System;
using Newtonsoft.Json;
using LanvaLio.Enums;

namespace LanvaLio.Messages {

	#region MAuthorityListInfo

	[System.Serializable]
	public class MAuthorityListInfo : MAuthorityListCreateData {

		public MAuthorityListInfo() {

			InitializeSpecificFields();
		}
		
		public MAuthorityListInfo(MAuthorityListInfo toCopy) : base(toCopy) {
			
			// The state is cloned by runtime type; a null state is kept as null.
			State = toCopy.State != null ? (MState) Activator.CreateInstance(toCopy.State.GetType(), new object[] { toCopy.State }) : null;
		}
		
		[JsonProperty(PropertyName = "state")]
		public MState State { get; set; }
		
		public override void Initialize() {
			
			base.Initialize();
			InitializeSpecificFields();
		}
		
		private void InitializeSpecificFields() {
		}
		
	}

	#endregion MAuthorityListInfo
}
