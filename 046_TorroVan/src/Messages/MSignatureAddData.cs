#pragma warning disable 1591

namespace TorroVan.Messages {
	using TorroVan.LowLevel;
	using TorroVan.Types;
	using System;
	using System.Net.Sockets;
	using System.Xml.Serialization;
	using Newtonsoft.Json;
	using Newtonsoft.Json.Linq;
	
	/// <summary>
	/// This class allows to provide all the information related to the signature you want to add.
	/// </summary>
	[global::System.Serializable()]
	public partial class MSignatureAddData : MSignatureCreateData {
		/// <summary>
		/// Starts as a new BinaryData rather than null, so callers can fill it in place.
		/// </summary>
		[JsonProperty(PropertyName = "binary")]
		public BinaryData Binary = new BinaryData();
		
		/// <summary>
		/// Like the other constructors here, this one relies on field initializers for the Binary
		/// default.
		/// </summary>
		public MSignatureAddData() {
			this.InitializeSpecificFields();
		}
		
		/// <summary>
		/// Delegates the other fields to the base class; Binary refers to toCopy's BinaryData.
		/// </summary>
		public MSignatureAddData(MSignatureAddData toCopy) : base(toCopy) {
			Binary = toCopy.Binary;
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
