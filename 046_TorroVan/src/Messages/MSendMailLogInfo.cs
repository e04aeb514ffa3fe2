/// <summary>
/// Information specific to a send-mail log.
/// </summary>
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
	public partial class MSendMailLogInfo : MLoggingDetail {
		/// <summary>
		/// Mail this log entry refers to, serialized as "email".
		/// </summary>
		[JsonProperty(PropertyName = "email")]
		public MTextMail Email;
		/// <summary>
		/// Send mode is a plain string; this class lists no allowed values for it.
		/// </summary>
		[JsonProperty(PropertyName = "sendMode")]
		public string SendMode;
		
		public MSendMailLogInfo() {
			this.InitializeSpecificFields();
		}
		
		/// <summary>
		/// The base copy runs first. Email is then cloned through its runtime type, keeping any
		/// MTextMail subclass, and a null Email stays null.
		/// </summary>
		public MSendMailLogInfo(MSendMailLogInfo toCopy) : base(toCopy) {
			this.Email = toCopy.Email != null? (MTextMail)Activator.CreateInstance(toCopy.Email.GetType(), new object[] { toCopy.Email }): null;
			this.SendMode = toCopy.SendMode;
		}
		
		/// <summary>
		/// Lets the MLoggingDetail chain initialize before this class's own step.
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
