/*
 * Barcode reconciliation message that carries the barcode text together with binary content data,
 * on top of the source and rendition options from the base.
 */
using System;
using Newtonsoft.Json;
using LanvaLio.Enums;

namespace LanvaLio.Messages {

	#region MBarcodeReconciliationData

	[System.Serializable]
	public class MBarcodeReconciliationData : MBarcodeBaseReconciliationData {

		public MBarcodeReconciliationData() {

			InitializeSpecificFields();
		}
		
		public MBarcodeReconciliationData(MBarcodeReconciliationData toCopy) : base(toCopy) {
			
			Text = toCopy.Text;
			// The base constructor has already cloned the rendition options. Here the text is
			// assigned, and the data object is cloned by runtime type, with null staying null.
			Data = toCopy.Data != null ? (MBinaryContentCreateData) Activator.CreateInstance(toCopy.Data.GetType(), new object[] { toCopy.Data }) : null;
		}
		
		[JsonProperty(PropertyName = "text")]
		public string Text { get; set; }

		[JsonProperty(PropertyName = "data")]
		public MBinaryContentCreateData Data { get; set; }
		
		public override void Initialize() {
			
			base.Initialize();
			InitializeSpecificFields();
		}
		
		private void InitializeSpecificFields() {
		}
		
	}

	#endregion MBarcodeReconciliationData
}
