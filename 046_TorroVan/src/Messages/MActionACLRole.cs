using TorroVan.LowLevel;
using Newtonsoft.Json;
using System;

namespace TorroVan.Messages
{
	/// <summary>
	/// This message holds the information for a Role.
	/// </summary>
	[Serializable]
    public class MActionACLRole : IMessage
    {
	    #region Constructors and Destructor
	    /// <summary>
	    /// Create a new instance.
	    /// </summary>
	    public MActionACLRole()
	    {
		    // Initialize members
		    InitializeSpecificFields();
	    }

	    /// <summary>
	    /// Create a copy of the <see cref="MActionACLRole"/> message.
	    /// </summary>
	    /// <param name="toCopy">The message to copy.</param>
        public MActionACLRole(MActionACLRole toCopy)
	    {
		    // Create full copy here
		    // Container
		    Role = ((toCopy.Role != null) ? (MCode) Activator.CreateInstance(toCopy.Role.GetType(), toCopy.Role) : null);
		    // Primitive
		    TargetType = toCopy.TargetType;
		    // Primitive
		    TargetExpression = toCopy.TargetExpression;
		    // Container
		    TargetCode = ((toCopy.TargetCode != null) ? (MCode) Activator.CreateInstance(toCopy.TargetCode.GetType(), toCopy.TargetCode) : null);
	    }

	    #endregion

	    #region Properties

		/// <summary>
		/// Code of the role to assign to the ACL field.
		/// </summary>
		[JsonProperty(PropertyName = "role")]
		public MCode Role;

		/// <summary>
		/// Targettype defines how the target is calculated
		/// </summary>
		[JsonProperty(PropertyName = "targetType")]
		public Enums.EActionACLRoleTargetType TargetType;

		/// <summary>
		/// This field can contain an BSH expression that is evaluated when the action gets executed. 
		/// The referenced object code will be added to the Acl field of the object as "Role" based field.
		/// </summary>
		[JsonProperty(PropertyName = "targetExpression")]
		public string TargetExpression;

		/// <summary>
		/// The Code that is specified in this field will be used to reference an existing object that should get the specified role added
		/// </summary>
		[JsonProperty(PropertyName = "targetCode")]
		public MCode TargetCode;

	    #endregion

	    #region Generic Object Methods

	    /// <summary>
	    /// This function initializes all members.
	    /// </summary>
	    public virtual void Initialize()
	    {
		    // Initialize members
		    InitializeSpecificFields();
	    }

	    #endregion

	    #region Private Methods

	    /// <summary>
	    /// TargetType selects how the target is determined, either TargetExpression or TargetCode.
	    /// Both are copied regardless of which one is in use.
	    /// </summary>
	    private void InitializeSpecificFields()
	    {
		    
	    }

		#endregion
    }
}
