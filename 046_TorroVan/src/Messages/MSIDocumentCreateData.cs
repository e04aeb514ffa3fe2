/*
 * Document creation payload that adds nothing to the update data, so creating a document sends the
 * same fields as updating one: external id, raw variables and original filename.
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
	public partial class MSIDocumentCreateData : MSIDocumentUpdateData {
		
		public MSIDocumentCreateData() {
			this.InitializeSpecificFields();
		}
		
		public MSIDocumentCreateData(MSIDocumentCreateData toCopy) : base(toCopy) {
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
