/*
 * Holds an object type's display layout: a layout value, three optional ratios and a list of
 * zones. New instances and Initialize set all three ratios to Fifty. Layout is never set here, so
 * it keeps the enum's zero value until assigned.
 */
using LanvaLio.Enums;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace LanvaLio.Messages {
	[Serializable]
	public class MDCObjectTypeDisplayOptions : IMessage {
		[JsonProperty(PropertyName = "layout")]
		public EDCObjectLayout Layout { get; set; }
		[JsonProperty(PropertyName = "ratio1")]
		public EDCObjectLayoutRatio? Ratio1 { get; set; }
		[JsonProperty(PropertyName = "ratio2")]
		public EDCObjectLayoutRatio? Ratio2 { get; set; }
		[JsonProperty(PropertyName = "ratio3")]
		public EDCObjectLayoutRatio? Ratio3 { get; set; }
		[JsonProperty(PropertyName = "zones")]
		public IList<MDCObjectDisplayZone> Zones { get; set; } = new List<MDCObjectDisplayZone>();

		public MDCObjectTypeDisplayOptions() {
			InitializeSpecificFields();
		}

		/// <summary>
		/// Ratios are copied as they are, nulls included, and the copy gets a new zone list holding
		/// the source's zones. InitializeSpecificFields does not run, so Fifty is not applied to
		/// the copy.
		/// </summary>
		public MDCObjectTypeDisplayOptions(MDCObjectTypeDisplayOptions toCopy) {
			Layout = toCopy.Layout;
			Ratio1 = toCopy.Ratio1;
			Ratio2 = toCopy.Ratio2;
			Ratio3 = toCopy.Ratio3;
			Zones = new List<MDCObjectDisplayZone>(toCopy.Zones);
		}

        public virtual void Initialize() {
          InitializeSpecificFields();
        }


        /// <summary>
        /// Only the ratios get defaults. Calling Initialize on a configured instance therefore
        /// resets its ratios to Fifty but keeps its layout and zones.
        /// </summary>
        private void InitializeSpecificFields() {
			Ratio1 = Enums.EDCObjectLayoutRatio.Fifty;
			Ratio2 = Enums.EDCObjectLayoutRatio.Fifty;
			Ratio3 = Enums.EDCObjectLayoutRatio.Fifty;
        }
    }
}
