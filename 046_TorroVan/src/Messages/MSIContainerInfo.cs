/*
 * Container info: a root message pairing a container id with its full batch infos. It derives from
 * no message class, so Initialize is declared virtual here rather than overriding.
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
	public partial class MSIContainerInfo : IMessage {
		[JsonProperty(PropertyName = "id")]
		public MCode Id;
		[JsonProperty(PropertyName = "batches")]
		public IList<MSIBatchInfo> Batches = new List<MSIBatchInfo>();
		
		public MSIContainerInfo() {
			this.InitializeSpecificFields();
		}
		
		public MSIContainerInfo(MSIContainerInfo toCopy) {
			this.Id = toCopy.Id != null? (MCode)Activator.CreateInstance(toCopy.Id.GetType(), new object[] { toCopy.Id }): null;
			// Shallow list copy: the MSIBatchInfo items are shared with toCopy.
			this.Batches = new List<MSIBatchInfo>(toCopy.Batches);
		}
		
		public virtual void Initialize() {
			this.InitializeSpecificFields();
		}
		
		private void InitializeSpecificFields() {
		}
	}
}
#pragma warning restore 1591
