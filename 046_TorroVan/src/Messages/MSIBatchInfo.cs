/*
 * Full batch info: the short info plus the batch's unit list and log lines. Both start as empty
 * lists, so a fresh instance serializes "units" and "logs" as empty arrays rather than null.
 */
#pragma warning disable 1591

namespace TorroVan.Messages {
	using TorroVan.LowLevel;
	using TorroVan.Types;
	using System;
	using System.Collections.Generic;
	using System.Net.Sockets;
	using System.Xml.Serialization;
	using Newtonsoft.Json;
	using Newtonsoft.Json.Linq;
	
	[global::System.Serializable()]
	public partial class MSIBatchInfo : MSIBatchShortInfo {
		[JsonProperty(PropertyName = "units")]
		public IList<MSIUnitInfo> Units = new List<MSIUnitInfo>();
		[JsonProperty(PropertyName = "logs")]
		public IList<string> Logs = new List<string>();
		
		public MSIBatchInfo() {
			this.InitializeSpecificFields();
		}
		
		public MSIBatchInfo(MSIBatchInfo toCopy) : base(toCopy) {
			// Copies the list but not its items, so both instances hold the same MSIUnitInfo
			// objects; a null source list makes the List constructor throw.
			this.Units = new List<MSIUnitInfo>(toCopy.Units);
			this.Logs = new List<string>(toCopy.Logs);
		}
		
		public override void Initialize() {
			base.Initialize();
			this.InitializeSpecificFields();
		}
		
		private void InitializeSpecificFields() {
		}
	}
}
#pragma warning restore 1591
