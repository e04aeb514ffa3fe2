/*
 * Document summary: the update data plus an id. It derives from the update data and not from the
 * create data, so a short info cannot be used where MSIDocumentCreateData is expected.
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
	public partial class MSIDocumentShortInfo : MSIDocumentUpdateData {
		[JsonProperty(PropertyName = "id")]
		public MCode Id;
		
		public MSIDocumentShortInfo() {
			this.InitializeSpecificFields();
		}
		
		public MSIDocumentShortInfo(MSIDocumentShortInfo toCopy) : base(toCopy) {
			// A null Id stays null; otherwise the clone keeps its runtime type.
			this.Id = toCopy.Id != null? (MCode)Activator.CreateInstance(toCopy.Id.GetType(), new object[] { toCopy.Id }): null;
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
