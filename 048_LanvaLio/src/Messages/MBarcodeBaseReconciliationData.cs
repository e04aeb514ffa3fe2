/*
 * Shared part of the barcode reconciliation messages: a Source enum and optional rendition
 * options. Two subclasses add the content data, and one of them also adds text.
 */
using System;
using Newtonsoft.Json;
using LanvaLio.Enums;

namespace LanvaLio.Messages {

	#region MBarcodeBaseReconciliationData

	[System.Serializable]
	public class MBarcodeBaseReconciliationData : IMessage {

		public MBarcodeBaseReconciliationData() {

			InitializeSpecificFields();
		}
		
		public MBarcodeBaseReconciliationData(MBarcodeBaseReconciliationData toCopy) {
			
			Source = toCopy.Source;
			// Source is an enum and is copied by value. The rendition options are cloned by
			// runtime type, or stay null.
			RenditionOptions = toCopy.RenditionOptions != null ? (MRenditionOptions) Activator.CreateInstance(toCopy.RenditionOptions.GetType(), new object[] { toCopy.RenditionOptions }) : null;
		}
		
		[JsonProperty(PropertyName = "source")]
		public LanvaLio.Enums.EBarcodeReconciliationSource Source { get; set; }

		[JsonProperty(PropertyName = "renditionOptions")]
		public MRenditionOptions RenditionOptions { get; set; }
		
		public virtual void Initialize() {
			
			InitializeSpecificFields();
		}
		
		private void InitializeSpecificFields() {
		}
		
	}

	#endregion MBarcodeBaseReconciliationData
}
