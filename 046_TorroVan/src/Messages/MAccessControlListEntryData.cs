using TorroVan.LowLevel;
using Newtonsoft.Json;
using System;

namespace TorroVan.Messages
{
	/// <summary>
	/// Message for no type specific (intermediate)
	/// </summary>
	[Serializable]
    public class MAccessControlListEntryData : MSecurityRule
    {
	    #region Constructors and Destructor

		/// <summary>
		/// Create a new instance.
		/// </summary>
		public MAccessControlListEntryData()
		{
			// Initialize members
			InitializeSpecificFields();
		}

		/// <summary>
		/// Create a copy of the <see cref="MAccessControlListEntryData"/> message.
		/// </summary>
		/// <param name="toCopy">The message to copy.</param>
        public MAccessControlListEntryData(MAccessControlListEntryData toCopy): base(toCopy)
		{
			// Create full copy here
		// Primitive
			Type = toCopy.Type;
		// Container
			User = ((toCopy.User != null) ? (MCode)Activator.CreateInstance(toCopy.User.GetType(), toCopy.User) : null );
			// Group and Role are copied the same way as User: through the runtime type's copy
			// constructor, so a subclass of MCode keeps its own type in the copy. That type must
			// have a public constructor that accepts the instance, or Activator.CreateInstance
			// throws.
			Group = ((toCopy.Group != null) ? (MCode)Activator.CreateInstance(toCopy.Group.GetType(), toCopy.Group) : null );
			Role = ((toCopy.Role != null) ? (MCode)Activator.CreateInstance(toCopy.Role.GetType(), toCopy.Role) : null );
		}

		#endregion

		#region Properties

		public static readonly string TYPE_WORLD = "W";
		public static readonly string TYPE_ROLE = "R";
		public static readonly string TYPE_USER_GROUP = "G";
		public static readonly string TYPE_USER = "U";
		public static readonly string[] ALL_TYPE = new string[] { TYPE_WORLD, TYPE_ROLE, TYPE_USER_GROUP, TYPE_USER };

		/// <summary>
		/// Scope of this instance level entry: one of the TYPE_ codes.
		/// </summary>
		[JsonProperty(PropertyName = "type")]
		public string Type;

		/// <summary>
		/// Reference to the user definition this applies to.
		/// </summary>
		[JsonProperty(PropertyName = "user")]
		public MCode User;

		/// <summary>
		/// Reference to the group definition this applies to.
		/// </summary>
		[JsonProperty(PropertyName = "group")]
		public MCode Group;

		/// <summary>
		/// Reference to the role definition this applies to.
		/// </summary>
		[JsonProperty(PropertyName = "role")]
		public MCode Role;

		#endregion

		#region Generic Object Methods

		/// <summary>
		/// This function initializes all members.
		/// </summary>
		public override void Initialize()
		{
			// Initialize base members
			base.Initialize();

			// Initialize members
			InitializeSpecificFields();
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Empty on purpose. Both the default constructor and Initialize call it, so type-specific
		/// defaults added here are applied by both paths.
		/// </summary>
		private void InitializeSpecificFields()
		{
		}

		#endregion
    }
}
