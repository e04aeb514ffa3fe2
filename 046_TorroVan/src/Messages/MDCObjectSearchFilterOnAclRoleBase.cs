/*
 * Adds a role to a filter group, as the shared base of the role-with-user and role-with-group
 * pairs. Constructors and Initialize chain through the group and the base filter first, then run
 * this class's empty setup step.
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
    public class MDCObjectSearchFilterOnAclRoleBase : MDCObjectSearchFilterGroup
    {

			// Fields
	

	[JsonProperty(PropertyName = "role")]
		public MCode Role;


        public MDCObjectSearchFilterOnAclRoleBase()
        {
            InitializeSpecificFields();
        }

        public MDCObjectSearchFilterOnAclRoleBase( MDCObjectSearchFilterOnAclRoleBase toCopy)
            : base(toCopy)
        {
					Role = toCopy.Role != null ? (MCode)Activator.CreateInstance(toCopy.Role.GetType(), new object[] { toCopy.Role }) : null;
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
			if (Role == null)
			{
				return null;
			}
	        // The copy keeps Operator and Role, but its Filters list starts empty, sized only to
	        // the current child count, so child filters are not carried over. A null Filters
	        // throws NullReferenceException here.
	        return new MDCObjectSearchFilterOnAclRoleBase
	        {
			    Operator = this.Operator,
			    Filters = new List<MDCObjectSearchFilterBase>(Filters.Count),
			    Role = this.Role
	        };
		}
    }
}
