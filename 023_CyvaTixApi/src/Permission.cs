/*
 * Models one permission as a node in a hierarchical tree, raising change notifications when its
 * name, localized name or description changes. It can be loaded from and saved to XML through Read
 * and Write, and it is also a data contract in which the Guid Id is carried as a byte array. Clone
 * builds a copy and records a footprint of its Id, Name and Description, and HasChanges compares
 * the current values with that footprint. Update copies those three fields from another instance.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Text;
using System.Windows;
using System.Windows.Media;
using System.Xml;
using IPSxCore;
using WPFLocalizeExtension.Engine;

namespace CyvaTixApi
{
    /// <summary>
    /// Representing a permission.
    /// </summary>
    [DataContract(IsReference = true)]
    public sealed class Permission : HierarchicalData
    {
        private string _name;
        private string _description;
        private string _localizedName;
        /// <summary>
        /// Stays null until TakeFootPrint runs, and HasChanges treats null as unchanged.
        /// </summary>
        private string footprint;

        public override string DisplayName
        {
            get { return Name; }
            set { Name = value; }
        }

        public override bool IsMovable
        {
            get { return false; }
        }

        public override ImageSource Icon
        {
            get {
                var res = Application.Current.TryFindResource("PermissionSmallImage") as ImageSource;
                return res;
            }
        }

        /// <summary>
        /// Exposes the Guid to the serializer under the member name "Id" as its 16-byte form, and
        /// the setter rebuilds the Guid from those bytes.
        /// </summary>
        [DataMember(Name = "Id")]
        private byte[] IdBytes
        {
            get { return Id.ToByteArray(); }
            set { Id = new Guid(value); }
        }

        [DataMember]
        public string Name
        {
            get { return _name; }
            set
            {
                if (_name == value)
                    return;

                _name = value;
                OnPropertyChanged("Name");
                // DisplayName returns Name, so anything bound to DisplayName also needs this
                // notification to refresh.
                OnPropertyChanged("DisplayName");
            }
        }

        [DataMember]
        public string LocalizedName
        {
            get {
                if (!String.IsNullOrEmpty(_localizedName)) {
                    // A non-empty stored value is treated as a key and resolved through Babl;
                    // otherwise the plain Name is shown.
                    return Babl.GetString(_localizedName);
                }
                return Name;
            }
            set {
                if (_localizedName == value)
                    return;

                _localizedName = value;
                OnPropertyChanged("LocalizedName");
            }
        }

        [DataMember]
        public string Description
        {
            get { return _description; }
            set {
                if (_description == value)
                    return;

                _description = value;
                OnPropertyChanged("Description");
            }
        }

        public Permission(XmlReader xml, PermissionCollection parent)
        {
            // A null reader leaves every field at its default, which the name-and-description
            // constructor relies on.
            if (xml != null)
                Read(xml);

            Parent = parent;
        }

        public Permission(string name, string description, PermissionCollection parent) : this(null, parent)
        {
            // Chaining with a null reader skips XML parsing, so the new permission gets a fresh
            // Guid here instead.
            Id = Guid.NewGuid();
            Name = name;
            Description = description;
        }

        private Permission(Permission other)
        {
            Copy(other);
            TakeFootPrint();
        }

        internal void TakeFootPrint()
        {
            footprint = GetFootprint();
        }

        private string GetFootprint()
        {
            var sb = new StringBuilder();
            sb.Append(Id);
            sb.Append(Name);
            sb.Append(Description);
            return sb.ToString();
        }

        public bool HasChanges()
        {
            // Returns false whenever no footprint was taken, even if fields have been edited.
            return footprint != null && !string.Equals(footprint, GetFootprint());
        }

        public void Read(XmlReader xml)
        {
            // Each attribute overwrites the current value only when it is non-blank, so missing
            // attributes keep whatever was already set.
            var value = xml.GetAttribute("guid");
            if (!string.IsNullOrWhiteSpace(value))
                Id = Guid.Parse(value);

            value = xml.GetAttribute("name");
            if (!string.IsNullOrWhiteSpace(value))
                Name = value;

            value = xml.GetAttribute("localizedName");
            if (!string.IsNullOrWhiteSpace(value))
                LocalizedName = value;

            string desc = null;

            // Records the depth of the starting element and keeps reading while the reader is
            // inside it, so the loop ends once the reader moves out of this permission's subtree.
            int i = xml.Depth;
            do
            {
                if (xml.NodeType == XmlNodeType.Element
                    && xml.Name.Equals("Description", StringComparison.InvariantCultureIgnoreCase))
                    desc = xml.ReadElementContentAsString();
            } while (xml.Read() && xml.Depth > i);

            if (!string.IsNullOrWhiteSpace(desc))
                Description = desc;
        }

        internal void Write(XmlWriter xml)
        {
            xml.WriteStartElement("Permission");
            xml.WriteAttributeString("guid", Id.ToString());
            xml.WriteAttributeString("name", Name);

            xml.WriteStartElement("Description");
            // Written as CDATA so the description text is kept as it is inside the element.
            xml.WriteCData(Description);
            xml.WriteEndElement();

            xml.WriteEndElement();
        }

        public override object Clone()
        {
            return new Permission(this);
        }

        private void Copy(Permission other)
        {
            Id = other.Id;
            Name = other.Name;
            Description = other.Description;

            // Selection is a UI state and is not carried over, so a copy always starts unselected.
            IsSelected = false;
        }

        public void Update(Permission other)
        {
            // Each field is assigned only when it differs from the other instance's value.
            if (Id != other.Id)
                Id = other.Id;

            if (Name != other.Name)
                Name = other.Name;

            if (Description != other.Description)
                Description = other.Description;
        }
    }
}
