namespace TorroVan.Messages
{
	using System;
	using Newtonsoft.Json;
	
	using TorroVan.LowLevel;
	using TorroVan.Types;
	
	/// <summary>
	/// Class that represents a role and it's defined users or groups inside of an ACL instance
	/// </summary>
	[Serializable()]
	public class MLTAACLRoleInstanceData : IMessage
	{
		public MLTAACLRoleInstanceData()
		{
			this.InitializeSpecificFields();
		}

		/// <summary>
		/// Shallow Copy Constructor
		/// </summary>
		public MLTAACLRoleInstanceData(MLTAACLRoleInstanceData toCopy)
		{
			// Each of Role, User and Group is cloned independently, and any of them may be null.
			// Cloning by runtime type requires each concrete type to have a copy constructor
			// taking itself.
			this.Role = ( toCopy.Role != null ) ? (MCode)Activator.CreateInstance(toCopy.Role.GetType(), toCopy.Role) : null;
			this.User = ( toCopy.User != null ) ? (MCode)Activator.CreateInstance(toCopy.User.GetType(), toCopy.User) : null;
			this.Group = ( toCopy.Group != null ) ? (MCode)Activator.CreateInstance(toCopy.Group.GetType(), toCopy.Group) : null;
		}

		public virtual void Initialize()
		{
			this.InitializeSpecificFields();
		}

		private void InitializeSpecificFields() {
		}

		[JsonPropertyAttribute(PropertyName="role")]
		public MCode Role;

		/// <summary>
		/// User to which the acl role grants the defined rights
		/// </summary>
		[JsonPropertyAttribute(PropertyName="user")]
		public MCode User;

		/// <summary>
		/// User group to which the acl role grants the defined rights
		/// </summary>
		[JsonPropertyAttribute(PropertyName="group")]
		public MCode Group;

	}
}
