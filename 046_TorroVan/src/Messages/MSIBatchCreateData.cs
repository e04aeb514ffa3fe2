/*
 * Batch creation payload that adds a Job code, serialized as "job", on top of the update fields;
 * short batch info builds on it in turn.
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
	public partial class MSIBatchCreateData : MSIBatchUpdateData {
		[JsonProperty(PropertyName = "job")]
		public MCode Job;
		
		public MSIBatchCreateData() {
			this.InitializeSpecificFields();
		}
		
		public MSIBatchCreateData(MSIBatchCreateData toCopy) : base(toCopy) {
			// Clones Job through its runtime type's copy constructor, so an MCode subclass stays
			// that subclass; a null Job stays null.
			this.Job = toCopy.Job != null? (MCode)Activator.CreateInstance(toCopy.Job.GetType(), new object[] { toCopy.Job }): null;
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
