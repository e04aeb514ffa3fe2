namespace CyvaTixApi
{
  using IPSxCore;
  using System;
  using System.Linq;
  using System.Runtime.Serialization;
  using System.Text;
  using System.Windows;
  using System.Windows.Media;
  using System.Xml;
  using WPFLocalizeExtension.Engine;

  /// <summary>
  /// Collection of groups.
  /// </summary>
  [CollectionDataContract(IsReference = true)]
  public sealed class GroupCollection : HierarchicalDataCollection<Group>
  {
    /// <summary>
    /// Set by TakeFootPrint. While it is null, HasChanges reports false.
    /// </summary>
    private string footprint;

    /// <inheritdoc />
    public override string DisplayName => Babl.GetString("Groups");

    /// <inheritdoc />
    public override ImageSource Icon => Application.Current.TryFindResource("GroupsSmallImage") as ImageSource;

    /// <inheritdoc />
    public override bool HasError => false;

    /// <summary>
    /// Initializes a new instance of the <see cref="GroupCollection"/> class.
    /// </summary>
    public GroupCollection()
    {
    }

    /// <summary>
    /// Copy constructor.
    /// </summary>
    /// <param name="other">The other.</param>
    private GroupCollection(GroupCollection other)
    {
      this.Copy(other);
    }

    internal void TakeFootPrint()
    {
      this.footprint = this.GetFootprint();
    }

    internal void TakeFootPrintDeep()
    {
      this.TakeFootPrint();
      foreach (var item in this)
        item.TakeFootPrint();
    }

    /// <summary>
    /// Only the member ids in their current order are recorded, so adding, removing or reordering
    /// groups counts as a change, and edits inside a group do not.
    /// </summary>
    private string GetFootprint()
    {
      var sb = new StringBuilder();

      foreach (var group in this)
      {
        sb.Append(group.Id);
      }

      return sb.ToString();
    }

    /// <summary>
    /// Gets a value indicating whether this instance has changes.
    /// </summary>
    /// <value>
    ///   <c>true</c> if this instance has changes; otherwise, <c>false</c>.
    /// </value>
    public bool HasChanges()
    {
      return footprint != null && !string.Equals(footprint, GetFootprint());
    }

    public bool HasChangesDeep()
    {
      // The deep check also covers edits within each group, through the group's own footprint.
      return HasChanges() || this.Any(item => item.HasChanges());
    }

    /// <summary>
    /// Reads the specified XML.
    /// </summary>
    /// <param name="xml">The XML.</param>
    public void Read(XmlReader xml)
    {
      int depth = xml.Depth;
      do
      {
        if (xml.NodeType == XmlNodeType.Element && xml.Name.Equals("Group", StringComparison.InvariantCultureIgnoreCase))
        {
          // The Group constructor assigns this collection as its Parent, which presumably adds it.
          // The local variable itself is not used.
          var group = new Group(xml, this);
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
      xml.WriteStartElement("Groups");

      foreach (Group group in this)
      {
        group.Write(xml);
      }

      xml.WriteEndElement();
    }

    /// <summary>
    /// Copies the specified other.
    /// </summary>
    /// <param name="other">The other.</param>
    private void Copy(GroupCollection other)
    {
      foreach (var group in other)
      {
        ((Group)group.Clone()).Parent = this;
      }
    }

    /// <summary>
    /// Creates a new object that is a copy of the current instance.
    /// </summary>
    /// <returns>
    /// A new object that is a copy of this instance.
    /// </returns>
    public override object Clone()
    {
      return new GroupCollection(this);
    }
  }
}
