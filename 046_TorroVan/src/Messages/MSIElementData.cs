/*
 * Root of the batch and document payloads. It holds an external id and a variables block kept as
 * raw JSON text, which Json.NET writes back as it is without parsing.
 */
#pragma warning disable 1591

namespace TorroVan.Messages {
	using TorroVan.LowLevel;
	using TorroVan.Types;
	using System;
	using System.Net.Sockets;
	using System.Xml.Serialization;
	using Newtonsoft.Json;
	using Newtonsoft.Json.Linq;
	
	[global::System.Serializable()]
	public partial class MSIElementData : IMessage {
		[JsonProperty(PropertyName = "externalId")]
		public string ExternalId;
		[JsonProperty(PropertyName = "variables")]
		public JRaw Variables;
		
		public MSIElementData() {
			this.InitializeSpecificFields();
		}
		
		public MSIElementData(MSIElementData toCopy) {
			this.ExternalId = toCopy.ExternalId;
			// The same JRaw instance is shared with toCopy, not cloned.
			this.Variables = toCopy.Variables;
		}
		
		public virtual void Initialize() {
			this.InitializeSpecificFields();
		}
		
		private void InitializeSpecificFields() {
		}
	}
}
#pragma warning restore 1591
