/*
 * Holds access-control settings for a step as a JSON-serializable message: how the ACL is chosen,
 * a fixed ACL code, a role list, an expression and a recursive flag. New or reset instances choose
 * the expression type. The copy constructor clones the fixed code and gives the copy its own role
 * list.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace LanvaLio.Messages
{
	[Serializable]
	public class MActionSecuritySettings : MAction
	{
		public MActionSecuritySettings()
		{
			InitializeSpecificFields();
		}

		public MActionSecuritySettings(MActionSecuritySettings toCopy)
			: base(toCopy)
		{
			AclType = toCopy.AclType;
			AclFixed = toCopy.AclFixed != null ? System.Activator.CreateInstance(toCopy.AclFixed.GetType(), new Object[] { toCopy.AclFixed }) as MCode : null;
			// A null AclRoles on the source makes this throw ArgumentNullException.
			AclRoles = new List<MActionACLRole>(toCopy.AclRoles);
			AclExpression = toCopy.AclExpression;
			AclRecursive = toCopy.AclRecursive;
		}

		[JsonProperty(PropertyName = "aclType")]
		public Enums.EActionSecuritySettingsAclType AclType { get; set; }
		
		[JsonProperty(PropertyName = "aclFixed")]
		public MCode AclFixed { get; set; }
		
		[JsonProperty(PropertyName = "aclRoles")]
		public IList<MActionACLRole> AclRoles { get; set; } = new List<MActionACLRole>();
		
		[JsonProperty(PropertyName = "aclExpression")]
		public string AclExpression { get; set; }
		
		[JsonProperty(PropertyName = "aclRecursive")]
		public bool AclRecursive { get; set; }

		public override void Initialize()
		{
			base.Initialize();
			InitializeSpecificFields();
		}

		private void InitializeSpecificFields()
		{
			AclType = Enums.EActionSecuritySettingsAclType.Expression;
		}
	}
}
