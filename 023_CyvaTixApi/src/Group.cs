namespace CyvaTixApi
{
  using IPSxCore;
  using System;
  using System.Collections.Generic;
  using System.Collections.ObjectModel;
  using System.Diagnostics.CodeAnalysis;
  using System.Linq;
  using System.Runtime.Serialization;
  using System.Text;
  using System.Windows;
  using System.Windows.Media;
  using System.Xml;
  using WPFLocalizeExtension.Engine;

  /// <summary>
  /// Class containing group information
  /// </summary>
  [DataContract(IsReference = true)]
  public sealed class Group : HierarchicalData
  {
    /// <summary>
    /// The management console server group ID string.
    /// </summary>
    public static readonly Guid ServerGroupId = new Guid("FFFFFFFF-FFFF-FFFF-FFFF-FFFFFFFFFFF0");

    /// <summary>
    /// The management console service group ID string.
    /// </summary>
    public static readonly Guid ServiceGroupId = new Guid("FFFFFFFF-FFFF-FFFF-FFFF-FFFFFFFFFFF1");

    /// <summary>
    /// The extract recipient group ID string.
    /// </summary>
    public static readonly Guid RecipientGroupId = new Guid("FFFFFFFF-FFFF-FFFF-FFFF-FFFFFFFFFFF2");

    /// <summary>
    /// The supervisors ID string.
    /// </summary>
    public static readonly Guid SupervisorsId = new Guid("0e748814-dbdb-45a9-be44-5a4fbd97fe6b");

    private string _name;
    private string _description;
    private ObservableCollection<GroupPermission> groupPermissions;
    private string footprint;
    private static Group serverGroup = null;
    private static Group serviceGroup = null;

    /// <inheritdoc />
    public override string DisplayName { get => Name; set => Name = value; }

    /// <inheritdoc />
    public override ImageSource Icon => Application.Current.TryFindResource("GroupSmallImage") as ImageSource;

    /// <inheritdoc />
    public override bool HasError
    {
      get
      {
        // Invalid while the name is empty, the group has no parent, or a sibling shares its name
        // or id.
        return !this.IsValid();
      }
    }

    /// <summary>
    /// Gets or sets the id.
    /// </summary>
    /// <value>
    /// The id.
    /// </value>
    [DataMember(Name = "Id")]
    private byte[] IdBytes
    {
      // The id is serialized as its 16-byte array form, and the setter rebuilds the Guid from that
      // array.
      get => this.Id.ToByteArray();
      set => this.Id = new Guid(value);
    }

    /// <summary>
    /// Gets or sets the group name.
    /// </summary>
    [DataMember]
    public string Name
    {
      get => _name;

      set
      {
        if (_name == value)
        {
          return;
        }

        _name = value;

        // DisplayName forwards to Name, so bindings on either property are notified.
        this.OnPropertyChanged("Name");
        this.OnPropertyChanged("DisplayName");
      }
    }

    /// <summary>
    /// Gets or sets the group description.
    /// </summary>
    [DataMember]
    public string Description
    {
      get => _description;

      set
      {
        if (_description == value)
        {
          return;
        }

        _description = value;

        this.OnPropertyChanged("Description");
      }
    }

    public string IconPath
    {
      get
      {
        // Resolution order: a custom icon found for IconString, then an application resource keyed
        // by IconString, else the default group image.
        var iconKey = "GroupSmallImage";
        if (string.IsNullOrEmpty(IconString))
        {
          return iconKey;
        }

        var customIconKey = SystemVariables.FindGroupCustomIcon(IconString);
        iconKey = customIconKey ?? "GroupSmallImage";

        // Only checked when no custom icon was found, and skipped when there is no running
        // application.
        if (iconKey == "GroupSmallImage" && Application.Current != null && Application.Current.TryFindResource(IconString) != null)
        {
          iconKey = IconString;
        }

        return iconKey;
      }

      set
      {
        // The getter returns a resolved resource key, while the setter stores the raw string in
        // IconString.
        if (IconString == value)
          return;

        IconString = value;

        OnPropertyChanged("IconPath");
      }
    }

    [DataMember]
    public ObservableCollection<Guid> Permissions { get; set; }

    public IEnumerable<GroupPermission> GroupPermissions
    {
      get
      {
        // The same collection instance is reused and refilled on every read, so bindings keep one
        // reference while the contents are rebuilt.
        if (groupPermissions == null)
        {
          groupPermissions = new ObservableCollection<GroupPermission>();
        }
        else
        {
          groupPermissions.Clear();
        }

        // Without an ancestor ProjectManager the list is empty, because the known permissions come
        // from the manager.
        ProjectManager manager = this.FindAncestorOfType<ProjectManager>();
        if (manager == null)
        {
          return groupPermissions;
        }

        foreach (var permission in manager.Permissions)
        {
          // Each entry is Active when this group's Permissions already holds that id. Toggling
          // Active writes straight back into Permissions.
          groupPermissions.Add(new GroupPermission(this, permission.Id, Permissions.Contains(permission.Id)));
        }

        return groupPermissions;
      }
    }

    public void UpdatePermissions()
    {
      // Raising a change for GroupPermissions makes bindings read the getter again, which rebuilds
      // the list from Permissions.
      OnPropertyChanged("GroupPermissions");
    }

    /// <summary>
    /// Gets or sets the member ids.
    /// </summary>
    /// <value>The member ids.</value>
    public IEnumerable<Guid> Members
    {
      get
      {
        // Membership is kept by the ProjectManager rather than by the group, so this yields null
        // when there is no ancestor manager.
        ProjectManager manager = this.FindAncestorOfType<ProjectManager>();
        return manager?.FindGroupMembers(Id);
      }

      set
      {
        ProjectManager manager = this.FindAncestorOfType<ProjectManager>();
        manager?.SetGroupMembers(Id, value);
        this.OnPropertyChanged("Members");
      }
    }

    /// <summary>
    /// Members is null when there is no ancestor ProjectManager, and then the count is zero.
    /// </summary>
    public int MembersCount => this.Members?.Count() ?? 0;

    [SuppressMessage("Performance", "CA1822: Mark members as static", Justification = "Events aren't statis.")]
    public void RefreshMembers()
    {
      OnPropertyChanged("Members");
      OnPropertyChanged("MembersCount");
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="Group"/> class.
    /// </summary>
    public Group()
    {
      this.Permissions = new ObservableCollection<Guid>();
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="Group"/> class from an xml.
    /// </summary>
    /// <param name="xml">The XML.</param>
    /// <param name="parent">The parent.</param>
    public Group(XmlReader xml, GroupCollection parent) : this()
    {
      this.Read(xml);
      Parent = parent;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="Group"/> class.
    /// </summary>
    /// <param name="name">The name.</param>
    /// <param name="description">The description.</param>
    /// <param name="parent">The parent.</param>
    public Group(string name, string description, GroupCollection parent) : this()
    {
      // Loops until the id is non-empty, since Guid.Empty is treated as "no id" elsewhere.
      do
      {
        this.Id = Guid.NewGuid();
      }
      while (this.Id.Equals(Guid.Empty));

      // A null name is replaced by a localized default that does not clash with any group already
      // in the parent.
      this.Name = name ?? GetUniqueDefaultGroupName(parent);
      this.Description = description;
      Parent = parent;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="Group"/> class.
    /// </summary>
    /// <param name="name">The name.</param>
    /// <param name="description">The description.</param>
    /// <param name="id">The ID.</param>
    /// <param name="parent">The parent.</param>
    /// <exception cref="ArgumentNullException">
    /// </exception>
    public Group(string name, string description, Guid id, GroupCollection parent) : this()
    {
      this.Name = name != null
                  ? name
                  : throw new ArgumentNullException(nameof(name));

      this.Description = description;

      this.Id = id;

      Parent = parent;
    }

    private static string GetUniqueDefaultGroupName(GroupCollection groups)
    {
      // Example: with groups named "Group" and "Group1" present, the loop returns "Group2". The
      // scan restarts after each clash, so the comparison is case-sensitive and repeats until the
      // name is free.
      string groupBName = Babl.GetString("Group");
      string uniqueGroupName = groupBName;
      int i = 0;
      bool isFound = false;

      if (groups != null)
      {
        while (!isFound)
        {
          isFound = true;

          foreach (Group group in groups)
          {
            isFound = true;

            if (group.Name == uniqueGroupName)
            {
              isFound = false;
              uniqueGroupName = groupBName + ++i;
              break;
            }
          }
        }
      }

      return uniqueGroupName;
    }

    /// <summary>
    /// Copy constructor.
    /// </summary>
    /// <param name="other">The other.</param>
    private Group(Group other) : this()
    {
      Copy(other);
      // A clone records its own footprint, so HasChanges later reports edits made after cloning.
      this.TakeFootPrint();
    }

    internal void TakeFootPrint()
    {
      footprint = GetFootprint();
    }

    /// <summary>
    /// The footprint joins the id, name, icon, description and permissions in their list order, so
    /// reordering permissions also counts as a change.
    /// </summary>
    private string GetFootprint()
    {
      var sb = new StringBuilder();
      sb.Append(this.Id);
      sb.Append(this.Name);
      sb.Append(this.IconString);
      sb.Append(this.Description);

      foreach (var perm in Permissions)
      {
        sb.Append(perm);
      }

      return sb.ToString();
    }

    [SuppressMessage("Performance", "CA1822: Mark members as static", Justification = "Not static.")]
    public bool HasChanges()
    {
      // Without a footprint taken first, this always reports false.
      return footprint != null && !string.Equals(footprint, this.GetFootprint());
    }

    /// <summary>
    /// Reads the specified XML.
    /// </summary>
    /// <param name="xml">The XML.</param>
    public void Read(XmlReader xml)
    {
      // Permissions are cleared first so reading into an existing group replaces them instead of
      // merging.
      this.Permissions.Clear();

      string attribute = xml.GetAttribute("guid");

      if (!string.IsNullOrWhiteSpace(attribute))
      {
        // Guid.Parse throws on a malformed attribute. A missing attribute leaves the current id
        // unchanged.
        this.Id = Guid.Parse(attribute);
      }

      attribute = xml.GetAttribute("name");

      if (!string.IsNullOrWhiteSpace(attribute))
      {
        this.Name = attribute;
      }

      attribute = xml.GetAttribute("icon");

      if (!string.IsNullOrWhiteSpace(attribute))
      {
        this.IconString = attribute;
      }

      // Reads the children of the current Group element and stops at the first node that is not
      // deeper than it.
      int depth = xml.Depth;
      do
      {
        if (xml.NodeType == XmlNodeType.Element)
        {
          if (xml.Name.Equals("Description", StringComparison.InvariantCultureIgnoreCase))
          {
            int descriptionDepth = xml.Depth;
            do
            {
              if (xml.NodeType == XmlNodeType.CDATA)
              {
                // The description is taken only from CDATA, so plain text content is ignored. The
                // backing field is set, so no change notification is raised.
                _description = xml.Value;
              }

              if (!xml.Read()) break;
            }
            while (xml.Depth > descriptionDepth);
          }
          else if (xml.Name.Equals("Permission", StringComparison.InvariantCultureIgnoreCase))
          {
            attribute = xml.GetAttribute("permissionRef");

            if (!string.IsNullOrWhiteSpace(attribute))
            {
              this.Permissions.Add(Guid.Parse(attribute));
            }
          }
        }
      }
      while (xml.Read() && xml.Depth > depth);
    }

    /// <summary>
    /// Writes the specified XML.
    /// </summary>
    /// <param name="xml">The XML.</param>
    internal void Write(XmlWriter xml)
    {
      xml.WriteStartElement("Group");
      xml.WriteAttributeString("guid", this.Id.ToString());
      xml.WriteAttributeString("name", this.Name);

      if (!string.IsNullOrEmpty(IconString))
      {
        xml.WriteAttributeString("icon", this.IconString);
      }

      xml.WriteStartElement("Description");
      // Always written as CDATA, to match Read, which only accepts CDATA descriptions.
      xml.WriteCData(_description);
      xml.WriteEndElement();

      // Enumerating GroupPermissions rebuilds it from the ancestor manager, so only permissions
      // the manager still knows are written, and with no manager none are written.
      foreach (GroupPermission permission in GroupPermissions)
      {
        if (permission.Active)
        {
          xml.WriteStartElement("Permission");
          xml.WriteAttributeString("permissionRef", permission.PermissionId.ToString());
          xml.WriteEndElement();
        }
      }

      xml.WriteEndElement();
    }

    /// <summary>
    /// Server group singleton.
    /// </summary>
    public static Group ServerGroup
    {
      get
      {
        // Created lazily on first access. There is no lock, so concurrent first calls may each
        // build an instance.
        Group group = serverGroup;
        if (group == null)
        {
          group = new Group { DisplayName = Babl.GetString("Server"), Id = Group.ServerGroupId, IconPath = "ServerImage" };
          serverGroup = group;
        }

        return group;
      }
    }

    /// <summary>
    /// Service group singleton.
    /// </summary>
    public static Group ServiceGroup
    {
      get
      {
        Group group = serviceGroup;
        if (group == null)
        {
          group = new Group { DisplayName = Babl.GetString("Service"), Id = Group.ServiceGroupId, IconPath = "ServiceImage" };
          serviceGroup = group;
        }

        return group;
      }
    }

    public override string ToString()
    {
      return this.DisplayName;
    }

    /// <summary>
    /// Determines whether this instance is valid.
    /// </summary>
    /// <returns><c>true</c> if this instance is valid; otherwise, <c>false</c>.</returns>
    public bool IsValid()
    {
      if (string.IsNullOrEmpty(Name))
      {
        return false;
      }

      if (Parent != null)
      {
        // The group compares itself against its siblings by reference. Names are compared
        // case-insensitively, unlike GetUniqueDefaultGroupName.
        foreach (Group projectGroup in Parent.Children)
        {
          if (projectGroup == this)
          {
            continue;
          }

          if (String.Equals(Name, projectGroup.Name, StringComparison.InvariantCultureIgnoreCase))
          {
            return false;
          }

          if (Equals(Id, projectGroup.Id))
          {
            return false;
          }
        }
      }
      else
      {
        // A group without a parent is always invalid.
        return false;
      }

      return true;
    }

    /// <summary>
    /// Gets a value indicating whether this is the supervisors group.
    /// </summary>
    public bool IsSupervisors => Id == SupervisorsId;

    /// <summary>
    /// Creates a new object that is a copy of the current instance.
    /// </summary>
    /// <returns>
    /// A new object that is a copy of this instance.
    /// </returns>
    public override object Clone()
    {
      return new Group(this);
    }

    /// <summary>
    /// Copies the specified other.
    /// </summary>
    /// <param name="other">The other group.</param>
    private void Copy(Group other)
    {
      this.Id = other.Id;
      this.Name = other.Name;
      this.Description = other._description;
      // IconPath returns a resolved resource key, so the copy stores that key as its icon string
      // rather than the source's raw value.
      this.IconPath = other.IconPath;

      this.Permissions.Clear();
      foreach (Guid permission in other.Permissions)
      {
        this.Permissions.Add(permission);
      }

      // A clone never starts selected.
      this.IsSelected = false;
    }

    public override void Update(HierarchicalData otherData)
    {
      if (otherData is not Group otherGroup)
        return;

      // Each property is set only when it differs, so unchanged values raise no change events.
      if (Id != otherGroup.Id) Id = otherGroup.Id;
      if (Name != otherGroup.Name) Name = otherGroup.Name;
      if (Description != otherGroup.Description) Description = otherGroup.Description;
      if (IconPath != otherGroup.IconPath) IconPath = otherGroup.IconPath;

      // Permissions are replaced as a whole, not merged.
      Permissions.Clear();
      foreach (Guid permission in otherGroup.Permissions)
      {
        this.Permissions.Add(permission);
      }
    }
  }
}
