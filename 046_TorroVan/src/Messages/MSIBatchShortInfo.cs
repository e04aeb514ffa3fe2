/*
 * Batch summary that adds server-side identity and bookkeeping to the create data: id, state,
 * creating user, creation date and processing count. In the copy constructor, reference fields are
 * cloned through their runtime type, while the date and the count are copied by value.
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
	public partial class MSIBatchShortInfo : MSIBatchCreateData {
		[JsonProperty(PropertyName = "id")]
		public MCode Id;
		[JsonProperty(PropertyName = "state")]
		public MState State;
		[JsonProperty(PropertyName = "createUser")]
		public MCode CreateUser;
		[JsonProperty(PropertyName = "createDate")]
		public DateTime CreateDate;
		[JsonProperty(PropertyName = "processingCount")]
		public int ProcessingCount;
		
		public MSIBatchShortInfo() {
			this.InitializeSpecificFields();
		}
		
		public MSIBatchShortInfo(MSIBatchShortInfo toCopy) : base(toCopy) {
			// Each MCode or MState clone needs its runtime type to have a constructor taking that
			// instance; otherwise Activator.CreateInstance throws.
			this.Id = toCopy.Id != null? (MCode)Activator.CreateInstance(toCopy.Id.GetType(), new object[] { toCopy.Id }): null;
			this.State = toCopy.State != null? (MState)Activator.CreateInstance(toCopy.State.GetType(), new object[] { toCopy.State }): null;
			this.CreateUser = toCopy.CreateUser != null? (MCode)Activator.CreateInstance(toCopy.CreateUser.GetType(), new object[] { toCopy.CreateUser }): null;
			this.CreateDate = toCopy.CreateDate;
			this.ProcessingCount = toCopy.ProcessingCount;
		}
		
		/// <summary>
		/// Runs the whole chain from MSIElementData down before this class's own step.
		/// </summary>
		public override void Initialize() {
			base.Initialize();
			this.InitializeSpecificFields();
		}
		
		private void InitializeSpecificFields() {
		}
	}
}
#pragma warning restore 1591
