/*
 * Describes one security rule. It holds how the resource is selected, an optional resource, the
 * object class and object type it applies to, and six permissions for create, read, update,
 * delete, move and execute. It derives straight from IMessage and sets no defaults. A new rule
 * therefore has null codes and permissions, a null Resource, and the zero value of
 * ResourceSelection.
 */
using System;

using Newtonsoft.Json;

using LanvaLio;
using LanvaLio.Enums;

namespace LanvaLio.Messages
{
	/// <summary>
    /// MSecurityRule
    /// </summary>
    [Serializable]
    public class MSecurityRule : IMessage
    {
        #region Constructors and Destructors
        public MSecurityRule() : base()
        {
			InitializeSpecificFields();
        }

		/// <summary>
		/// The two enums are assigned directly. Each code and permission object is cloned through
		/// the constructor of its runtime type that takes the source, so MCode and MPermission
		/// subclasses survive, and a null member stays null instead of being cloned. If a runtime
		/// type lacks such a constructor, Activator throws MissingMethodException.
		/// </summary>
		public MSecurityRule(MSecurityRule toCopy) : base()
        {
			ResourceSelection = toCopy.ResourceSelection;
			Resource = toCopy.Resource;
			ObjectClass = toCopy.ObjectClass == null ? null : (MCode)Activator.CreateInstance(toCopy.ObjectClass.GetType(), toCopy.ObjectClass);
			ObjectType = toCopy.ObjectType == null ? null : (MCode)Activator.CreateInstance(toCopy.ObjectType.GetType(), toCopy.ObjectType);
			// The six permissions are cloned one by one into new objects, so the copy never shares
			// a permission object with the source.
			CreatePermission = toCopy.CreatePermission == null ? null : (MPermission)Activator.CreateInstance(toCopy.CreatePermission.GetType(), toCopy.CreatePermission);
			ReadPermission = toCopy.ReadPermission == null ? null : (MPermission)Activator.CreateInstance(toCopy.ReadPermission.GetType(), toCopy.ReadPermission);
			UpdatePermission = toCopy.UpdatePermission == null ? null : (MPermission)Activator.CreateInstance(toCopy.UpdatePermission.GetType(), toCopy.UpdatePermission);
			DeletePermission = toCopy.DeletePermission == null ? null : (MPermission)Activator.CreateInstance(toCopy.DeletePermission.GetType(), toCopy.DeletePermission);
			MovePermission = toCopy.MovePermission == null ? null : (MPermission)Activator.CreateInstance(toCopy.MovePermission.GetType(), toCopy.MovePermission);
			ExecutePermission = toCopy.ExecutePermission == null ? null : (MPermission)Activator.CreateInstance(toCopy.ExecutePermission.GetType(), toCopy.ExecutePermission);
        }

		public virtual void Initialize()
        {
			InitializeSpecificFields();
        }
		#endregion

		#region Fields
		[JsonProperty(PropertyName = "resourceSelection")]
		public LanvaLio.Enums.ESecurityResourceSelection ResourceSelection { get; set; }

		/// <summary>
		/// Nullable, so a rule can leave the resource without a value, while the non-nullable
		/// ResourceSelection always holds one.
		/// </summary>
		[JsonProperty(PropertyName = "resource")]
		public Nullable<ESecurityRuleResource> Resource { get; set; }

		/// <summary>
		/// Object class
		/// </summary>
		[JsonProperty(PropertyName = "objectClass")]
		public MCode ObjectClass { get; set; }

		/// <summary>
		/// Object type
		/// </summary>
		[JsonProperty(PropertyName = "objectType")]
		public MCode ObjectType { get; set; }

		/// <summary>
		/// Create permission
		/// </summary>
		[JsonProperty(PropertyName = "createPermission")]
		public MPermission CreatePermission { get; set; }

		/// <summary>
		/// Read permission
		/// </summary>
		[JsonProperty(PropertyName = "readPermission")]
		public MPermission ReadPermission { get; set; }

		/// <summary>
		/// Update permission
		/// </summary>
		[JsonProperty(PropertyName = "updatePermission")]
		public MPermission UpdatePermission { get; set; }

		/// <summary>
		/// Delete permission
		/// </summary>
		[JsonProperty(PropertyName = "deletePermission")]
		public MPermission DeletePermission { get; set; }

		/// <summary>
		/// Move permission
		/// </summary>
		[JsonProperty(PropertyName = "movePermission")]
		public MPermission MovePermission { get; set; }

		/// <summary>
		/// Execute permission
		/// </summary>
		[JsonProperty(PropertyName = "executePermission")]
		public MPermission ExecutePermission { get; set; }
		#endregion

		#region Initialization Methods
		private void InitializeSpecificFields()
        {
        }
        #endregion
	}
}
