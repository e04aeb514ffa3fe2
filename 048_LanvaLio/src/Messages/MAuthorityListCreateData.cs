/*
 * Create message for an authority list: the list data with its entries, plus a code. The copy
 * constructor clones the code only after the base chain has copied everything else.
 */
using System;
using Newtonsoft.Json;
using LanvaLio.Enums;

namespace LanvaLio.Messages {

	#region MAuthorityListCreateData

	[System.Serializable]
	public class MAuthorityListCreateData : MAuthorityListData {

		public MAuthorityListCreateData() {

			InitializeSpecificFields();
		}
		
		public MAuthorityListCreateData(MAuthorityListCreateData toCopy) : base(toCopy) {
			
			// A null code stays null; otherwise the copy is built from the code's runtime type.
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

	#endregion MAuthorityListCreateData
}
