/*
 * Entry create message: the entry data plus a code. When a copy is made, the code is cloned
 * through its runtime type.
 */
using System;
using Newtonsoft.Json;
using LanvaLio.Enums;

namespace LanvaLio.Messages {

	#region MAuthorityListEntryCreateData

	[System.Serializable]
	public class MAuthorityListEntryCreateData : MAuthorityListEntryData {

		public MAuthorityListEntryCreateData() {

			InitializeSpecificFields();
		}
		
		public MAuthorityListEntryCreateData(MAuthorityListEntryCreateData toCopy) : base(toCopy) {
			
			// A null code is kept as null. A non-null code needs a one-argument copy constructor
			// on its runtime type, or Activator.CreateInstance throws.
			Code = toCopy.Code != null ? (MCode) Activator.CreateInstance(toCopy.Code.GetType(), new object[] { toCopy.Code }) : null;
		}
		
		[JsonProperty(PropertyName = "code")]
		public MCode Code { get; set; }
		
		public override void Initialize() {
			
			base.Initialize();
			InitializeSpecificFields();
		}
		
		private void InitializeSpecificFields() {
		}
		
	}

	#endregion MAuthorityListEntryCreateData
}
