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
	public partial class MServerError : IMessage {
		/// <summary>
		/// The server encountered an unexpected error.
		/// </summary>
		public static readonly int NATURE_UNEXPECTED = 0;
		/// <summary>
		/// The error is caused by the user input (unknown object...).
		/// </summary>
		public static readonly int NATURE_USER = 1;
		/// <summary>
		/// The error is caused by the server (hardware, network...).
		/// </summary>
		public static readonly int NATURE_SYSTEM = 2;
		/// <summary>
		/// The error is caused by an unknown business object on the server.
		/// </summary>
		public static readonly int NATURE_UNKNOWN_INSTANCE = 3;
		/// <summary>
		/// The error is caused by the security.
		/// </summary>
		public static readonly int NATURE_SECURITY = 4;
		/// <summary>
		/// Holds one of the NATURE_ values, 0 to 4. Zero is also what an error gets when the JSON
		/// leaves the field out, so a missing nature reads as unexpected.
		/// </summary>
		[JsonProperty(PropertyName = "nature")]
		public int Nature;
		[JsonProperty(PropertyName = "message")]
		public string Message;
		/// <summary>
		/// Extra text beside Message. It may be null when the server sends only the message.
		/// </summary>
		[JsonProperty(PropertyName = "details")]
		public string Details;
		
		public MServerError() {
			this.InitializeSpecificFields();
		}
		
		/// <summary>
		/// All three fields are immutable strings or an int, so copying by assignment gives a full,
		/// independent copy.
		/// </summary>
		public MServerError(MServerError toCopy) {
			this.Nature = toCopy.Nature;
			this.Message = toCopy.Message;
			this.Details = toCopy.Details;
		}
		
		public virtual void Initialize() {
			this.InitializeSpecificFields();
		}
		
		private void InitializeSpecificFields() {
		}
	}
}
#pragma warning restore 1591
