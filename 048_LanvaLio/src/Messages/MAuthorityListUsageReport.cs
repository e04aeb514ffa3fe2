/*
 * Usage statistics report for one authority list, adding that list's code to the base report
 * fields.
 */
using System;
using Newtonsoft.Json;
using LanvaLio.Enums;

namespace LanvaLio.Messages {

	#region MAuthorityListUsageReport

	[System.Serializable]
	public class MAuthorityListUsageReport : MStatReport {

		public MAuthorityListUsageReport() {

			InitializeSpecificFields();
		}
		
		public MAuthorityListUsageReport(MAuthorityListUsageReport toCopy) : base(toCopy) {
			
			// The code is cloned by runtime type after the base report has been copied; null stays
			// null.
			AuthorityList = toCopy.AuthorityList != null ? (MCode) Activator.CreateInstance(toCopy.AuthorityList.GetType(), new object[] { toCopy.AuthorityList }) : null;
		}
		
		[JsonProperty(PropertyName = "authorityList")]
		public MCode AuthorityList { get; set; }
		
		public override void Initialize() {
			
			base.Initialize();
			InitializeSpecificFields();
		}
		
		private void InitializeSpecificFields() {
		}
		
	}

	#endregion MAuthorityListUsageReport
}
