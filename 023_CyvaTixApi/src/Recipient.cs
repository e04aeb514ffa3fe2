/*
 * Recipient holds a named entry with a Guid id, description, icon, password and salt, and
 * RecipientCollection holds the list. Both persist as XML, with a Recipients element containing
 * Recipient elements whose description is CDATA, and both clone deeply. A recipient is valid only
 * with a name and a parent in which no sibling shares its name, compared case-insensitively, or
 * its id. Change tracking works by snapshots: TakeFootPrint stores a concatenated string and
 * HasChanges compares it with a fresh one. The collection's snapshot is its sequence of ids, so
 * adding, removing or reordering entries counts as a change, and the Deep variants also cover each
 * recipient.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using System.Windows;
using System.Windows.Media;
using System.Xml;

using IPSxCore;
using WPFLocalizeExtension.Engine;

namespace CyvaTixApi 
{
    [DataContract(IsReference = true)]
    public sealed class Recipient : HierarchicalData 
    {
        string _name;
        string _description;
        string _accountSalt;
        Group _group;
        /// <summary>
        /// Null until TakeFootPrint runs; while null, HasChanges reports false.
        /// </summary>
        string footprint;

        public override string DisplayName
        {
            get { return Name; }
            set
            {
                Name = value;
                OnPropertyChanged("Name");
                OnPropertyChanged("DisplayName");
            }
        }
        public override ImageSource Icon
        {
            get
            {
                return Application.Current.TryFindResource("RecipientSmallImage") as ImageSource;
            }
        }
        public override bool HasError
        {
            get { return !IsValid(); }
        }

        /// <summary>
        /// Siblings named "Alice" and "alice" are both invalid, and so is a recipient with no
        /// parent. Every child of the parent is cast to Recipient.
        /// </summary>
        public bool IsValid()
        {
            // Name is required
            if (string.IsNullOrEmpty(Name)) { return false; }

            // Require parent
            if (Parent != null)
            {
                foreach (Recipient other in Parent.Children)
                {
                    if (other == this) { continue; }

                    // Require unique name
                    if (String.Equals(Name, other.Name, StringComparison.InvariantCultureIgnoreCase))
                    {
                        return false;
                    }
                    // Require unique id
                    if (Equals(Id, other.Id))
                    {
                        return false;
                    }
                }
            }
            else
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Serialized under the name "Id" as the Guid's 16 bytes; new Guid(byte[]) throws unless
        /// exactly 16 bytes come back.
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
                // The equality guard keeps property-change notices to real changes.
                if (_name == value) { return; }
                _name = value;
                OnPropertyChanged("Name");
                OnPropertyChanged("DisplayName");
            }
        }
        [DataMember]
        public string Description
        {
            get { return _description; }
            set
            {
                if (_description == value) { return; }
                _description = value;
                OnPropertyChanged("Description");
            }
        }
        /// <summary>
        /// Holds whatever the constructors or Read store: a value from
        /// Crypto.GenerateSharedPassword for new recipients, or the secret attribute as read.
        /// </summary>
        string _password = string.Empty;
        [DataMember]
        public string Password
        {
            get { return _password ?? (_password = Crypto.GenerateSharedPassword(string.Empty, AccountSalt)); }
            set
            {
                if (_password == value) { return; }
                _password = value;
                OnPropertyChanged("Password");
            }
        }

        /// <summary>
        /// Generates a salt on first read when none is set, so Write and GetFootprint always have
        /// one; a salt from XML or Copy replaces it.
        /// </summary>
        public string AccountSalt
        {
            get
            {
                if (string.IsNullOrEmpty(_accountSalt))
                {
                    _accountSalt = Crypto.GenerateSalt();
                }
                return _accountSalt;
            }
            private set { _accountSalt = value; }
        }
        /// <summary>
        /// Resolution: with no IconString the default key is used. Otherwise a custom icon is
        /// looked up, and if that finds none, an application resource keyed by IconString wins.
        /// IconString "Star" with no custom icon but a "Star" resource gives "Star". The setter
        /// compares against the raw IconString.
        /// </summary>
        public string IconPath
        {
            get
            {
                string iconPath = "RecipientSmallImage";
                if (string.IsNullOrEmpty(IconString)) { return iconPath; }
                iconPath = SystemVariables.FindRecipientCustomIcon(IconString) ?? "RecipientSmallImage";
                if ((iconPath == "RecipientSmallImage") 
                    && (Application.Current != null) 
                    && (Application.Current.TryFindResource(IconString) != null))
                {
                    iconPath = IconString;
                }
                return iconPath;
            }
            set
            {
                if (IconString == value) { return; }
                IconString = value;
                OnPropertyChanged("IconPath");
            }
        }
        public Group Group
        {
            get
            {
                // Built once from the values at first access; later changes to Name or Description
                // do not reach the cached Group.
                return _group ?? (_group = new Group(Name, Description, Id, null)
                {
                    IconPath = "RecipientSmallImage"
                });
            }
        }
        public Recipient() { }
        public Recipient(System.Xml.XmlReader xml, RecipientCollection parent)
            : this()
        {
            Read(xml);
            Parent = parent;
        }
        public Recipient(string name, string password, string description, RecipientCollection parent)
            : this()
        {
            // Loops until the Guid is not Guid.Empty.
            do
            {
                Id = Guid.NewGuid();
            } while (Id.Equals(Guid.Empty));
            // A null name takes a default that is unique within the parent.
            Name = name ?? GetUniqueDefaultRecipientName(parent);
            Description = description;
            // A fresh salt is made first, and the stored password is derived from the supplied
            // password and that salt.
            AccountSalt = Crypto.GenerateSalt();
            Password = Crypto.GenerateSharedPassword(password, AccountSalt);
            Parent = parent;
        }
        /// <summary>
        /// Restarts the scan after each clash. With "Recipient" and "Recipient1" present, the first
        /// pass hits "Recipient" and tries "Recipient1", the next hits that and tries "Recipient2",
        /// and the third finds no match. Comparison here is exact and case-sensitive.
        /// </summary>
        static string GetUniqueDefaultRecipientName(RecipientCollection recipients)
        {
            string name = Babl.GetString("Recipient");
            string result = name;

            if ((recipients != null) && recipients.Any())
            {
                int nameCounter_ = 0;
                bool accepted = false;
                while (!accepted)
                {
                    foreach (var r in recipients)
                    {
                        accepted = true;
                        if (r.Name == result)
                        {
                            accepted = false;
                            result = name + (++nameCounter_).ToString();
                            break;
                        }
                    }
                }
            }
            return result;
        }

        
        /// <summary>
        /// Used by Clone; taking the footprint means the clone starts with no changes.
        /// </summary>
        private Recipient(Recipient other) :this()
        {
            Copy(other);
            TakeFootPrint();
        }
        internal void TakeFootPrint()
        {
            footprint = GetFootprint();
        }
        /// <summary>
        /// Reading Password and AccountSalt here can generate them when they are missing.
        /// </summary>
        string GetFootprint()
        {
            var b = new StringBuilder();
            b.Append(Id);
            b.Append(Name);
            b.Append(IconString);
            b.Append(Description);
            b.Append(Password);
            b.Append(AccountSalt);
            return b.ToString();
        }
        public bool HasChanges()
        {
            return (footprint != null)
                && (!string.Equals(footprint, GetFootprint()));
        }
        /// <summary>
        /// Scans from the current node to the first Recipient element, matched case-insensitively,
        /// and reads its attributes; each applies only when non-blank, so blank values keep
        /// existing data. Guid.Parse throws FormatException on a malformed guid. It then walks the
        /// inner nodes for a Description element, and the break stops after this one recipient.
        /// </summary>
        public void Read(System.Xml.XmlReader xml)
        {
            int xmlDepth = xml.Depth;
            do
            {
                if (xml.NodeType != XmlNodeType.Element) { continue; }
                if (!xml.Name.Equals("Recipient", StringComparison.InvariantCultureIgnoreCase)) { continue; }

                string attr = xml.GetAttribute("guid");
                if (!string.IsNullOrWhiteSpace(attr))
                {
                    Id = Guid.Parse(attr);
                }
                attr = xml.GetAttribute("name");
                if (!string.IsNullOrWhiteSpace(attr))
                {
                    Name = attr;
                }
                attr = xml.GetAttribute("icon");
                if (!string.IsNullOrWhiteSpace(attr))
                {
                    IconString = attr;
                }
                attr = xml.GetAttribute("secret");
                if (!string.IsNullOrWhiteSpace(attr))
                {
                    Password = attr;
                }
                attr = xml.GetAttribute("accountSalt");
                if (!string.IsNullOrWhiteSpace(attr))
                {
                    AccountSalt = attr;
                }

                int depth = xml.Depth;
                do
                {
                    if (xml.NodeType != XmlNodeType.Element) { continue; }
                    if (!xml.Name.Equals("Description", StringComparison.InvariantCultureIgnoreCase)) { continue; }
                    int descriptionDepth = xml.Depth;
                    do
                    {
                        if (xml.NodeType != XmlNodeType.CDATA) { continue; }
                        // Sets the field directly, without a Description change notice; the last
                        // CDATA node inside the element wins.
                        _description = xml.Value;
                    } while (xml.Read() && (xml.Depth > descriptionDepth));
                } while (xml.Read() && (xml.Depth > depth));
                break;
            } while (xml.Read() && (xml.Depth > xmlDepth));
        }
        /// <summary>
        /// guid, name, secret and accountSalt are always written; icon appears only when set. The
        /// description is always written as CDATA.
        /// </summary>
        internal void Write(System.Xml.XmlWriter xml)
        {
            xml.WriteStartElement("Recipient");
            xml.WriteAttributeString("guid", Id.ToString());
            xml.WriteAttributeString("name", Name);
            xml.WriteAttributeString("secret", Password);
            xml.WriteAttributeString("accountSalt", AccountSalt);
            if (!string.IsNullOrEmpty(IconString))
            {
                xml.WriteAttributeString("icon", IconString);
            }
            xml.WriteStartElement("Description");
            xml.WriteCData(_description);
            xml.WriteEndElement();
            xml.WriteEndElement();
        }

        public override string ToString()
        {
            return DisplayName;
        }
        public override object Clone()
        {
            return new Recipient(this);
        }
        /// <summary>
        /// Copies the resolved IconPath, not the raw IconString: a source with no icon gives
        /// "RecipientSmallImage", which becomes the clone's IconString. The salt is copied before
        /// the password, and the copy is never selected.
        /// </summary>
        void Copy(Recipient other)
        {
            Id = other.Id;
            Name = other.Name;
            Description = other._description;
            IconPath = other.IconPath;

            IsSelected = false;
            AccountSalt = other.AccountSalt;
            Password = other.Password;
        }
        /// <summary>
        /// Each field is assigned only when it differs, so notices fire only for real changes;
        /// AccountSalt is not copied.
        /// </summary>
        public override void Update(HierarchicalData otherData)
        {
            Recipient other = otherData as Recipient;
            if (other == null) { return; }
            if (Id != other.Id) { Id = other.Id; }
            if (Name != other.Name) { Name = other.Name; }
            if (Description != other.Description) { Description = other.Description; }
            if (IconPath != other.IconPath) { IconPath = other.IconPath; }

            //Some things are not edited in the settings pages and we should not update them
            if (Password != other.Password) { Password = other.Password; }
        }
        /// <summary>
        /// Same field copy as Update but without the type check; a null recipient throws.
        /// </summary>
        public void UpdateFrom(Recipient recipient)
        {
            if (Id != recipient.Id) { Id = recipient.Id; }
            if (Name != recipient.Name) { Name = recipient.Name; }
            if (Description != recipient.Description) { Description = recipient.Description; }
            if (IconPath != recipient.IconPath) { IconPath = recipient.IconPath; }

            //Some things are not edited in the settings pages and we should not update them
            if (Password != recipient.Password) { Password = recipient.Password; }
        }
    }
    [CollectionDataContract(IsReference = true)]
    public sealed class RecipientCollection : HierarchicalDataCollection<Recipient>
    {
        /// <summary>
        /// Id sequence at the last TakeFootPrint; null means changes are not being tracked.
        /// </summary>
        string footprint;

        public override string DisplayName
        {
            get { return Babl.GetString("Recipients"); }
        }
        public override ImageSource Icon
        {
            get
            {
                return Application.Current.TryFindResource("RecipientsSmallImage") as ImageSource;
            }
        }
        /// <summary>
        /// Always false; errors of member recipients are not combined into it.
        /// </summary>
        public override bool HasError
        {
            get { return false; }
        }

        public RecipientCollection() { }
        private RecipientCollection(RecipientCollection other)
        {
            Copy(other);
        }
        internal void TakeFootPrint()
        {
            footprint = GetFootprint();
        }
        internal void TakeFootPrintDeep()
        {
            TakeFootPrint();
            foreach (Recipient recipient in this)
            {
                recipient.TakeFootPrint();
            }
        }
        /// <summary>
        /// Ids are appended in order, so reordering recipients also changes the footprint.
        /// </summary>
        string GetFootprint()
        {
            var b = new StringBuilder();
            foreach (Recipient recipient in this)
            {
                b.Append(recipient.Id);
            }
            return b.ToString();
        }
        public bool HasChanges()
        {
            return (footprint != null)
                && (!string.Equals(footprint, GetFootprint()));
        }
        /// <summary>
        /// True if the id sequence changed or any recipient's own footprint differs.
        /// </summary>
        public bool HasChangesDeep()
        {
            if (HasChanges()) { return true; }
            foreach (Recipient group in this)
            {
                if (group.HasChanges())
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Builds a recipient for each Recipient element found from the current position, skipping
        /// other nodes; each constructor consumes its own element.
        /// </summary>
        public void Read(System.Xml.XmlReader xml)
        {
            int depth = xml.Depth;
            do
            {
                if (xml.NodeType != XmlNodeType.Element) { continue; }
                if (!xml.Name.Equals("Recipient", StringComparison.InvariantCultureIgnoreCase)) { continue; }

                // The new recipient is not kept in a variable; its link to this collection is the
                // Parent set by its constructor.
                new Recipient(xml, this);
            } while (xml.Read() && (xml.Depth > depth));
        }
        public void Write(XmlWriter xml)
        {
            xml.WriteStartElement("Recipients");
            foreach (var recipient in this)
            {
                recipient.Write(xml);
            }
            xml.WriteEndElement();
        }
        /// <summary>
        /// Each clone takes its footprint in the private constructor, and its Parent is set to this
        /// collection.
        /// </summary>
        void Copy(RecipientCollection other)
        {
            foreach (var otherRecipient in other)
            {
                var recipient = (Recipient)otherRecipient.Clone();
                recipient.Parent = this;
            }
        }

        public override object Clone()
        {
            return new RecipientCollection(this);
        }
    }
}
