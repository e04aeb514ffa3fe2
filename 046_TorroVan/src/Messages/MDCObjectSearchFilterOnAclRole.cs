/*
 * Filters documents by an ACL and by lists of role-with-user and role-with-group pairs. The copy
 * constructor rebuilds the ACL code and gives the copy its own lists, which hold the same pair
 * objects. Simplification returns null only when no criterion at all is set.
 */
using TorroVan.LowLevel;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections;
using System.Collections.Generic;
using TorroVan;

namespace TorroVan.Messages
{

    /**
	 * Filter to search documents involving a given ACL, and with roleAndUsers or
	 * roleAndGroups couples.
	 */
    [Serializable]
    public class MDCObjectSearchFilterOnAclRole : MDCObjectSearchFilterBase
	{

			// Fields
	

	[JsonProperty(PropertyName = "acl")]
		public MCode Acl;

	[JsonProperty(PropertyName = "roleAndUserFilters")]
		public IList<MDCObjectSearchFilterOnAclRoleUser> RoleAndUserFilters = new List<MDCObjectSearchFilterOnAclRoleUser>();

	[JsonProperty(PropertyName = "roleAndGroupFilters")]
		public IList<MDCObjectSearchFilterOnAclRoleGroup> RoleAndGroupFilters = new List<MDCObjectSearchFilterOnAclRoleGroup>();


        public MDCObjectSearchFilterOnAclRole()
        {
            InitializeSpecificFields();
        }

        public MDCObjectSearchFilterOnAclRole( MDCObjectSearchFilterOnAclRole toCopy)
            : base(toCopy)
        {
					Acl = toCopy.Acl != null ? (MCode)Activator.CreateInstance(toCopy.Acl.GetType(), new object[] { toCopy.Acl }) : null;
					RoleAndUserFilters = new List<MDCObjectSearchFilterOnAclRoleUser>(toCopy.RoleAndUserFilters);
					RoleAndGroupFilters = new List<MDCObjectSearchFilterOnAclRoleGroup>(toCopy.RoleAndGroupFilters);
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
			// The nested checks amount to one condition. The filter is dropped only when Acl is
			// null and both lists are null or empty, so any single criterion keeps it.
			if (Acl == null)
			{
				if (RoleAndUserFilters == null || RoleAndUserFilters.Count == 0)
				{
					if (RoleAndGroupFilters == null || RoleAndGroupFilters.Count == 0)
					{
						return null;
					}
				}
			}
	        // The pair entries are not simplified here. The copy takes this filter's list
	        // instances in place of its own fresh ones, so adding to a list on either object shows
	        // up in both.
	        return new MDCObjectSearchFilterOnAclRole
	        {
	            Acl = this.Acl,
	            RoleAndUserFilters = this.RoleAndUserFilters,
	            RoleAndGroupFilters = this.RoleAndGroupFilters
	        };
		}

	}
}
