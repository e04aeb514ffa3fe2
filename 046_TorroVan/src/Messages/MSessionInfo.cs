/// <summary>
/// This namespace contains the data types used for the REST protocol by the TorroVan framework.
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
	public partial class MSessionInfo : IMessage {
		/// <summary>
		/// The user has a guaranteed license and can do everything.
		/// </summary>
		public static readonly string USERLICENSETYPE_GUARANTEED_FULL = "GF";
		/// <summary>
		/// The user has a guaranteed license and can only do things not related to workflows.
		/// </summary>
		public static readonly string USERLICENSETYPE_GUARANTEED_NO_WORKFLOW = "GW";
		/// <summary>
		/// The user has a guaranteed license and is read only.
		/// </summary>
		public static readonly string USERLICENSETYPE_GUARANTEED_READ_ONLY = "GR";
		/// <summary>
		/// The user has a concurrent license and can do everything.
		/// </summary>
		public static readonly string USERLICENSETYPE_CONCURRENT_FULL = "CF";
		/// <summary>
		/// The user has a concurrent license and can only do things not related to workflows.
		/// </summary>
		public static readonly string USERLICENSETYPE_CONCURRENT_NO_WORKFLOW = "CW";
		/// <summary>
		/// The user has a concurrent license and is read only.
		/// </summary>
		public static readonly string USERLICENSETYPE_CONCURRENT_READ_ONLY = "CR";
		/// <summary>
		/// The user has no license as it is the suite internal user and can do some things that cannot be done by a normal user.
		/// </summary>
		public static readonly string USERLICENSETYPE_TECHNICAL = "T";
		/// <summary>
		/// Array with all possibles values for UserLicenseType.
		/// </summary>
		public static readonly string[] ALL_USERLICENSETYPE = new string[] { USERLICENSETYPE_GUARANTEED_FULL, USERLICENSETYPE_GUARANTEED_NO_WORKFLOW, USERLICENSETYPE_GUARANTEED_READ_ONLY, USERLICENSETYPE_CONCURRENT_FULL, USERLICENSETYPE_CONCURRENT_NO_WORKFLOW, USERLICENSETYPE_CONCURRENT_READ_ONLY, USERLICENSETYPE_TECHNICAL};
		/// <summary>
		/// The user responsible for this session.
		/// </summary>
		[JsonProperty(PropertyName = "user")]
		public MCode User;
		/// <summary>
		/// Holds one of the USERLICENSETYPE_ codes. The first letter gives guaranteed (G) or
		/// concurrent (C), and the second gives full (F), no workflow (W) or read only (R). "T"
		/// stands alone for the technical user; for example, "CR" is a concurrent read-only
		/// licence.
		/// </summary>
		[JsonProperty(PropertyName = "userLicenseType")]
		public string UserLicenseType;
		/// <summary>
		/// Not nullable, so when the JSON leaves it out it reads as DateTime.MinValue.
		/// </summary>
		[JsonProperty(PropertyName = "firstRequestTime")]
		public DateTime FirstRequestTime;
		[JsonProperty(PropertyName = "lastRequestTime")]
		public DateTime LastRequestTime;
		/// <summary>
		/// Nullable, so it can be left empty, unlike the two request times.
		/// </summary>
		[JsonProperty(PropertyName = "endOfReservationTime")]
		public System.Nullable<DateTime> EndOfReservationTime;
		
		public MSessionInfo() {
			this.InitializeSpecificFields();
		}
		
		/// <summary>
		/// The DateTime values are structs and are copied by value. User is rebuilt as a new
		/// instance of its own runtime type.
		/// </summary>
		public MSessionInfo(MSessionInfo toCopy) {
			this.User = toCopy.User != null? (MCode)Activator.CreateInstance(toCopy.User.GetType(), new object[] { toCopy.User }): null;
			this.UserLicenseType = toCopy.UserLicenseType;
			this.FirstRequestTime = toCopy.FirstRequestTime;
			this.LastRequestTime = toCopy.LastRequestTime;
			this.EndOfReservationTime = toCopy.EndOfReservationTime;
		}
		
		public virtual void Initialize() {
			this.InitializeSpecificFields();
		}
		
		private void InitializeSpecificFields() {
		}
	}
}
#pragma warning restore 1591
