namespace LanvaLio.Messages
{
	/// <summary>
	/// Provides information about the replacement of a generic object. A replaced object is no longer available, and all existing references to it must be replaced by references to the new object.
	/// </summary>
	/// <remarks>
	/// Provides information about the replacement of a generic object. A replaced object is no longer available, and all existing references to it must be replaced by references to the new object.
	/// </remarks>
	[System.Serializable]
	public class MDCObjectReplaceInfo : IMessage
	{
		/// <summary>
		/// Initializes a new instance of the MDCObjectReplaceInfo class.
		/// </summary>
		public MDCObjectReplaceInfo()
		{
			InitializeSpecificFields();
		}
		/// <summary>
		/// Initializes a new instance of the MDCObjectReplaceInfo class as a copy of a provided one.
		/// </summary>
		/// <param name="toCopy">Initializes a new instance of the MDCObjectReplaceInfo class as a copy of a provided one.</param>
		public MDCObjectReplaceInfo(MDCObjectReplaceInfo toCopy)
		{
			// Each code is cloned through its runtime type, which requires that type to have a
			// public constructor taking an instance of itself. Derived code types are thus kept
			// rather than sliced to MCode.
			Code = (toCopy.Code != null) ? (MCode)System.Activator.CreateInstance(toCopy.Code.GetType(), new object[] { toCopy.Code }) : null;
			ReplaceUser = (toCopy.ReplaceUser != null) ? (MCode)System.Activator.CreateInstance(toCopy.ReplaceUser.GetType(), new object[] { toCopy.ReplaceUser }) : null;
			// DateTime is a value type and is copied directly.
			ReplaceDate = toCopy.ReplaceDate;
		}
		/// <summary>
		/// Gets or sets the object code of the replacement object. Only this attribute is used when editing.
		/// </summary>
		/// <value>The object code of the replacement object. Only this attribute is used when editing.</value>
		/// <remarks>
		/// Gets or sets the object code of the replacement object. Only this attribute is used when editing.\n
		/// This attribute is <b>required</b>.
		/// </remarks>
		[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "code")]
		public MCode Code
		{
			get;
			set;
		}
		/// <summary>
		/// Gets or sets the code of the user responsible for the replacement.
		/// </summary>
		/// <value>The code of the user responsible for the replacement.</value>
		/// <remarks>Gets or sets the code of the user responsible for the replacement.</remarks>
		[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "replaceUser")]
		public MCode ReplaceUser
		{
			get;
			set;
		}
		/// <summary>
		/// Gets or sets the date of the replacement in accordance with the date format of the default culture set for the SDS Server. Returned only.
		/// </summary>
		/// <value>The date of the replacement in accordance with the date format of the default culture set for the SDS Server. Returned only.</value>
		/// <remarks>Gets or sets the date of the replacement in accordance with the date format of the default culture set for the SDS Server. Returned only.</remarks>
		[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "replaceDate")]
		public System.DateTime ReplaceDate
		{
			get;
			set;
		}
		/// <summary>
		/// Initializes attributes with default values. Performs a device specific initialization.
		/// </summary>
		/// <remarks>Initializes attributes with default values. Performs a device specific initialization.</remarks>
		virtual public void Initialize()
		{
			InitializeSpecificFields();
		}
		/// <summary>
		/// Serves as constructor for specific fields and initializes them to default value.
		/// </summary>
		/// <remarks>Serves as constructor for specific fields and initializes them to default value.</remarks>
		private void InitializeSpecificFields()
		{
		}
	}

	/// <summary>
	/// Provides information about the retention of a generic object.
	/// </summary>
	/// <remarks>
	/// Provides information about the retention of a generic object.
	/// </remarks>
	[System.Serializable]
	public class MDCObjectRetentionData : IMessage
	{
		/// <summary>
		/// Initializes a new instance of the MDCObjectRetentionData class.
		/// </summary>
		public MDCObjectRetentionData()
		{
			InitializeSpecificFields();
		}
		/// <summary>
		/// Initializes a new instance of the MDCObjectRetentionData class as a copy of a provided one.
		/// </summary>
		/// <param name="toCopy">Initializes a new instance of the MDCObjectRetentionData class as a copy of a provided one.</param>
		public MDCObjectRetentionData(MDCObjectRetentionData toCopy)
		{
			// A null definition stays null, which here means the object has no retention period.
			RetentionDefinition = (toCopy.RetentionDefinition != null) ? (MCode)System.Activator.CreateInstance(toCopy.RetentionDefinition.GetType(), new object[] { toCopy.RetentionDefinition }) : null;
			Held = toCopy.Held;
			// Both flags are nullable and are copied as is, so null keeps meaning "not stated".
			RetVerStarted = toCopy.RetVerStarted;
		}
		/// <summary>
		/// Gets or sets the coce of the retention definition applied to the object. If &lt;value&gt;null&lt;/value&gt;, the object will no longer have any retention period, and will not be kept after any retention end event.
		/// </summary>
		/// <value>The coce of the retention definition applied to the object. If &lt;value&gt;null&lt;/value&gt;, the object will no longer have any retention period, and will not be kept after any retention end event.</value>
		/// <remarks>Gets or sets the coce of the retention definition applied to the object. If null, the object will no longer have any retention period, and will not be kept after any retention end event.</remarks>
		[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "retentionDefinition")]
		public MCode RetentionDefinition
		{
			get;
			set;
		}
		/// <summary>
		/// Gets or sets the flag indicating whether the object is held or not, in case of non null retention definition.
		/// </summary>
		/// <value>The flag indicating whether the object is held or not, in case of non null retention definition.</value>
		/// <remarks>Gets or sets the flag indicating whether the object is held or not, in case of non null retention definition.</remarks>

		[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "held")]
		public bool? Held
		{
			get;
			set;
		}
		/// <summary>
		/// Gets or sets the flag indicating whether the retention start event has already been fired or not, in case of non null retention definition.
		/// </summary>
		/// <value>The flag indicating whether the retention start event has already been fired or not, in case of non null retention definition.</value>
		/// <remarks>Gets or sets the flag indicating whether the retention start event has already been fired or not, in case of non null retention definition.</remarks>

		[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "retVerStarted")]
		public bool? RetVerStarted
		{
			get;
			set;
		}
		/// <summary>
		/// Initializes attributes with default values. Performs a device specific initialization.
		/// </summary>
		/// <remarks>Initializes attributes with default values. Performs a device specific initialization.</remarks>
		virtual public void Initialize()
		{
			InitializeSpecificFields();
		}
		/// <summary>
		/// Serves as constructor for specific fields and initializes them to default value.
		/// </summary>
		/// <remarks>Serves as constructor for specific fields and initializes them to default value.</remarks>
		private void InitializeSpecificFields()
		{
		}
	}

	/// <summary>
	/// Provides information about a retention update for a generic object.
	/// </summary>
	/// <remarks>
	/// Provides information about a retention update for a generic object.
	/// </remarks>
	[System.Serializable]
	public class MDCObjectRetentionDataUpdate : MDCObjectRetentionData
	{
		/// <summary>
		/// Initializes a new instance of the MDCObjectRetentionDataUpdate class.
		/// </summary>
		public MDCObjectRetentionDataUpdate()
		{
			InitializeSpecificFields();
		}
		/// <summary>
		/// Initializes a new instance of the MDCObjectRetentionDataUpdate class as a copy of a provided one.
		/// </summary>
		/// <param name="toCopy">Initializes a new instance of the MDCObjectRetentionDataUpdate class as a copy of a provided one.</param>
		public MDCObjectRetentionDataUpdate(MDCObjectRetentionDataUpdate toCopy) : base(toCopy)
		{
			Recursive = toCopy.Recursive;
			Strict = toCopy.Strict;
		}
		/// <summary>
		/// Gets or sets the flag indicating whether the retention definition applies to child objects.
		/// </summary>
		/// <value>The flag indicating whether the retention definition applies to child objects.</value>
		/// <remarks>Gets or sets the flag indicating whether the retention definition applies to child objects.</remarks>

		[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "recursive")]
		public bool Recursive
		{
			get;
			set;
		}
		/// <summary>
		/// Gets or sets the flag indicating whether the retention definition applies to child objects that do not have a non null retention definiton themselves.
		/// </summary>
		/// <value>The flag indicating whether the retention definition applies to child objects that do not have a non null retention definiton themselves.</value>
		/// <remarks>Gets or sets the flag indicating whether the retention definition applies to child objects that do not have a non null retention definiton themselves.</remarks>

		[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "strict")]
		public bool Strict
		{
			get;
			set;
		}
		/// <summary>
		/// Initializes attributes with default values. Performs a device specific initialization.
		/// </summary>
		/// <remarks>Initializes attributes with default values. Performs a device specific initialization.</remarks>
		override public void Initialize()
		{
			// The base initialization runs first, then the flags are reset to false.
			base.Initialize();
			InitializeSpecificFields();
		}
		/// <summary>
		/// Serves as constructor for specific fields and initializes them to default value.
		/// </summary>
		/// <remarks>Serves as constructor for specific fields and initializes them to default value.</remarks>
		private void InitializeSpecificFields()
		{
			// Both flags default to false, so a new update applies only to the object itself.
			Recursive = false;
			Strict = false;
		}
	}

	/// <summary>
	/// Provides information about the retention of a generic object.
	/// </summary>
	/// <remarks>
	/// Provides information about the retention of a generic object.
	/// </remarks>
	[System.Serializable]
	public class MDCObjectRetentionInfo : MDCObjectRetentionData
	{
		/// <summary>
		/// Initializes a new instance of the MDCObjectRetentionInfo class.
		/// </summary>
		public MDCObjectRetentionInfo()
		{
			InitializeSpecificFields();
		}
		/// <summary>
		/// Initializes a new instance of the MDCObjectRetentionInfo class as a copy of a provided one.
		/// </summary>
		/// <param name="toCopy">Initializes a new instance of the MDCObjectRetentionInfo class as a copy of a provided one.</param>
		public MDCObjectRetentionInfo(MDCObjectRetentionInfo toCopy) : base(toCopy)
		{
			RetMinStart = toCopy.RetMinStart;
			RetMinEnd = toCopy.RetMinEnd;
			RetVerStart = toCopy.RetVerStart;
			RetVerEnd = toCopy.RetVerEnd;
			PossibleRetEnd = toCopy.PossibleRetEnd;
			RealRetEnd = toCopy.RealRetEnd;
		}
		/// <summary>
		/// Gets the minimum retention starting date deduced from the retention definition of the object. Returned only.
		/// </summary>
		/// <value>The minimum retention starting date deduced from the retention definition of the object. Returned only.</value>
		/// <remarks>Gets the minimum retention starting date deduced from the retention definition of the object. Returned only.</remarks>
		[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "retMinStart")]
		public System.DateTime RetMinStart
		{
			get;
			set;
		}
		/// <summary>
		/// Gets the minimum retention expiry date deduced from the retention definition of the object. Returned only.
		/// </summary>
		/// <value>The minimum retention expiry date deduced from the retention definition of the object. Returned only.</value>
		/// <remarks>Gets the minimum retention expiry date deduced from the retention definition of the object. Returned only.</remarks>
		[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "retMinEnd")]
		public System.DateTime RetMinEnd
		{
			get;
			set;
		}
		/// <summary>
		/// Gets the version retention starting date. Returned only.
		/// </summary>
		/// <value>The version retention starting date. Returned only.</value>
		/// <remarks>Gets the version retention starting date. Returned only.</remarks>

		[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "retVerStart")]
		public System.DateTime? RetVerStart
		{
			get;
			set;
		}
		/// <summary>
		/// Gets the version retention expiry date. Returned only.
		/// </summary>
		/// <value>The version retention expiry date. Returned only.</value>
		/// <remarks>Gets the version retention expiry date. Returned only.</remarks>

		[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "retVerEnd")]
		public System.DateTime? RetVerEnd
		{
			get;
			set;
		}
		/// <summary>
		/// Gets the retention expiry date, deduced only from retention ends that can be applied to the object in the current state. Can be lower than minimum retention expiry date. Returned only.
		/// </summary>
		/// <value>The retention expiry date, deduced only from retention ends that can be applied to the object in the current state. Can be lower than minimum retention expiry date. Returned only.</value>
		/// <remarks>Gets the retention expiry date, deduced only from retention ends that can be applied to the object in the current state. Can be lower than minimum retention expiry date. Returned only.</remarks>
		[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "possibleRetEnd")]
		public System.DateTime PossibleRetEnd
		{
			get;
			set;
		}
		/// <summary>
		/// Gets the real retention expiry date. Null if the object is not retained. Returned only.
		/// </summary>
		/// <value>The real retention expiry date. Null if the object is not retained. Returned only.</value>
		/// <remarks>Gets the real retention expiry date. Null if the object is not retained. Returned only.</remarks>

		[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "realRetEnd")]
		public System.DateTime? RealRetEnd
		{
			get;
			set;
		}
		/// <summary>
		/// Initializes attributes with default values. Performs a device specific initialization.
		/// </summary>
		/// <remarks>Initializes attributes with default values. Performs a device specific initialization.</remarks>
		override public void Initialize()
		{
			base.Initialize();
			InitializeSpecificFields();
		}
		/// <summary>
		/// Serves as constructor for specific fields and initializes them to default value.
		/// </summary>
		/// <remarks>Serves as constructor for specific fields and initializes them to default value.</remarks>
		private void InitializeSpecificFields()
		{
		}
	}

	/// <summary>
	/// Provides information about a base filter.
	/// </summary>
	/// <remarks>
	/// Provides information about a base filter.
	/// </remarks>
	[System.Serializable]
	[Newtonsoft.Json.JsonConverterAttribute(typeof(LanvaLio.Serialization.JsonAttributes.JsonSubtypes), "sdstype")]
	public abstract class MDCObjectSearchFilterBase : IMessage
	{
		/// <summary>
		/// Initializes a new instance of the MDCObjectSearchFilterBase class.
		/// </summary>
		public MDCObjectSearchFilterBase()
		{
			InitializeSpecificFields();
		}
		/// <summary>
		/// Initializes a new instance of the MDCObjectSearchFilterBase class as a copy of a provided one.
		/// </summary>
		/// <param name="toCopy">Initializes a new instance of the MDCObjectSearchFilterBase class as a copy of a provided one.</param>
		public MDCObjectSearchFilterBase(MDCObjectSearchFilterBase toCopy)
		{
		}
		/// <summary>
		/// Gets the type of this filter. Usually, the name of this class. Returned only.
		/// </summary>
		/// <value>The type of this filter. Usually, the name of this class. Returned only.</value>
		/// <remarks>Gets the type of this filter. Usually, the name of this class. Returned only.</remarks>
		[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "sdstype")]
		public string SdsType
		{
			get
			{
				// The runtime class name is written as "sdstype", and the JsonSubtypes converter
				// on this class uses that key. Renaming a filter class changes its wire type name.
				return GetType().Name;
			}
		}
		/// <summary>
		/// Initializes attributes with default values. Performs a device specific initialization.
		/// </summary>
		/// <remarks>Initializes attributes with default values. Performs a device specific initialization.</remarks>
		virtual public void Initialize()
		{
			InitializeSpecificFields();
		}
		/// <summary>
		/// Computes a simplified copy of this filter, that only contains filters with significant information.
		/// </summary>
		/// <returns>Computes a simplified copy of this filter, that only contains filters with significant information.</returns>
		/// <remarks>Computes a simplified copy of this filter, that only contains filters with significant information.</remarks>
		public virtual MDCObjectSearchFilterBase ComputeSimplifiedCopy()
		{
			// The default treats a filter as having no significant information. Subclasses without
			// an override, such as the child filter and the note filter, are therefore removed by
			// group simplification.
			return null;
		}
		/// <summary>
		/// Serves as constructor for specific fields and initializes them to default value.
		/// </summary>
		/// <remarks>Serves as constructor for specific fields and initializes them to default value.</remarks>
		private void InitializeSpecificFields()
		{
		}
	}

	/// <summary>
	/// Represents a group of filters.
	/// </summary>
	/// <remarks>
	/// Represents a group of filters to be contained in another group or in an <see cref="LanvaLio.Messages.MDCObjectSearchFilterOnLinkedObject">LanvaLio.Messages.MDCObjectSearchFilterOnLinkedObject</see>.
	/// <para>Its individual components will be linked using the specified operator.</para>
	/// </remarks>
	[System.Serializable]
	public class MDCObjectSearchFilterGroup : MDCObjectSearchFilterBase
	{
		/// <summary>
		/// Initializes a new instance of the MDCObjectSearchFilterGroup class.
		/// </summary>
		public MDCObjectSearchFilterGroup()
		{
			InitializeSpecificFields();
		}
		/// <summary>
		/// Initializes a new instance of the MDCObjectSearchFilterGroup class as a copy of a provided one.
		/// </summary>
		/// <param name="toCopy">Initializes a new instance of the MDCObjectSearchFilterGroup class as a copy of a provided one.</param>
		public MDCObjectSearchFilterGroup(MDCObjectSearchFilterGroup toCopy) : base(toCopy)
		{
			Operator = toCopy.Operator;
			// The list is new, but its entries are the same filter objects, so editing a child
			// filter affects both copies. A null source list throws here.
			Filters = new System.Collections.Generic.List<MDCObjectSearchFilterBase>(toCopy.Filters);
		}
		/// <summary>
		/// Gets or sets the logical operator associated to this group.
		/// </summary>
		/// <value>The logical operator associated to this group.</value>
		/// <remarks>Gets or sets the logical operator associated to this group.</remarks>
		[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "operator")]
		public LanvaLio.Enums.ESearchGroupOperator Operator
		{
			get;
			set;
		}
		/// <summary>
		/// Gets the list of filters that compose this group.
		/// </summary>
		/// <value>The list of filters that compose this group.</value>
		/// <remarks>Gets the list of filters that compose this group.</remarks>
		[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "filters")]
		public System.Collections.Generic.IList<MDCObjectSearchFilterBase> Filters
		{
			get;
			set;
		} = new System.Collections.Generic.List<MDCObjectSearchFilterBase>();

		/// <summary>
		/// Initializes attributes with default values. Performs a device specific initialization.
		/// </summary>
		/// <remarks>Initializes attributes with default values. Performs a device specific initialization.</remarks>
		override public void Initialize()
		{
			base.Initialize();
			InitializeSpecificFields();
		}
		/// <summary>
		/// Computes a simplified copy of this filter, that only contains filters with significant information.
		/// </summary>
		/// <returns>Computes a simplified copy of this filter, that only contains filters with significant information.</returns>
		/// <remarks>Computes a simplified copy of this filter, that only contains filters with significant information.</remarks>
		public override MDCObjectSearchFilterBase ComputeSimplifiedCopy()
		{
			// Children are simplified first and those returning null are discarded, so empty
			// sub-filters vanish from any depth of nesting.
			System.Collections.Generic.List<MDCObjectSearchFilterBase> newFilters = new System.Collections.Generic.List<MDCObjectSearchFilterBase>(Filters.Count);
			foreach (MDCObjectSearchFilterBase childSource in Filters)
			{
				MDCObjectSearchFilterBase childTarget = null;
				// Dispatch is virtual here, so each child type applies its own emptiness rule. The
				// base class returns null, which drops any filter type that does not override it.
				childTarget = childSource.ComputeSimplifiedCopy();
				if(childTarget != null)
				{
					newFilters.Add(childTarget);
				}
			}
			// A group with no meaningful child has no meaning itself and is removed from its
			// parent.
			if (newFilters.Count == 0)
			{
				return null;
			}
			// A single surviving child replaces the group, because the operator has nothing to
			// combine. For example, an AND group holding one field filter and one empty group
			// becomes just that field filter.
			if (newFilters.Count == 1)
			{
				return newFilters[0];
			}
			// Only the operator and the simplified children are carried over. The new list is
			// owned by the copy, but the children are the simplified objects, not the originals.
			return new MDCObjectSearchFilterGroup() { Operator = this.Operator, Filters = newFilters };
		}
		/// <summary>
		/// Serves as constructor for specific fields and initializes them to default value.
		/// </summary>
		/// <remarks>Serves as constructor for specific fields and initializes them to default value.</remarks>
		private void InitializeSpecificFields()
		{
		}
	}

	/// <summary>
	/// Provides information about an ACL role filter.
	/// </summary>
	/// <remarks>
	/// Provides information about an ACL role filter.
	/// </remarks>
	[System.Serializable]
	public class MDCObjectSearchFilterOnAclRole : MDCObjectSearchFilterBase
	{
		/// <summary>
		/// Initializes a new instance of the MDCObjectSearchFilterOnAclRole class.
		/// </summary>
		public MDCObjectSearchFilterOnAclRole()
		{
			InitializeSpecificFields();
		}
		/// <summary>
		/// Initializes a new instance of the MDCObjectSearchFilterOnAclRole class as a copy of a provided one.
		/// </summary>
		/// <param name="toCopy">Initializes a new instance of the MDCObjectSearchFilterOnAclRole class as a copy of a provided one.</param>
		public MDCObjectSearchFilterOnAclRole(MDCObjectSearchFilterOnAclRole toCopy) : base(toCopy)
		{
			Acl = (toCopy.Acl != null) ? (MCode)System.Activator.CreateInstance(toCopy.Acl.GetType(), new object[] { toCopy.Acl }) : null;
			// Both role lists become new lists holding the same entry objects, and a null source
			// list throws.
			RoleAndUserFilters = new System.Collections.Generic.List<MDCObjectSearchFilterOnAclRoleUser>(toCopy.RoleAndUserFilters);
			RoleAndGroupFilters = new System.Collections.Generic.List<MDCObjectSearchFilterOnAclRoleGroup>(toCopy.RoleAndGroupFilters);
		}
		/// <summary>
		/// Gets or sets the ACL to use.
		/// </summary>
		/// <value>The ACL to use.</value>
		/// <remarks>Gets or sets the ACL to use.</remarks>
		[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "acl")]
		public MCode Acl
		{
			get;
			set;
		}
		/// <summary>
		/// Gets the list of filters for ACL roles and users. All these filters are combined in a logical "AND".
		/// </summary>
		/// <value>The list of filters for ACL roles and users. All these filters are combined in a logical "AND".</value>
		/// <remarks>Gets the list of filters for ACL roles and users. All these filters are combined in a logical "AND".</remarks>
		[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "roleAndUserFilters")]
		public System.Collections.Generic.IList<MDCObjectSearchFilterOnAclRoleUser> RoleAndUserFilters { get; set; } = new System.Collections.Generic.List<MDCObjectSearchFilterOnAclRoleUser>();

		/// <summary>
		/// Gets the list of filters for ACL roles and groups. All these filters are combined in a logical "AND".
		/// </summary>
		/// <value>The list of filters for ACL roles and groups. All these filters are combined in a logical "AND".</value>
		/// <remarks>Gets the list of filters for ACL roles and groups. All these filters are combined in a logical "AND".</remarks>
		[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "roleAndGroupFilters")]
		public System.Collections.Generic.IList<MDCObjectSearchFilterOnAclRoleGroup> RoleAndGroupFilters { get; set; } = new System.Collections.Generic.List<MDCObjectSearchFilterOnAclRoleGroup>();

		/// <summary>
		/// Initializes attributes with default values. Performs a device specific initialization.
		/// </summary>
		/// <remarks>Initializes attributes with default values. Performs a device specific initialization.</remarks>
		override public void Initialize()
		{
			base.Initialize();
			InitializeSpecificFields();
		}
		/// <summary>
		/// Computes a simplified copy of this filter, that only contains filters with significant information.
		/// </summary>
		/// <returns>Computes a simplified copy of this filter, that only contains filters with significant information.</returns>
		/// <remarks>Computes a simplified copy of this filter, that only contains filters with significant information.</remarks>
		public override MDCObjectSearchFilterBase ComputeSimplifiedCopy()
		{
			// The filter is dropped only when the ACL is null and both role lists are null or
			// empty. Any single criterion keeps it.
			if(Acl == null)
			{
				if(RoleAndUserFilters == null || RoleAndUserFilters.Count == 0)
				{
					if(RoleAndGroupFilters == null || RoleAndGroupFilters.Count == 0)
					{
						return null;
					}
				}
			}
			// The role lists are passed by reference and their entries are not simplified, so the
			// copy and the source share the same list instances.
			return new MDCObjectSearchFilterOnAclRole() { Acl = this.Acl, RoleAndUserFilters = this.RoleAndUserFilters, RoleAndGroupFilters = this.RoleAndGroupFilters };
		}
		/// <summary>
		/// Serves as constructor for specific fields and initializes them to default value.
		/// </summary>
		/// <remarks>Serves as constructor for specific fields and initializes them to default value.</remarks>
		private void InitializeSpecificFields()
		{
		}
	}

	/// <summary>
	/// Provides information about a base ACL role filter.
	/// </summary>
	/// <remarks>
	/// Provides information about a base ACL role filter.
	/// </remarks>
	[System.Serializable]
	public class MDCObjectSearchFilterOnAclRoleBase : MDCObjectSearchFilterGroup
	{
		/// <summary>
		/// Initializes a new instance of the MDCObjectSearchFilterOnAclRoleBase class.
		/// </summary>
		public MDCObjectSearchFilterOnAclRoleBase()
		{
			InitializeSpecificFields();
		}
		/// <summary>
		/// Initializes a new instance of the MDCObjectSearchFilterOnAclRoleBase class as a copy of a provided one.
		/// </summary>
		/// <param name="toCopy">Initializes a new instance of the MDCObjectSearchFilterOnAclRoleBase class as a copy of a provided one.</param>
		public MDCObjectSearchFilterOnAclRoleBase(MDCObjectSearchFilterOnAclRoleBase toCopy) : base(toCopy)
		{
			Role = (toCopy.Role != null) ? (MCode)System.Activator.CreateInstance(toCopy.Role.GetType(), new object[] { toCopy.Role }) : null;
		}
		/// <summary>
		/// Gets or sets the ACL role.
		/// </summary>
		/// <value>The ACL role.</value>
		/// <remarks>Gets or sets the ACL role.</remarks>
		[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "role")]
		public MCode Role
		{
			get;
			set;
		}
		/// <summary>
		/// Initializes attributes with default values. Performs a device specific initialization.
		/// </summary>
		/// <remarks>Initializes attributes with default values. Performs a device specific initialization.</remarks>
		override public void Initialize()
		{
			base.Initialize();
			InitializeSpecificFields();
		}
		/// <summary>
		/// Computes a simplified copy of this filter, that only contains filters with significant information.
		/// </summary>
		/// <returns>Computes a simplified copy of this filter, that only contains filters with significant information.</returns>
		/// <remarks>Computes a simplified copy of this filter, that only contains filters with significant information.</remarks>
		public override MDCObjectSearchFilterBase ComputeSimplifiedCopy()
		{
			// Without a role this base filter has nothing to match.
			if (Role == null)
			{
				return null;
			}
			// The copy gets a new empty list, sized only by capacity, rather than the source's
			// Filters, so nested filters are not carried into the simplified form.
			return new MDCObjectSearchFilterOnAclRoleBase() { Operator = this.Operator, Filters = new System.Collections.Generic.List<MDCObjectSearchFilterBase>(Filters.Count), Role = this.Role };
		}
		/// <summary>
		/// Serves as constructor for specific fields and initializes them to default value.
		/// </summary>
		/// <remarks>Serves as constructor for specific fields and initializes them to default value.</remarks>
		private void InitializeSpecificFields()
		{
		}
	}

	/// <summary>
	/// Provides information about a filter on a role and a group for a given ACL.
	/// </summary>
	/// <remarks>
	/// Provides information about a filter on a role and a group for a given ACL.
	/// </remarks>
	[System.Serializable]
	public class MDCObjectSearchFilterOnAclRoleGroup : MDCObjectSearchFilterOnAclRoleBase
	{
		/// <summary>
		/// Initializes a new instance of the MDCObjectSearchFilterOnAclRoleGroup class.
		/// </summary>
		public MDCObjectSearchFilterOnAclRoleGroup()
		{
			InitializeSpecificFields();
		}
		/// <summary>
		/// Initializes a new instance of the MDCObjectSearchFilterOnAclRoleGroup class as a copy of a provided one.
		/// </summary>
		/// <param name="toCopy">Initializes a new instance of the MDCObjectSearchFilterOnAclRoleGroup class as a copy of a provided one.</param>
		public MDCObjectSearchFilterOnAclRoleGroup(MDCObjectSearchFilterOnAclRoleGroup toCopy) : base(toCopy)
		{
			Group = (toCopy.Group != null) ? (MCode)System.Activator.CreateInstance(toCopy.Group.GetType(), new object[] { toCopy.Group }) : null;
		}
		/// <summary>
		/// Gets or sets the group concerned by the filter.
		/// </summary>
		/// <value>The group concerned by the filter.</value>
		/// <remarks>Gets or sets the group concerned by the filter.</remarks>
		[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "group")]
		public MCode Group
		{
			get;
			set;
		}
		/// <summary>
		/// Initializes attributes with default values. Performs a device specific initialization.
		/// </summary>
		/// <remarks>Initializes attributes with default values. Performs a device specific initialization.</remarks>
		override public void Initialize()
		{
			base.Initialize();
			InitializeSpecificFields();
		}
		/// <summary>
		/// Computes a simplified copy of this filter, that only contains filters with significant information.
		/// </summary>
		/// <returns>Computes a simplified copy of this filter, that only contains filters with significant information.</returns>
		/// <remarks>Computes a simplified copy of this filter, that only contains filters with significant information.</remarks>
		public override MDCObjectSearchFilterBase ComputeSimplifiedCopy()
		{
			// Either a role or a group is enough to keep the filter. Unlike the base class, a
			// missing role alone does not drop it.
			if(Role == null && Group == null)
			{
				return null;
			}
			// As in the base class, Filters starts empty in the copy, and Role and Group are
			// shared references.
			return new MDCObjectSearchFilterOnAclRoleGroup() { Operator = this.Operator, Filters = new System.Collections.Generic.List<MDCObjectSearchFilterBase>(Filters.Count), Role = this.Role, Group = this.Group };
		}
		/// <summary>
		/// Serves as constructor for specific fields and initializes them to default value.
		/// </summary>
		/// <remarks>Serves as constructor for specific fields and initializes them to default value.</remarks>
		private void InitializeSpecificFields()
		{
		}
	}

	/// <summary>
	/// Provides information about a filter on a role and a user for a given ACL.
	/// </summary>
	/// <remarks>
	/// Provides information about a filter on a role and a user for a given ACL.
	/// </remarks>
	[System.Serializable]
	public class MDCObjectSearchFilterOnAclRoleUser : MDCObjectSearchFilterOnAclRoleBase
	{
		/// <summary>
		/// Initializes a new instance of the MDCObjectSearchFilterOnAclRoleUser class.
		/// </summary>
		public MDCObjectSearchFilterOnAclRoleUser()
		{
			InitializeSpecificFields();
		}
		/// <summary>
		/// Initializes a new instance of the MDCObjectSearchFilterOnAclRoleUser class as a copy of a provided one.
		/// </summary>
		/// <param name="toCopy">Initializes a new instance of the MDCObjectSearchFilterOnAclRoleUser class as a copy of a provided one.</param>
		public MDCObjectSearchFilterOnAclRoleUser(MDCObjectSearchFilterOnAclRoleUser toCopy) : base(toCopy)
		{
			User = (toCopy.User != null) ? (MCode)System.Activator.CreateInstance(toCopy.User.GetType(), new object[] { toCopy.User }) : null;
		}
		/// <summary>
		/// Gets or sets the user concerned by the filter.
		/// </summary>
		/// <value>The user concerned by the filter.</value>
		/// <remarks>Gets or sets the user concerned by the filter.</remarks>
		[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "user")]
		public MCode User
		{
			get;
			set;
		}
		/// <summary>
		/// Initializes attributes with default values. Performs a device specific initialization.
		/// </summary>
		/// <remarks>Initializes attributes with default values. Performs a device specific initialization.</remarks>
		override public void Initialize()
		{
			base.Initialize();
			InitializeSpecificFields();
		}
		/// <summary>
		/// Computes a simplified copy of this filter, that only contains filters with significant information.
		/// </summary>
		/// <returns>Computes a simplified copy of this filter, that only contains filters with significant information.</returns>
		/// <remarks>Computes a simplified copy of this filter, that only contains filters with significant information.</remarks>
		public override MDCObjectSearchFilterBase ComputeSimplifiedCopy()
		{
			// Either a role or a user keeps the filter, so a user with no role still counts as a
			// criterion.
			if(Role == null && User == null)
			{
				return null;
			}
			// Filters starts empty in the copy, and Role and User are shared references.
			return new MDCObjectSearchFilterOnAclRoleUser() { Operator = this.Operator, Filters = new System.Collections.Generic.List<MDCObjectSearchFilterBase>(Filters.Count), Role = this.Role, User = this.User };
		}
		/// <summary>
		/// Serves as constructor for specific fields and initializes them to default value.
		/// </summary>
		/// <remarks>Serves as constructor for specific fields and initializes them to default value.</remarks>
		private void InitializeSpecificFields()
		{
		}
	}

	/// <summary>
	/// Provides information about an active task filter.
	/// </summary>
	/// <remarks>
	/// Provides information about an active task filter.
	/// </remarks>
	[System.Serializable]
	public class MDCObjectSearchFilterOnActiveTask : MDCObjectSearchFilterBase
	{
		/// <summary>
		/// Initializes a new instance of the MDCObjectSearchFilterOnActiveTask class.
		/// </summary>
		public MDCObjectSearchFilterOnActiveTask()
		{
			InitializeSpecificFields();
		}
		/// <summary>
		/// Initializes a new instance of the MDCObjectSearchFilterOnActiveTask class as a copy of a provided one.
		/// </summary>
		/// <param name="toCopy">Initializes a new instance of the MDCObjectSearchFilterOnActiveTask class as a copy of a provided one.</param>
		public MDCObjectSearchFilterOnActiveTask(MDCObjectSearchFilterOnActiveTask toCopy) : base(toCopy)
		{
			Workflow = (toCopy.Workflow != null) ? (MCode)System.Activator.CreateInstance(toCopy.Workflow.GetType(), new object[] { toCopy.Workflow }) : null;
			ShowWorkflow = toCopy.ShowWorkflow;
			Node = (toCopy.Node != null) ? (MCode)System.Activator.CreateInstance(toCopy.Node.GetType(), new object[] { toCopy.Node }) : null;
			ShowNode = toCopy.ShowNode;
			// States gets a new list with shared entries, and a null source list throws.
			States = new System.Collections.Generic.List<MState>(toCopy.States);
			ShowStates = toCopy.ShowStates;
			AssignedTo = (toCopy.AssignedTo != null) ? (MCode)System.Activator.CreateInstance(toCopy.AssignedTo.GetType(), new object[] { toCopy.AssignedTo }) : null;
			ShowAssignedTo = toCopy.ShowAssignedTo;
			DoneBy = (toCopy.DoneBy != null) ? (MCode)System.Activator.CreateInstance(toCopy.DoneBy.GetType(), new object[] { toCopy.DoneBy }) : null;
			ShowDoneBy = toCopy.ShowDoneBy;
			InError = toCopy.InError;
			ShowInError = toCopy.ShowInError;
			MinCreationDate = toCopy.MinCreationDate;
			MaxCreationDate = toCopy.MaxCreationDate;
			ShowCreationDate = toCopy.ShowCreationDate;
			MinAcceptanceDate = toCopy.MinAcceptanceDate;
			MaxAcceptanceDate = toCopy.MaxAcceptanceDate;
			ShowAcceptanceDate = toCopy.ShowAcceptanceDate;
		}
		/// <summary>
		/// Gets or sets the workflow.
		/// </summary>
		/// <value>The workflow.</value>
		/// <remarks>Gets or sets the workflow.</remarks>
		[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "workflow")]
		public MCode Workflow
		{
			get;
			set;
		}
		/// <summary>
		/// Gets or sets the flag indicating whether this filter should be displayed in the user interface (true) or work silently (false).
		/// </summary>
		/// <value>The flag indicating whether this filter should be displayed in the user interface (true) or work silently (false).</value>
		/// <remarks>Gets or sets the flag indicating whether this filter should be displayed in the user interface (true) or work silently (false).</remarks>
		[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "showWorkflow")]
		public bool ShowWorkflow
		{
			get;
			set;
		}
		/// <summary>
		/// Gets or sets the node.
		/// </summary>
		/// <value>The node.</value>
		/// <remarks>Gets or sets the node.</remarks>
		[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "node")]
		public MCode Node
		{
			get;
			set;
		}
		/// <summary>
		/// Gets or sets the flag indicating whether this filter should be displayed in the user interface (true) or work silently (false).
		/// </summary>
		/// <value>The flag indicating whether this filter should be displayed in the user interface (true) or work silently (false).</value>
		/// <remarks>Gets or sets the flag indicating whether this filter should be displayed in the user interface (true) or work silently (false).</remarks>
		[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "showNode")]
		public bool ShowNode
		{
			get;
			set;
		}
		/// <summary>
		/// Gets the list of states.
		/// </summary>
		/// <value>The list of states.</value>
		/// <remarks>Gets the list of states.</remarks>
		[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "states")]
		public System.Collections.Generic.IList<MState> States
		{
			get;
			set;
		} = new System.Collections.Generic.List<MState>();

		/// <summary>
		/// Gets or sets the flag indicating whether this filter should be displayed in the user interface (true) or work silently (false).
		/// </summary>
		/// <value>The flag indicating whether this filter should be displayed in the user interface (true) or work silently (false).</value>
		/// <remarks>Gets or sets the flag indicating whether this filter should be displayed in the user interface (true) or work silently (false).</remarks>
		[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "showStates")]
		public bool ShowStates
		{
			get;
			set;
		}
		/// <summary>
		/// Gets or sets the assigned to.
		/// </summary>
		/// <value>The assigned to.</value>
		/// <remarks>Gets or sets the assigned to.</remarks>
		[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "assignedTo")]
		public MCode AssignedTo
		{
			get;
			set;
		}
		/// <summary>
		/// Gets or sets the flag indicating whether this filter should be displayed in the user interface (true) or work silently (false).
		/// </summary>
		/// <value>The flag indicating whether this filter should be displayed in the user interface (true) or work silently (false).</value>
		/// <remarks>Gets or sets the flag indicating whether this filter should be displayed in the user interface (true) or work silently (false).</remarks>
		[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "showAssignedTo")]
		public bool ShowAssignedTo
		{
			get;
			set;
		}
		/// <summary>
		/// Gets or sets the done by.
		/// </summary>
		/// <value>The done by.</value>
		/// <remarks>Gets or sets the done by.</remarks>
		[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "doneBy")]
		public MCode DoneBy
		{
			get;
			set;
		}
		/// <summary>
		/// Gets or sets the flag indicating whether this filter should be displayed in the user interface (true) or work silently (false).
		/// </summary>
		/// <value>The flag indicating whether this filter should be displayed in the user interface (true) or work silently (false).</value>
		/// <remarks>Gets or sets the flag indicating whether this filter should be displayed in the user interface (true) or work silently (false).</remarks>
		[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "showDoneBy")]
		public bool ShowDoneBy
		{
			get;
			set;
		}
		/// <summary>
		/// Gets or sets the in error.
		/// </summary>
		/// <value>The in error.</value>
		/// <remarks>Gets or sets the in error.</remarks>

		[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "inError")]
		public bool? InError
		{
			get;
			set;
		}
		/// <summary>
		/// Gets or sets the flag indicating whether this filter should be displayed in the user interface (true) or work silently (false).
		/// </summary>
		/// <value>The flag indicating whether this filter should be displayed in the user interface (true) or work silently (false).</value>
		/// <remarks>Gets or sets the flag indicating whether this filter should be displayed in the user interface (true) or work silently (false).</remarks>
		[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "showInError")]
		public bool ShowInError
		{
			get;
			set;
		}
		/// <summary>
		/// Gets or sets the creation date lower bound.
		/// </summary>
		/// <value>The creation date lower bound.</value>
		/// <remarks>Gets or sets the creation date lower bound.</remarks>

		[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "minCreationDate")]
		public System.DateTime? MinCreationDate
		{
			get;
			set;
		}
		/// <summary>
		/// Gets or sets the creation date upper bound.
		/// </summary>
		/// <value>The creation date upper bound.</value>
		/// <remarks>Gets or sets the creation date upper bound.</remarks>

		[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "maxCreationDate")]
		public System.DateTime? MaxCreationDate
		{
			get;
			set;
		}
		/// <summary>
		/// Gets or sets the flag indicating whether this filter should be displayed in the user interface (true) or work silently (false).
		/// </summary>
		/// <value>The flag indicating whether this filter should be displayed in the user interface (true) or work silently (false).</value>
		/// <remarks>Gets or sets the flag indicating whether this filter should be displayed in the user interface (true) or work silently (false).</remarks>
		[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "showCreationDate")]
		public bool ShowCreationDate
		{
			get;
			set;
		}
		/// <summary>
		/// Gets or sets the acceptance date lower bound.
		/// </summary>
		/// <value>The acceptance date lower bound.</value>
		/// <remarks>Gets or sets the acceptance date lower bound.</remarks>

		[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "minAcceptanceDate")]
		public System.DateTime? MinAcceptanceDate
		{
			get;
			set;
		}
		/// <summary>
		/// Gets or sets the acceptance date upper bound.
		/// </summary>
		/// <value>The acceptance date upper bound.</value>
		/// <remarks>Gets or sets the acceptance date upper bound.</remarks>

		[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "maxAcceptanceDate")]
		public System.DateTime? MaxAcceptanceDate
		{
			get;
			set;
		}
		/// <summary>
		/// Gets or sets the flag indicating whether this filter should be displayed in the user interface (true) or work silently (false).
		/// </summary>
		/// <value>The flag indicating whether this filter should be displayed in the user interface (true) or work silently (false).</value>
		/// <remarks>Gets or sets the flag indicating whether this filter should be displayed in the user interface (true) or work silently (false).</remarks>
		[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "showAcceptanceDate")]
		public bool ShowAcceptanceDate
		{
			get;
			set;
		}
		/// <summary>
		/// Initializes attributes with default values. Performs a device specific initialization.
		/// </summary>
		/// <remarks>Initializes attributes with default values. Performs a device specific initialization.</remarks>
		override public void Initialize()
		{
			base.Initialize();
			InitializeSpecificFields();
		}
		/// <summary>
		/// Computes a simplified copy of this filter, that only contains filters with significant information.
		/// </summary>
		/// <returns>Computes a simplified copy of this filter, that only contains filters with significant information.</returns>
		/// <remarks>Computes a simplified copy of this filter, that only contains filters with significant information.</remarks>
		public override MDCObjectSearchFilterBase ComputeSimplifiedCopy()
		{
			// The filter is dropped only when every criterion is absent: workflow, node, states,
			// assignee, performer, all four date bounds and the error flag. A single bound, such
			// as only MaxCreationDate, is enough to keep it.
			if(Workflow == null && Node == null)
			{
				if(States == null || States.Count == 0)
				{
					if(AssignedTo == null && DoneBy == null)
					{
						if(MinCreationDate == null)
						{
							if(MaxCreationDate == null)
							{
								if(MinAcceptanceDate == null)
								{
									if(MaxAcceptanceDate == null)
									{
										// InError is nullable so that null means no criterion. An
										// explicit false still keeps the filter.
										if(InError == null)
										{
											return null;
										}
									}
								}
							}
						}
					}
				}
			}
			// The Show* flags are copied from this filter. States is the same list instance as the source.
			return new MDCObjectSearchFilterOnActiveTask() { Workflow = this.Workflow, Node = this.Node, States = this.States, AssignedTo = this.AssignedTo, DoneBy = this.DoneBy, MinCreationDate = this.MinCreationDate, MaxCreationDate = this.MaxCreationDate, MinAcceptanceDate = this.MinAcceptanceDate, MaxAcceptanceDate = this.MaxAcceptanceDate, InError = this.InError, ShowWorkflow = this.ShowWorkflow, ShowNode = this.ShowNode, ShowStates = this.ShowStates, ShowAssignedTo = this.ShowAssignedTo, ShowDoneBy = this.ShowDoneBy, ShowInError = this.ShowInError, ShowCreationDate = this.ShowCreationDate, ShowAcceptanceDate = this.ShowAcceptanceDate };
		}
		/// <summary>
		/// Serves as constructor for specific fields and initializes them to default value.
		/// </summary>
		/// <remarks>Serves as constructor for specific fields and initializes them to default value.</remarks>
		private void InitializeSpecificFields()
		{
			// Every criterion is shown in the user interface by default, and a caller has to opt
			// out to make one silent.
			ShowWorkflow = true;
			ShowNode = true;
			ShowStates = true;
			ShowAssignedTo = true;
			ShowDoneBy = true;
			ShowInError = true;
			ShowCreationDate = true;
			ShowAcceptanceDate = true;
		}
	}

	/// <summary>
	/// Provides information about a barcode filter.
	/// </summary>
	/// <remarks>
	/// Provides information about a barcode filter.
	/// </remarks>
	[System.Serializable]
	public class MDCObjectSearchFilterOnBarcode : MDCObjectSearchFilterBase
	{
		/// <summary>
		/// Initializes a new instance of the MDCObjectSearchFilterOnBarcode class.
		/// </summary>
		public MDCObjectSearchFilterOnBarcode()
		{
			InitializeSpecificFields();
		}
		/// <summary>
		/// Initializes a new instance of the MDCObjectSearchFilterOnBarcode class as a copy of a provided one.
		/// </summary>
		/// <param name="toCopy">Initializes a new instance of the MDCObjectSearchFilterOnBarcode class as a copy of a provided one.</param>
		public MDCObjectSearchFilterOnBarcode(MDCObjectSearchFilterOnBarcode toCopy) : base(toCopy)
		{
			// States gets a new list with shared entries, and a null source list throws.
			States = new System.Collections.Generic.List<MState>(toCopy.States);
			ShowStates = toCopy.ShowStates;
			CreateUser = (toCopy.CreateUser != null) ? (MCode)System.Activator.CreateInstance(toCopy.CreateUser.GetType(), new object[] { toCopy.CreateUser }) : null;
			ShowCreateUser = toCopy.ShowCreateUser;
			MinCreationDate = toCopy.MinCreationDate;
			MaxCreationDate = toCopy.MaxCreationDate;
			ShowCreationDate = toCopy.ShowCreationDate;
		}
		/// <summary>
		/// Gets the list of barcode states to match.
		/// </summary>
		/// <value>The list of barcode states to match.</value>
		/// <remarks>Gets the list of barcode states to match.</remarks>
		[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "states")]
		public System.Collections.Generic.IList<MState> States
		{
			get;
			set;
		} = new System.Collections.Generic.List<MState>();

		/// <summary>
		/// Gets or sets the flag indicating whether this filter should be displayed in the user interface (true) or work silently (false).
		/// </summary>
		/// <value>The flag indicating whether this filter should be displayed in the user interface (true) or work silently (false).</value>
		/// <remarks>Gets or sets the flag indicating whether this filter should be displayed in the user interface (true) or work silently (false).</remarks>
		[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "showStates")]
		public bool ShowStates
		{
			get;
			set;
		}
		/// <summary>
		/// Gets or sets the code of the user who created the barcode to match.
		/// </summary>
		/// <value>The code of the user who created the barcode to match.</value>
		/// <remarks>Gets or sets the code of the user who created the barcode to match.</remarks>
		[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "createUser")]
		public MCode CreateUser
		{
			get;
			set;
		}
		/// <summary>
		/// Gets or sets the flag indicating whether this filter should be displayed in the user interface (true) or work silently (false).
		/// </summary>
		/// <value>The flag indicating whether this filter should be displayed in the user interface (true) or work silently (false).</value>
		/// <remarks>Gets or sets the flag indicating whether this filter should be displayed in the user interface (true) or work silently (false).</remarks>
		[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "showCreateUser")]
		public bool ShowCreateUser
		{
			get;
			set;
		}
		/// <summary>
		/// Gets or sets the lower creation date.
		/// </summary>
		/// <value>The lower creation date.</value>
		/// <remarks>Gets or sets the lower creation date.</remarks>

		[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "minCreationDate")]
		public System.DateTime? MinCreationDate
		{
			get;
			set;
		}
		/// <summary>
		/// Gets or sets the upper creation date.
		/// </summary>
		/// <value>The upper creation date.</value>
		/// <remarks>Gets or sets the upper creation date.</remarks>

		[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "maxCreationDate")]
		public System.DateTime? MaxCreationDate
		{
			get;
			set;
		}
		/// <summary>
		/// Gets or sets the flag indicating whether this filter should be displayed in the user interface (true) or work silently (false).
		/// </summary>
		/// <value>The flag indicating whether this filter should be displayed in the user interface (true) or work silently (false).</value>
		/// <remarks>Gets or sets the flag indicating whether this filter should be displayed in the user interface (true) or work silently (false).</remarks>
		[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "showCreationDate")]
		public bool ShowCreationDate
		{
			get;
			set;
		}
		/// <summary>
		/// Initializes attributes with default values. Performs a device specific initialization.
		/// </summary>
		/// <remarks>Initializes attributes with default values. Performs a device specific initialization.</remarks>
		override public void Initialize()
		{
			base.Initialize();
			InitializeSpecificFields();
		}
		/// <summary>
		/// Computes a simplified copy of this filter, that only contains filters with significant information.
		/// </summary>
		/// <returns>Computes a simplified copy of this filter, that only contains filters with significant information.</returns>
		/// <remarks>Computes a simplified copy of this filter, that only contains filters with significant information.</remarks>
		public override MDCObjectSearchFilterBase ComputeSimplifiedCopy()
		{
			// States is read without a null check, so the filter must never hold a null States
			// list here. An empty list counts as no criterion.
			if(States.Count == 0 && CreateUser == null)
			{
				if(MinCreationDate == null)
				{
					if(MaxCreationDate == null)
					{
						return null;
					}
				}
			}
			// The Show* flags are copied, and States is shared with the source.
			return new MDCObjectSearchFilterOnBarcode() { States = this.States, CreateUser = this.CreateUser, MinCreationDate = this.MinCreationDate, MaxCreationDate = this.MaxCreationDate, ShowStates = this.ShowStates, ShowCreateUser = this.ShowCreateUser, ShowCreationDate = this.ShowCreationDate };
		}
		/// <summary>
		/// Serves as constructor for specific fields and initializes them to default value.
		/// </summary>
		/// <remarks>Serves as constructor for specific fields and initializes them to default value.</remarks>
		private void InitializeSpecificFields()
		{
			// All three criteria are visible by default.
			ShowStates = true;
			ShowCreateUser = true;
			ShowCreationDate = true;
		}
	}

	/// <summary>
	/// Represents a filter on a child object.
	/// </summary>
	/// <remarks>
	/// Represents a filter on a child object to be contained in a group filter or an <see cref="LanvaLio.Messages.MDCObjectSearchFilterOnLinkedObject">LanvaLio.Messages.MDCObjectSearchFilterOnLinkedObject</see>.
	/// </remarks>
	[System.Serializable]
	public class MDCObjectSearchFilterOnChild : MDCObjectSearchFilterBase
	{
		/// <summary>
		/// Initializes a new instance of the MDCObjectSearchFilterOnChild class.
		/// </summary>
		public MDCObjectSearchFilterOnChild()
		{
			InitializeSpecificFields();
		}
		/// <summary>
		/// Initializes a new instance of the MDCObjectSearchFilterOnChild class as a copy of a provided one.
		/// </summary>
		/// <param name="toCopy">Initializes a new instance of the MDCObjectSearchFilterOnChild class as a copy of a provided one.</param>
		public MDCObjectSearchFilterOnChild(MDCObjectSearchFilterOnChild toCopy) : base(toCopy)
		{
			Child = (toCopy.Child != null) ? (MCode)System.Activator.CreateInstance(toCopy.Child.GetType(), new object[] { toCopy.Child }) : null;
		}
		/// <summary>
		/// Gets or sets the code of the child object to match.
		/// </summary>
		/// <value>The code of the child object to match.</value>
		/// <remarks>Gets or sets the code of the child object to match.</remarks>
		[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "child")]
		public MCode Child
		{
			get;
			set;
		}
		/// <summary>
		/// Initializes attributes with default values. Performs a device specific initialization.
		/// </summary>
		/// <remarks>Initializes attributes with default values. Performs a device specific initialization.</remarks>
		override public void Initialize()
		{
			base.Initialize();
			InitializeSpecificFields();
		}
		/// <summary>
		/// Serves as constructor for specific fields and initializes them to default value.
		/// </summary>
		/// <remarks>Serves as constructor for specific fields and initializes them to default value.</remarks>
		private void InitializeSpecificFields()
		{
		}
	}

	/// <summary>
	/// Represents a filter on a metadata field.
	/// </summary>
	/// <remarks>
	/// Represents a filter on a metadata field to be contained in a group filter or an <see cref="LanvaLio.Messages.MDCObjectSearchFilterOnLinkedObject">LanvaLio.Messages.MDCObjectSearchFilterOnLinkedObject</see>.
	/// <para>This filter supports both query creation and result filtering.</para>
	/// </remarks>
	[System.Serializable]
	public class MDCObjectSearchFilterOnField : MDCObjectSearchFilterBase
	{
		/// <summary>
		/// Initializes a new instance of the MDCObjectSearchFilterOnField class.
		/// </summary>
		public MDCObjectSearchFilterOnField()
		{
			InitializeSpecificFields();
		}
		/// <summary>
		/// Initializes a new instance of the MDCObjectSearchFilterOnField class as a copy of a provided one.
		/// </summary>
		/// <param name="toCopy">Initializes a new instance of the MDCObjectSearchFilterOnField class as a copy of a provided one.</param>
		public MDCObjectSearchFilterOnField(MDCObjectSearchFilterOnField toCopy) : base(toCopy)
		{
			Field = (toCopy.Field != null) ? (MCode)System.Activator.CreateInstance(toCopy.Field.GetType(), new object[] { toCopy.Field }) : null;
			Operator = toCopy.Operator;
			// Values and DefaultValuesExpressions are copied into new lists of strings. A null
			// source list throws.
			Values = new System.Collections.Generic.List<string>(toCopy.Values);
			EditMode = toCopy.EditMode;
			DefaultValuesExpressions = new System.Collections.Generic.List<string>(toCopy.DefaultValuesExpressions);
			DefaultValueMode = toCopy.DefaultValueMode;
			ShowField = toCopy.ShowField;
		}
		/// <summary>
		/// Gets or sets the value referenced by the filter.
		/// </summary>
		/// <value>The value referenced by the filter.</value>
		/// <remarks>
		/// Gets or sets the value referenced by the filter.\n
		/// This attribute is <b>required</b>.
		/// </remarks>
		[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "field")]
		public MCode Field
		{
			get;
			set;
		}
		/// <summary>
		/// Gets or sets the search operator to use for comparisons and assessments.
		/// </summary>
		/// <value>The search operator to use for comparisons and assessments.</value>
		/// <remarks>
		/// Gets or sets the search operator to use for comparisons and assessments.\n
		/// This attribute is <b>required</b>.
		/// </remarks>

		[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "operator")]
		public LanvaLio.Enums.ESearchFieldOperator? Operator
		{
			get;
			set;
		}
		/// <summary>
		/// Gets the filter values to use for comparisons.
		/// </summary>
		/// <value>The filter values to use for comparisons.</value>
		/// <remarks>Gets the filter values to use for comparisons.</remarks>
		[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "values")]
		public System.Collections.Generic.IList<string> Values
		{
			get;
			set;
		} = new System.Collections.Generic.List<string>();

		/// <summary>
		/// Gets or sets the flag indication whether the values list can be edited or not.
		/// </summary>
		/// <value>The flag indication whether the values list can be edited or not.</value>
		/// <remarks>Gets or sets the flag indication whether the values list can be edited or not.</remarks>
		[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "editMode")]
		public EDCObjectSearchFilterEditMode EditMode
		{
			get;
			set;
		}
		/// <summary>
		/// Gets the list of expressions defining the default values.
		/// </summary>
		/// <value>The list of expressions defining the default values.</value>
		/// <remarks>Gets the list of expressions defining the default values.</remarks>
		[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "defaultValuesExpressions")]
		public System.Collections.Generic.IList<string> DefaultValuesExpressions
		{
			get;
			set;
		} = new System.Collections.Generic.List<string>();

		/// <summary>
		/// Gets or sets the method to use to expand values and operator automatically.
		/// </summary>
		/// <value>The method to use to expand values and operator automatically.</value>
		/// <remarks>Gets or sets the method to use to expand values and operator automatically.</remarks>
		[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "defaultValueMode")]
		public EDCObjectSearchFilterDefaultValueMode DefaultValueMode
		{
			get;
			set;
		}
		/// <summary>
		/// Gets or sets the flag indicating whether this filter should be displayed in the user interface (true) or work silently (false).
		/// </summary>
		/// <value>The flag indicating whether this filter should be displayed in the user interface (true) or work silently (false).</value>
		/// <remarks>Gets or sets the flag indicating whether this filter should be displayed in the user interface (true) or work silently (false).</remarks>
		[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "showField")]
		public bool ShowField
		{
			get;
			set;
		}
		/// <summary>
		/// Initializes attributes with default values. Performs a device specific initialization.
		/// </summary>
		/// <remarks>Initializes attributes with default values. Performs a device specific initialization.</remarks>
		override public void Initialize()
		{
			base.Initialize();
			InitializeSpecificFields();
		}
		/// <summary>
		/// Computes a simplified copy of this filter, that only contains filters with significant information.
		/// </summary>
		/// <returns>Computes a simplified copy of this filter, that only contains filters with significant information.</returns>
		/// <remarks>Computes a simplified copy of this filter, that only contains filters with significant information.</remarks>
		public override MDCObjectSearchFilterBase ComputeSimplifiedCopy()
		{
			// A filter without an operator carries no criterion, so it is dropped even if Field or
			// Values are set.
			if(Operator == null)
			{
				return null;
			}
			// The simplified copy keeps only Field, Operator, ShowField and the non-blank values.
			// EditMode, DefaultValuesExpressions and DefaultValueMode revert to the constructor
			// defaults, and Field is shared, not cloned.
			MDCObjectSearchFilterOnField newField = new MDCObjectSearchFilterOnField() { Field = this.Field, Operator = this.Operator, ShowField = this.ShowField };
			// Operators that compare against nothing (blank, current, mine, delegation, work and
			// their negations) keep no values. The copy is returned here with only Field and
			// Operator, even when Values is empty.
			switch (Operator)
			{
				case LanvaLio.Enums.ESearchFieldOperator.Blank:
				case LanvaLio.Enums.ESearchFieldOperator.NonBlank:
				case LanvaLio.Enums.ESearchFieldOperator.Current:
				case LanvaLio.Enums.ESearchFieldOperator.NonCurrent:
				case LanvaLio.Enums.ESearchFieldOperator.Mine:
				case LanvaLio.Enums.ESearchFieldOperator.NonMine:
				case LanvaLio.Enums.ESearchFieldOperator.MyDelegation:
				case LanvaLio.Enums.ESearchFieldOperator.NonMyDelegation:
				case LanvaLio.Enums.ESearchFieldOperator.MyWork:
				case LanvaLio.Enums.ESearchFieldOperator.NonMyWork:
				case LanvaLio.Enums.ESearchFieldOperator.MyGroupsWork:
				case LanvaLio.Enums.ESearchFieldOperator.NonMyGroupsWork:
					return newField;
			}
			// Null, empty and whitespace-only values are dropped, but a kept value is added
			// untrimmed. For example, { " ", "A", null, " B " } keeps "A" and " B ".
			foreach (string value in Values)
			{
				if (value != null && value.Trim().Length > 0)
				{
					newField.Values.Add(value);
				}
			}
			// Range operators need two surviving values and every other operator needs one.
			// Otherwise the whole filter is dropped rather than sent with too few bounds.
			switch (Operator)
			{
				case LanvaLio.Enums.ESearchFieldOperator.InsideRange:
				case LanvaLio.Enums.ESearchFieldOperator.OutsideRange:
					if (newField.Values.Count < 2)
					{
						return null;
					}
					break;
				default:
					if (newField.Values.Count < 1)
					{
						return null;
					}
					break;
			}
			return newField;
		}
		/// <summary>
		/// Serves as constructor for specific fields and initializes them to default value.
		/// </summary>
		/// <remarks>Serves as constructor for specific fields and initializes them to default value.</remarks>
		private void InitializeSpecificFields()
		{
			// The defaults are an Open edit mode, Value as the default-value mode, and a visible
			// field.
			EditMode = EDCObjectSearchFilterEditMode.Open;
			DefaultValueMode = EDCObjectSearchFilterDefaultValueMode.Value;
			ShowField = true;
		}
	}

	/// <summary>
	/// Represents a filter on linked objects.
	/// </summary>
	/// <remarks>
	/// Represents a filter on linked objects to be contained in another <see cref="LanvaLio.Messages.MDCObjectSearchFilterOnLinkedObject">LanvaLio.Messages.MDCObjectSearchFilterOnLinkedObject</see> or a group filter.
	/// <para>Its individual components will be linked using the specified operator.</para>
	/// </remarks>
	[System.Serializable]
	public class MDCObjectSearchFilterOnLinkedObject : MDCObjectSearchFilterGroup
	{
		/// <summary>
		/// Initializes a new instance of the MDCObjectSearchFilterOnLinkedObject class.
		/// </summary>
		public MDCObjectSearchFilterOnLinkedObject()
		{
			InitializeSpecificFields();
		}
		/// <summary>
		/// Initializes a new instance of the MDCObjectSearchFilterOnLinkedObject class as a copy of a provided one.
		/// </summary>
		/// <param name="toCopy">Initializes a new instance of the MDCObjectSearchFilterOnLinkedObject class as a copy of a provided one.</param>
		public MDCObjectSearchFilterOnLinkedObject(MDCObjectSearchFilterOnLinkedObject toCopy) : base(toCopy)
		{
			LinkCategory = (toCopy.LinkCategory != null) ? (MCode)System.Activator.CreateInstance(toCopy.LinkCategory.GetType(), new object[] { toCopy.LinkCategory }) : null;
			Direction = toCopy.Direction;
		}
		/// <summary>
		/// Gets or sets the link category to actively use in the query.
		/// </summary>
		/// <value>The link category to actively use in the query.</value>
		/// <remarks>Gets or sets the link category to actively use in the query.</remarks>
		[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "linkCategory")]
		public MCode LinkCategory
		{
			get;
			set;
		}
		/// <summary>
		/// Gets or sets the direction used to match objects. Value Bidirectional is not supported with Mode = NoNetwork.
		/// </summary>
		/// <value>The direction used to match objects. Value Bidirectional is not supported with Mode = NoNetwork.</value>
		/// <remarks>Gets or sets the direction used to match objects. Value Bidirectional is not supported with Mode = NoNetwork.</remarks>
		[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "direction")]
		public LanvaLio.Enums.EDCObjectLinkDirection Direction
		{
			get;
			set;
		}
		/// <summary>
		/// Initializes attributes with default values. Performs a device specific initialization.
		/// </summary>
		/// <remarks>Initializes attributes with default values. Performs a device specific initialization.</remarks>
		override public void Initialize()
		{
			base.Initialize();
			InitializeSpecificFields();
		}
		/// <summary>
		/// Computes a simplified copy of this filter, that only contains filters with significant information.
		/// </summary>
		/// <returns>Computes a simplified copy of this filter, that only contains filters with significant information.</returns>
		/// <remarks>Computes a simplified copy of this filter, that only contains filters with significant information.</remarks>
		public override MDCObjectSearchFilterBase ComputeSimplifiedCopy()
		{
			System.Collections.Generic.List<MDCObjectSearchFilterBase> newFilters = new System.Collections.Generic.List<MDCObjectSearchFilterBase>(Filters.Count);
			foreach (MDCObjectSearchFilterBase childSource in Filters)
			{
				MDCObjectSearchFilterBase childTarget = null;
				// Children are dispatched on their full runtime type name, so only these exact
				// types are simplified. A subclass of one of them, or any type not listed here
				// (OnNote included), leaves childTarget null and is left out of the copy.
				switch (childSource.GetType().ToString())
				{
					case "LanvaLio.Messages.MDCObjectSearchFilterOnObjectType":
						childTarget = ((MDCObjectSearchFilterOnObjectType)childSource).ComputeSimplifiedCopy();
						break;
					case "LanvaLio.Messages.MDCObjectSearchFilterGroup":
						childTarget = ((MDCObjectSearchFilterGroup)childSource).ComputeSimplifiedCopy();
						break;
					case "LanvaLio.Messages.MDCObjectSearchFilterOnField":
						childTarget = ((MDCObjectSearchFilterOnField)childSource).ComputeSimplifiedCopy();
						break;
					case "LanvaLio.Messages.MDCObjectSearchFilterOnLinkedObject":
						childTarget = ((MDCObjectSearchFilterOnLinkedObject)childSource).ComputeSimplifiedCopy();
						break;
					case "LanvaLio.Messages.MDCObjectSearchFilterOnTextContent":
						childTarget = ((MDCObjectSearchFilterOnTextContent)childSource).ComputeSimplifiedCopy();
						break;
					// Note filters are deliberately matched and dropped, so they never reach the
					// simplified linked-object filter.
					case "LanvaLio.Messages.MDCObjectSearchFilterOnNote":
						break;
				}
				if (childTarget != null)
				{
					newFilters.Add(childTarget);
				}
			}
			// Unlike the group, this never returns null and never collapses to a single child. The
			// link filter is kept with LinkCategory and Direction even when no child survives.
			return new MDCObjectSearchFilterOnLinkedObject() { Operator = this.Operator, Direction = this.Direction, LinkCategory = this.LinkCategory, Filters = newFilters };
		}
		/// <summary>
		/// Serves as constructor for specific fields and initializes them to default value.
		/// </summary>
		/// <remarks>Serves as constructor for specific fields and initializes them to default value.</remarks>
		private void InitializeSpecificFields()
		{
		}
	}

	/// <summary>
	/// Provides information about a note filter.
	/// </summary>
	/// <remarks>
	/// Provides information about a note filter.
	/// </remarks>
	[System.Serializable]
	public class MDCObjectSearchFilterOnNote : MDCObjectSearchFilterBase
	{
		/// <summary>
		/// Initializes a new instance of the MDCObjectSearchFilterOnNote class.
		/// </summary>
		public MDCObjectSearchFilterOnNote()
		{
			InitializeSpecificFields();
		}
		/// <summary>
		/// Initializes a new instance of the MDCObjectSearchFilterOnNote class as a copy of a provided one.
		/// </summary>
		/// <param name="toCopy">Initializes a new instance of the MDCObjectSearchFilterOnNote class as a copy of a provided one.</param>
		public MDCObjectSearchFilterOnNote(MDCObjectSearchFilterOnNote toCopy) : base(toCopy)
		{
		}
		/// <summary>
		/// Initializes attributes with default values. Performs a device specific initialization.
		/// </summary>
		/// <remarks>Initializes attributes with default values. Performs a device specific initialization.</remarks>
		override public void Initialize()
		{
			base.Initialize();
			InitializeSpecificFields();
		}
		/// <summary>
		/// Serves as constructor for specific fields and initializes them to default value.
		/// </summary>
		/// <remarks>Serves as constructor for specific fields and initializes them to default value.</remarks>
		private void InitializeSpecificFields()
		{
		}
	}
}
