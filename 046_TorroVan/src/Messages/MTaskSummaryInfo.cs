/*
 * Carries per-status task counts, two limits and two alert levels on top of the summary fields
 * inherited from MBaseSummaryInfo, serialized to JSON under the attribute names. A new instance
 * starts with the six counts and both limits at zero and both alert levels null; Initialize first
 * lets the base class reset its own part and then reapplies these zeros.
 */
using System;
// Base classes
using Newtonsoft.Json;

namespace TorroVan.Messages {
	/// <summary>Object summar information.</summary>
	[SerializableAttribute()]
	public class MTaskSummaryInfo : MBaseSummaryInfo {
		#region Attributs
		// Standard publicly accessible fields
		[JsonProperty(PropertyName = "toDo")]
		public int? ToDo;
		/// <summary>
		/// Written to JSON under the upper-case key WIP, not in camel case like the keys around it.
		/// </summary>
		[JsonProperty(PropertyName = "WIP")]
		public int? WIP;
		[JsonProperty(PropertyName = "waiting")]
		public int? Waiting;
		[JsonProperty(PropertyName = "rejected")]
		public int? Rejected;
		[JsonProperty(PropertyName = "split")]
		public int? Split;
		[JsonProperty(PropertyName = "finished")]
		public int? Finished;
		[JsonProperty(PropertyName = "limit1")]
		public int? Limit1;
		[JsonProperty(PropertyName = "limit2")]
		public int? Limit2;
		[JsonProperty(PropertyName = "alertLevel1")]
		public int? AlertLevel1;
		[JsonProperty(PropertyName = "alertLevel2")]
		public int? AlertLevel2;
		#endregion

		#region Constructeurs
		/// <summary>MTaskSummaryInfo Default constructor</summary>
		public MTaskSummaryInfo() : base() {
			InitializeSpecificFields();
		}

		/// <summary>MTaskSummaryInfo Copy constructor</summary>
		public MTaskSummaryInfo(MTaskSummaryInfo toCopy) : base(toCopy) {
			this.ToDo = toCopy.ToDo;
			this.WIP = toCopy.WIP;
			this.Waiting = toCopy.Waiting;
			this.Rejected = toCopy.Rejected;
			this.Split = toCopy.Split;
			this.Finished = toCopy.Finished;
			this.Limit1 = toCopy.Limit1;
			this.Limit2 = toCopy.Limit2;
			this.AlertLevel1 = toCopy.AlertLevel1;
			this.AlertLevel2 = toCopy.AlertLevel2;
		}

		/// <summary>Initialize configurable values</summary>
		public override void Initialize() {
			base.Initialize();
			InitializeSpecificFields();
		}

		/// <summary>
		/// AlertLevel1 and AlertLevel2 are not set here, so they stay null after construction and
		/// keep whatever value they hold when Initialize runs.
		/// </summary>
		private void InitializeSpecificFields() {
			this.ToDo = 0;
			this.WIP = 0;
			this.Waiting = 0;
			this.Rejected = 0;
			this.Split = 0;
			this.Finished = 0;
			this.Limit1 = 0;
			this.Limit2 = 0;
		}
		#endregion
	}
}
