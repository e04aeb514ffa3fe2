/*
 * Pairs a role with a group for the ACL role filter, adding a group code to the inherited role,
 * operator and child list. The copy constructor lets the base copy the role, operator and list,
 * then rebuilds the group code through a constructor of its runtime type.
 */
using TorroVan.LowLevel;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using TorroVan;

namespace TorroVan.Messages
{
    /**
     * Internal filter object for the filter MDCObjectSearchFilterOnAclRole.
     * 
     * @see MDCObjectSearchFilterOnAclRole
     */
    [Serializable]
    public class MDCObjectSearchFilterOnAclRoleGroup : MDCObjectSearchFilterOnAclRoleBase
    {

			// Fields
	

	[JsonProperty(PropertyName = "group")]
		public MCode Group;


        public MDCObjectSearchFilterOnAclRoleGroup()
        {
            InitializeSpecificFields();
        }

        public MDCObjectSearchFilterOnAclRoleGroup( MDCObjectSearchFilterOnAclRoleGroup toCopy)
            : base(toCopy)
        {
					Group = toCopy.Group != null ? (MCode)Activator.CreateInstance(toCopy.Group.GetType(), new object[] { toCopy.Group }) : null;
        }

        public override void Initialize()
        {
            base.Initialize();
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }  

		public override MDCObjectSearchFilterBase computeSimplifiedCopy()
		{
			// Replaces the base rule, which requires a Role. Here the filter survives when either
			// Role or Group is set, so a group with a null role is kept.
			if (Role == null && Group == null)
			{
				return null;
			}
	        return new MDCObjectSearchFilterOnAclRoleGroup
	        {
			    Operator = this.Operator,
			    Filters = new List<MDCObjectSearchFilterBase>(Filters.Count),
			    Role = this.Role,
			    Group = this.Group
	        };
		}
    }
}
