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
	public partial class MSharingRule : IMessage {
		/// <summary>
		/// World scope.
		/// </summary>
		public static readonly string SCOPE_WORLD = "W";
		/// <summary>
		/// User group scope. In this mode, the sharing rule only concerns members of a specific user group.
		/// </summary>
		public static readonly string SCOPE_USER_GROUP = "G";
		/// <summary>
		/// User scope. In this mode, the sharing rule only concerns one specific user.
		/// </summary>
		public static readonly string SCOPE_USER = "U";
		/// <summary>
		/// Array with all possibles values for Scope.
		/// </summary>
		public static readonly string[] ALL_SCOPE = new string[] { SCOPE_WORLD, SCOPE_USER_GROUP, SCOPE_USER};
		/// <summary>
		/// Read-only level. It allows visibility over the retentions by the affected user.
		/// </summary>
		public static readonly int LEVEL_READONLY = 1;
		/// <summary>
		/// Read/Write level. It allows visibility over the retentions by the affected user and also modification of the retentions he created.
		/// </summary>
		public static readonly int LEVEL_READWRITE = 2;
		/// <summary>
		/// Full level. It allows visibility over the retentions, modification of the retentions he created and also modification of the retentions created by other users in the rule scope.
		/// </summary>
		public static readonly int LEVEL_FULL = 4;
		/// <summary>
		/// The scope of the rule (world, user group or user sharing rule).
		/// </summary>
		[JsonProperty(PropertyName = "scope")]
		public string Scope;
		/// <summary>
		/// The user concerned by the rule in user scope mode.
		/// </summary>
		[JsonProperty(PropertyName = "user")]
		public MCode User;
		/// <summary>
		/// The user group concerned by the rule in user group scope mode.
		/// </summary>
		[JsonProperty(PropertyName = "userGroup")]
		public MCode UserGroup;
		/// <summary>
		/// The sharing level of the rule.
		/// </summary>
		[JsonProperty(PropertyName = "level")]
		public int Level;
		
		public MSharingRule() {
			this.InitializeSpecificFields();
		}
		
		public MSharingRule(MSharingRule toCopy) {
			this.Scope = toCopy.Scope;
			this.User = toCopy.User != null? (MCode)Activator.CreateInstance(toCopy.User.GetType(), new object[] { toCopy.User }): null;
			this.UserGroup = toCopy.UserGroup != null? (MCode)Activator.CreateInstance(toCopy.UserGroup.GetType(), new object[] { toCopy.UserGroup }): null;
			this.Level = toCopy.Level;
		}
		
		public virtual void Initialize() {
			this.InitializeSpecificFields();
		}
		
		private void InitializeSpecificFields() {
		}
	}
}
#pragma warning restore 1591
