/*
 * Barcode reconciliation message with binary content data but, unlike its sibling subclass, no
 * text field. The base supplies the source and rendition options.
 */
using System;
using Newtonsoft.Json;
using LanvaLio.Enums;

namespace LanvaLio.Messages {

	#region MBarcodeReconciliationDataWithRecognition

	[System.Serializable]
	public class MBarcodeReconciliationDataWithRecognition : MBarcodeBaseReconciliationData {

		public MBarcodeReconciliationDataWithRecognition() {

			InitializeSpecificFields();
		}
		
		public MBarcodeReconciliationDataWithRecognition(MBarcodeReconciliationDataWithRecognition toCopy) : base(toCopy) {
			
			// Cloned by runtime type after the base copy, so the copy owns a separate content
			// object; null stays null.
			Data = toCopy.Data != null ? (MBinaryContentCreateData) Activator.CreateInstance(toCopy.Data.GetType(), new object[] { toCopy.Data }) : null;
		}
		
		[JsonProperty(PropertyName = "data")]
		public MBinaryContentCreateData Data { get; set; }
		
		public override void Initialize() {
			
			base.Initialize();
			InitializeSpecificFields();
		}
		
		private void InitializeSpecificFields() {
		}
		
	}

	#endregion MBarcodeReconciliationDataWithRecognition
}
