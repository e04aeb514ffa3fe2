/*
 * Pairs a role with a user for the ACL role filter, adding a user code to the inherited role,
 * operator and child list. The copy constructor lets the base copy the role, operator and list,
 * then rebuilds the user code through a constructor of its runtime type.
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
    public class MDCObjectSearchFilterOnAclRoleUser : MDCObjectSearchFilterOnAclRoleBase
    {

			// Fields
	

	[JsonProperty(PropertyName = "user")]
		public MCode User;


        public MDCObjectSearchFilterOnAclRoleUser()
        {
            InitializeSpecificFields();
        }

        public MDCObjectSearchFilterOnAclRoleUser( MDCObjectSearchFilterOnAclRoleUser toCopy)
            : base(toCopy)
        {
					User = toCopy.User != null ? (MCode)Activator.CreateInstance(toCopy.User.GetType(), new object[] { toCopy.User }) : null;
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
			// Role or User is set, so a user with a null role is kept.
			if (Role == null && User == null)
			{
				return null;
			}
	        return new MDCObjectSearchFilterOnAclRoleUser
	        {
			    Operator = this.Operator,
			    Filters = new List<MDCObjectSearchFilterBase>(Filters.Count),
			    Role = this.Role,
			    User = this.User
	        };
		}
    }
}
