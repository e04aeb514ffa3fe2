/*
 * Full document info: the short info plus its page list, which starts empty so it is not null
 * after construction.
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
	public partial class MSIDocumentInfo : MSIDocumentShortInfo {
		[JsonProperty(PropertyName = "pages")]
		public IList<MSIPageInfo> Pages = new List<MSIPageInfo>();
		
		public MSIDocumentInfo() {
			this.InitializeSpecificFields();
		}
		
		public MSIDocumentInfo(MSIDocumentInfo toCopy) : base(toCopy) {
			// Only the list itself is new; the MSIPageInfo items are shared with toCopy.
			this.Pages = new List<MSIPageInfo>(toCopy.Pages);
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
