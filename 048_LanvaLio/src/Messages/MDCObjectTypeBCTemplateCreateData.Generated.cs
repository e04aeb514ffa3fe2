/*
 * Adds a BinaryData payload to the template base info. The default constructor runs the base
 * constructor first. Initialize runs the base Initialize and then this class's own field setup,
 * which is empty, so every property keeps its value.
 */
using TorroVan.Types;
using Newtonsoft.Json;
using System;

namespace LanvaLio.Messages {
	[Serializable]
	public class MDCObjectTypeBCTemplateCreateData : MDCObjectTypeBCTemplateBaseInfo {
		[JsonProperty(PropertyName = "binaryData")]
		public BinaryData BinaryData { get; set; } = new BinaryData();

		public MDCObjectTypeBCTemplateCreateData() {
			InitializeSpecificFields();
		}

		/// <summary>
		/// The base fields are copied and BinaryData is taken from toCopy.
		/// </summary>
		public MDCObjectTypeBCTemplateCreateData(MDCObjectTypeBCTemplateCreateData toCopy)
			: base(toCopy) {
			// Assigned directly, not rebuilt through Activator the way the base rebuilds Code.
			BinaryData = toCopy.BinaryData;
		}


        public override void Initialize() {
			base.Initialize();
          InitializeSpecificFields();
        }


        private void InitializeSpecificFields() {
        }
    }
}
