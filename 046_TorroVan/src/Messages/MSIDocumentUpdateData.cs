/*
 * Document update payload that adds the original filename, serialized as "originalFilename", to
 * the element data; both document create data and document short info build on it.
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
	public partial class MSIDocumentUpdateData : MSIElementData {
		[JsonProperty(PropertyName = "originalFilename")]
		public string OriginalFilename;
		
		public MSIDocumentUpdateData() {
			this.InitializeSpecificFields();
		}
		
		public MSIDocumentUpdateData(MSIDocumentUpdateData toCopy) : base(toCopy) {
			// Strings are immutable, so sharing the reference is enough.
			this.OriginalFilename = toCopy.OriginalFilename;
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
