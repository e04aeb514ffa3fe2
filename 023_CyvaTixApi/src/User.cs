/*
 * Models an account in the project's user list: identity, credentials, display preferences and the
 * Guid ids of the groups it belongs to, plus lazily built shared accounts for reserved ids. It
 * loads from and saves to XML through Read, Write and WriteRemote, serializes through its
 * DataContract members, and notifies bindings on most property edits. Changes to Memberships make
 * the owning ProjectManager, found by walking up the parent chain, refresh the affected groups.
 * Edits are detected by comparing a string footprint, taken by TakeFootPrint or Clone, against the
 * current state, and IsValid checks uniqueness against sibling users.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Globalization;
using System.Linq;
using System.Net;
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
    [KnownType(typeof(UserCollection))]
    public sealed class User : HierarchicalData
    {
        /// <summary>
        /// Reserved ids for built-in accounts; the Is*User helpers and IsAdmin, IsAuto and IsServer
        /// compare against these.
        /// </summary>
        public static readonly Guid AnonymousUserId = Guid.Parse("FFFFFFFF-FFFF-FFFF-FFFF-FFFFFFFFFFF0");
        public static readonly Guid AutomaticUserId = Guid.Parse("FFFFFFFF-FFFF-FFFF-FFFF-FFFFFFFFFFF1");
        public static readonly Guid ServerUserId = Guid.Parse("FFFFFFFF-FFFF-FFFF-FFFF-FFFFFFFFFFF2");
        public static readonly Guid SysAdminUserId = Guid.Parse("FFFFFFFF-FFFF-FFFF-FFFF-FFFFFFFFFFF3");
        public static readonly Guid RecipientUserId = Guid.Parse("FFFFFFFF-FFFF-FFFF-FFFF-FFFFFFFFFFF4");
        public static readonly Guid AutoSyncUserId = Guid.Parse("FFFFFFFF-FFFF-FFFF-FFFF-FFFFFFFFFFFA");

        private static User _automaticUser;
        private static User _serverUser;
        private static User _anonymousUser;
        private static User _sysAdminUser;
        private static User _autoSyncUser;

        /// <summary>
        /// Counts connections across processes; UpdateNetworkStatus binds it to a per-user global
        /// name before each count.
        /// </summary>
        private readonly InterprocessCounter _connectionCounter = new InterprocessCounter();

        private ObservableCollection<Guid> _memberships;
        private ProjectManager _projectManager;
        private string _name = string.Empty;
        private string _domain = string.Empty;
        private string _password;
        private string _accountSalt;
        private UserStatus _status;
        private Unit _rulerUnit = Unit.Meter;
        private string _language;
        private Color _themeColor = Color.FromRgb(00, 0x97, 0xa6);
        private Color _customColor = Color.FromRgb(00, 0x97, 0xa5);
        private bool _connected;
        private string _connectionToolTip;
        private bool _isPasswordValid = true;
        private string footprint;

        /// <summary>
        /// Language and Token are set to empty first, so missing XML attributes leave them empty
        /// rather than null. When a parent exists and the stored password needs migrating, the
        /// parent's NeedMigration flag is set, which also makes Write keep group references it
        /// cannot resolve.
        /// </summary>
        public User(XmlReader xml, UserCollection parent)
        {
            Language = string.Empty;
            Token = string.Empty;
            Read(xml);
            Parent = parent;
            
            if (parent == null)
            {
                return;
            }

            if (MigrateUser())
            {
                parent.NeedMigration = true;
            }
        }

        public User(string name, string password, UserStatus status, ObservableCollection<Guid> memberships, UserCollection parent, bool isRemote = false)
            : this()
        {
            // Redraws until the id differs from Guid.Empty, so a new user never gets the empty id.
            Guid guid;
            do
            {
                guid = Guid.NewGuid();
            } while (guid.Equals(Guid.Empty));
            Name = name ?? GetUniqueDefaultUserName(parent);
            // The salt and IsRemote must be set before Password, because a remote user's stored
            // password is derived from the salt; a local user's is a plain hash of the given
            // password. A null name is replaced by the first free default name in the parent
            // collection.
            AccountSalt = Crypto.GenerateSalt();
            IsRemote = isRemote;
            Password = IsRemote ? Crypto.GenerateSharedPassword(password, AccountSalt) : Crypto.HashPwd(password);
            Status = status;
            Id = guid;
            foreach (Guid membershipId in memberships)
            {
                this.AssignToGroup(membershipId);
            }
            Parent = parent;
        }

        /// <summary>
        /// Builds a remote, active user from a recipient, reusing the recipient's id, salt and
        /// password. Adding its own id as a membership is what IsRecipientUser, and WriteRemote's
        /// isRecipient flag, later detect.
        /// </summary>
        public User(Recipient recipient)
        {
            Name = recipient.Name;
            AccountSalt = recipient.AccountSalt;
            Password = recipient.Password;
            Status = UserStatus.Active;
            Id = recipient.Id;
            IsRemote = true;
            this.AssignToGroup(recipient.Id);
        }

        /// <summary>
        /// Created on first access and shared afterwards; it is named after the local host and
        /// placed in the service group. ServerUser and AutoSyncUser follow the same pattern.
        /// SysAdminUser joins the supervisors group, and AnonymousUser gets no membership.
        /// </summary>
        public static User AutomaticUser
        {
            get
            {
                if (_automaticUser == null)
                {
                    _automaticUser = new User
                    {
                        Name = Dns.GetHostName(),
                        Id = AutomaticUserId,
                        Status = UserStatus.Active
                    };
                    _automaticUser.Memberships.Add(Group.ServiceGroupId);
                }

                return _automaticUser;
            }
        }

        public static User ServerUser
        {
            get
            {
                if (_serverUser == null)
                {
                    _serverUser = new User
                    {
                        Name = Dns.GetHostName(),
                        Id = ServerUserId,
                        Status = UserStatus.Active
                    };
                    _serverUser.Memberships.Add(Group.ServiceGroupId);
                }

                return _serverUser;
            }
        }

        public static User AnonymousUser => _anonymousUser ?? (_anonymousUser = new User
        {
            Name = string.Empty,
            Id = AnonymousUserId,
            Status = UserStatus.Active
        });

        public static User SysAdminUser
        {
            get
            {
                if (_sysAdminUser == null)
                {
                    _sysAdminUser = new User
                    {
                        Name = "SysAdmin",
                        Id = SysAdminUserId,
                        Status = UserStatus.Active
                    };
                    _sysAdminUser.Memberships.Add(Group.SupervisorsId);
                }

                return _sysAdminUser;
            }
        }

        public static User AutoSyncUser
        {
            get
            {
                if (_autoSyncUser == null)
                {
                    _autoSyncUser = new User
                    {
                        Name = "AutoSyncUser",
                        Id = AutoSyncUserId,
                        Status = UserStatus.Active
                    };
                    _autoSyncUser.Memberships.Add(Group.ServiceGroupId);
                }

                return _autoSyncUser;
            }
        }

        /// <summary>
        /// Cached only once found; while no ProjectManager ancestor exists, every access searches
        /// again.
        /// </summary>
        private ProjectManager ProjectManager => _projectManager ?? (_projectManager = this.FindAncestorOfType<ProjectManager>());

        /// <summary>
        /// Serializes the id as its 16-byte array under the member name Id.
        /// </summary>
        [DataMember(Name = "Id")]
        private byte[] IdBytes
        {
            get => Id.ToByteArray();
            set => Id = new Guid(value);
        }

        [DataMember]
        public string Token { get; set; }

        [DataMember]
        public DateTime LastUpdated { get; set; }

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
                OnPropertyChanged();
                OnPropertyChanged("DisplayName");
            }
        }

        [DataMember]
        public string Domain
        {
            get => _domain;
            set {
                if (_domain == value)
                    return;
                _domain = value;
                OnPropertyChanged();
            }
        }

        [DataMember]
        public string Password
        {
            // When no password was ever set, the default is derived from an empty password: a
            // shared password over the salt for remote users, or a plain hash otherwise. That
            // default is stored on first read.
            get => _password ?? 
                   (_password = IsRemote ? 
                       Crypto.GenerateSharedPassword(string.Empty, AccountSalt) 
                       : Crypto.HashPwd(string.Empty));
            set {
                if (_password == value)
                    return;
                _password = value;
                OnPropertyChanged();
            }
        }

        [DataMember]
        public string AccountSalt
        {
            get
            {
                // A missing or empty salt is replaced by a fresh one on first read. A salt later
                // read from XML or copied from another user overwrites the generated one.
                if (string.IsNullOrEmpty(_accountSalt))
                {
                    _accountSalt = Crypto.GenerateSalt();
                }
                return _accountSalt;
            }
            private set => _accountSalt = value;
        }

        public bool IsRemote { get; set; }

        public bool IsRecipient { get; set; }

        [DataMember]
        public string IconPath
        {
            // Falls back to the "UserSmallImage" resource key when no icon is set or the custom
            // icon cannot be found.
            get => string.IsNullOrEmpty(IconString) ? "UserSmallImage" : SystemVariables.FindUserCustomIcon(IconString) ?? "UserSmallImage";
            set {
                if (IconString == value)
                    return;
                IconString = value;
                OnPropertyChanged();
            }
        }

        [DataMember]
        public UserStatus Status
        {
            get => _status;
            set
            {
                if (_status == value)
                    return;
                _status = value;
                OnPropertyChanged();
            }
        }

        [DataMember]
        public ObservableCollection<Guid> Memberships
        {
            // Built lazily with the change handler already attached, so every add or remove
            // reaches Memberships_CollectionChanged.
            get
            {
                if (_memberships == null)
                {
                    _memberships = new ObservableCollection<Guid>();
                    _memberships.CollectionChanged += Memberships_CollectionChanged;
                }
                return _memberships;
            }
        }

        /// <summary>
        /// Raises Memberships and Permissions changes first. Then, only when the user sits under a
        /// ProjectManager, it asks each added and each removed group to refresh its member list;
        /// ids with no matching group are skipped.
        /// </summary>
        private void Memberships_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            OnPropertyChanged("Memberships");
            OnPropertyChanged("Permissions");

            if (ProjectManager == null)
            {
                return;
            }

            if (e.NewItems != null && e.NewItems.Count > 0)
            {
                foreach (var item in e.NewItems)
                {
                    if (item is Guid)
                    {
                        Guid groupId = (Guid) item;
                        ProjectManager.FindGroup(groupId)?.RefreshMembers();
                    }
                }
            }

            if (e.OldItems != null && e.OldItems.Count > 0)
            {
                foreach (var item in e.OldItems)
                {
                    if (item is Guid)
                    {
                        Guid groupId = (Guid)item;
                        ProjectManager.FindGroup(groupId)?.RefreshMembers();
                    }
                }
            }
        }

        public IEnumerable<Guid> Permissions => ProjectManager?.FindUserPermissions(Id);

        [DataMember]
        public Unit RulerUnit
        {
            get => _rulerUnit;
            // Unlike the other settings, changing the ruler unit raises no change notification.
            set
            {
                if (Equals(_rulerUnit, value))
                    return;
                _rulerUnit = value;
            }
        }

        [DataMember]
        public string Language {
            get => _language;
            set
            {
                if (_language == value)
                    return;
                _language = value;
                OnPropertyChanged();
            }
        }

        [DataMember]
        public Color ThemeColor
        {
            get => _themeColor;
            set {
                if (Equals(_themeColor, value))
                    return;
                _themeColor = value;
                OnPropertyChanged();
            }
        }

        [DataMember]
        public Color CustomColor
        {
            get => _customColor;
            set {
                if (Equals(_customColor, value))
                    return;
                _customColor = value;
                OnPropertyChanged();
            }
        }

        public bool Connected
        {
            get => _connected;
            set
            {
                if (_connected == value)
                    return;
                _connected = value;
                OnPropertyChanged();
            }
        }

        public string ConnectionToolTip {
            get => _connectionToolTip;
            set
            {
                if (_connectionToolTip == value)
                    return;
                _connectionToolTip = value;
                OnPropertyChanged();
            }
        }

        public static bool IsAutomaticUser(Guid userId)
        {
            return userId.Equals(AutomaticUserId);
        }

        public static bool IsAutoSyncUser(Guid userId)
        {
            return userId.Equals(AutoSyncUserId);
        }

        public static bool IsAnonymousUser(Guid userId)
        {
            return userId.Equals(AnonymousUserId);
        }

        public static bool IsServerUser(Guid userId)
        {
            return userId.Equals(ServerUserId);
        }

        /// <summary>
        /// A user counts as a recipient when its own id is among its memberships, as set up by the
        /// Recipient constructor.
        /// </summary>
        public static bool IsRecipientUser(User user)
        {
            return user.Memberships.Contains(user.Id);
        }

        public static bool IsAdminUser(Guid userId)
        {
            return userId.Equals(SysAdminUserId);
        }

        public override string DisplayName {
            get => Name;
            set => Name = value;
        }

        public override ImageSource Icon => (Application.Current.TryFindResource("UserSmallImage") as ImageSource);

        public ImageSource IconOverlay => HasError ? (Application.Current.TryFindResource("WarningOverlayImage") as ImageSource) : null;

        public override bool HasError
        {
            get
            {
                // Reading HasError also notifies a Permissions change, so bindings re-read
                // permissions whenever the error state is queried.
                OnPropertyChanged("Permissions");
                return !IsValid();
            }
        }
        
        /// <summary>
        /// Yields an empty list when the parent is not a UserCollection.
        /// </summary>
        public IEnumerable<Guid> AllGroupIds => (Parent as UserCollection)?.AllGroupIds ?? new List<Guid>();

        /// <summary>
        /// Used by Clone: copies all state, then takes a footprint so that HasChanges on the clone
        /// reports only edits made after cloning.
        /// </summary>
        private User(User other)
        {
            Language = string.Empty;
            Token = string.Empty;
            Copy(other);
            TakeFootPrint();
        }

        /// <summary>
        /// Tries the localized base name, then appends 1, 2 and so on, restarting the scan after
        /// each collision. With a base of "User" and existing names "User" and "User1", the first
        /// pass hits "User" and tries "User1", the second pass hits that and tries "User2", and the
        /// third pass finds no match and returns "User2". A null collection returns the base name.
        /// </summary>
        private static string GetUniqueDefaultUserName(UserCollection users)
        {
            string defaultName = Babl.GetString("User");
            string newName = defaultName;
            int n = 0;
            bool ok = false;
            if (users != null)
            {
                while (!ok)
                {
                    ok = true;
                    foreach (User user in users)
                    {
                        if (user.Name != newName)
                            continue;
                        ok = false;
                        newName = defaultName + ++n;
                        break;
                    }
                }
            }

            return newName;
        }

        private User()
        {
            Language = string.Empty;
            Token = string.Empty;
        }

        public CultureInfo GetCulture()
        {
            // An explicit language wins. Otherwise the localizer's current culture is used if it
            // has a name, and failing that the culture for "En".
            if (!string.IsNullOrEmpty(Language))
            {
                return new CultureInfo(Language);
            }

            return Babl.Instance.Culture != null && !string.IsNullOrEmpty(Babl.Instance.Culture.Name) ? Babl.Instance.Culture : Languages.GetCulture("En");
        }

        public void TakeFootPrint()
        {
            footprint = GetFootprint();
        }

        /// <summary>
        /// Concatenates the persisted fields and every membership id in order, so reordering
        /// memberships also counts as a change.
        /// </summary>
        private string GetFootprint()
        {
            StringBuilder buffer = new StringBuilder();
            buffer.Append(Id);
            buffer.Append(Name);
            buffer.Append(Domain);
            buffer.Append(IconString);
            buffer.Append(Status);
            buffer.Append(Password);
            buffer.Append(AccountSalt);
            buffer.Append(Language);
            buffer.Append(RulerUnit);
            buffer.Append(ThemeColor);
            buffer.Append(CustomColor);
            foreach (Guid membership in Memberships)
            {
                buffer.Append(membership);
            }

            return buffer.ToString();
        }

        public bool HasChanges()
        {
            // Returns false until TakeFootPrint has run, since there is nothing to compare
            // against.
            return footprint != null && !string.Equals(footprint, GetFootprint());
        }

        /// <summary>
        /// Expects the nine-character #AARRGGBB form that WPF's Color.ToString produces, which is
        /// how Write stores colours. The alpha pair is skipped, so the result is opaque. The colour
        /// is left unchanged on a wrong length or bad hex; for example "#FF102030" gives red 0x10,
        /// green 0x20 and blue 0x30.
        /// </summary>
        private static void Parse(string value, ref Color color)
        {
            if (value == null || value.Length != 9) {
                return;
            }
            try {
                color = Color.FromRgb(
                    byte.Parse(value.Substring(3, 2), NumberStyles.HexNumber),
                    byte.Parse(value.Substring(5, 2), NumberStyles.HexNumber),
                    byte.Parse(value.Substring(7, 2), NumberStyles.HexNumber));
            } catch(Exception e) {
                Log.TraceException(e);
            }
        }

        /// <summary>
        /// Reads the attributes of the current User element, keeping the existing value wherever an
        /// attribute is missing or blank, then walks the element's descendants. Each Membership
        /// child, and each GroupRef entry inside Memberships, adds a group id, with duplicates
        /// ignored.
        /// </summary>
        public void Read(XmlReader xml)
        {
            var a = xml.GetAttribute("guid");
            if (!string.IsNullOrWhiteSpace(a))
                Id = Guid.Parse(a);

            a = xml.GetAttribute("name");
            if (!string.IsNullOrWhiteSpace(a))
                Name = a;

            a = xml.GetAttribute("icon");
            if (!string.IsNullOrWhiteSpace(a))
                IconString = a;

            a = xml.GetAttribute("domain");
            if (!string.IsNullOrWhiteSpace(a))
                Domain = a;

            a = xml.GetAttribute("password");
            if (!string.IsNullOrWhiteSpace(a))
                Password = a;

            a = xml.GetAttribute("accountSalt");
            if (!string.IsNullOrWhiteSpace(a))
                AccountSalt = a;

            a = xml.GetAttribute("language");
            if (!string.IsNullOrWhiteSpace(a))
                Language = a;

            a = xml.GetAttribute("status");
            if (!string.IsNullOrWhiteSpace(a))
                Status = (UserStatus)Enum.Parse(typeof(UserStatus), a);

            a = xml.GetAttribute("ThemeColor");
            Parse(a, ref _themeColor);

            a = xml.GetAttribute("CustomColor");
            Parse(a, ref _customColor);

            a = xml.GetAttribute("rulerUnit");
            // TryParse overwrites the field even when it fails, so a missing or unknown unit is
            // reset to Meter rather than kept.
            if (!Enum.TryParse(a, out _rulerUnit))
                RulerUnit = Unit.Meter;

            a = xml.GetAttribute("isRemote");
            if (bool.TryParse(a, out var boolean))
                IsRemote = boolean;

            a = xml.GetAttribute("isRecipient");
            if (bool.TryParse(a, out boolean))
                IsRecipient = boolean;

            // The do-while examines the User element itself first, then moves through its
            // descendants and stops at the first node back at this depth or above.
            int depth = xml.Depth;

            do
            {
                if (xml.NodeType != XmlNodeType.Element)
                    continue;
                
                if (xml.Name.Equals("Membership", StringComparison.InvariantCultureIgnoreCase))
                {
                    string guid = xml.GetAttribute("groupRef");
                    if (!string.IsNullOrWhiteSpace(guid))
                        this.AssignToGroup(Guid.Parse(guid));
                }

                if (xml.Name.Equals("Memberships", StringComparison.InvariantCultureIgnoreCase))
                {
                    // GroupRefs.Read consumes the Memberships subtree with the same reader, so the
                    // outer loop continues from where that read stopped.
                    var membership = new GroupRefs();
                    membership.Read(xml);
                    foreach (Guid groupId in membership.Ids)
                    {
                        this.AssignToGroup(groupId);
                    }
                }
            }
            while (xml.Read() && xml.Depth > depth);
        }

        private class GroupRefs
        {
            public List<Guid> Ids { get; }

            public GroupRefs()
            {
                Ids = new List<Guid>();
            }

            /// <summary>
            /// Collects the id attribute of each GroupRef element below the current node, stopping
            /// once the reader returns to the starting depth.
            /// </summary>
            public void Read(XmlReader xml)
            {
                int depth = xml.Depth;

                do
                {
                    if (xml.NodeType != XmlNodeType.Element)
                        continue;

                    if (xml.Name.Equals("GroupRef", StringComparison.InvariantCultureIgnoreCase))
                    {
                        string guid = xml.GetAttribute("id");
                        if (!string.IsNullOrWhiteSpace(guid))
                            Ids.Add(Guid.Parse(guid));
                    }

                }
                while (xml.Read() && xml.Depth > depth);
            }
        }

        /// <summary>
        /// Places the user directly under a ProjectManager, which the ancestor lookup then finds if
        /// it has not already cached one.
        /// </summary>
        public void Attach(ProjectManager projectManager)
        {
            Parent = projectManager;
        }

        internal bool MigrateUser()
        {
            var needMigration = false;
            // Passes the raw field rather than the property, so an unset password reaches the
            // migration as null instead of as the empty-password default.
            Password = Crypto.MigratePwd(_password, ref needMigration);
            return needMigration;
        }

        /// <summary>
        /// Writes the user as a User element with attributes and a Memberships list of GroupRef
        /// children. Parent must be a UserCollection, because it is cast directly when filtering
        /// memberships. Afterwards IconOverlay is notified so the warning overlay is re-evaluated.
        /// </summary>
        internal void Write(XmlWriter xml)
        {
            xml.WriteStartElement("User");
            xml.WriteAttributeString("guid", Id.ToString());
            xml.WriteAttributeString("name", Name);
            if (!string.IsNullOrEmpty(Domain))
                xml.WriteAttributeString("domain", Domain);
            xml.WriteAttributeString("password", Password);
            xml.WriteAttributeString("accountSalt", AccountSalt);
            if (!string.IsNullOrEmpty(IconString))
                xml.WriteAttributeString("icon", IconString);
            xml.WriteAttributeString("status", Status.ToString());
            if (!string.IsNullOrEmpty(Language))
                xml.WriteAttributeString("language", Language);
            xml.WriteAttributeString("rulerUnit", RulerUnit.ToString());
            xml.WriteAttributeString("ThemeColor", ThemeColor.ToString());
            xml.WriteAttributeString("CustomColor", CustomColor.ToString());

            xml.WriteStartElement("Memberships");

            foreach (Guid guid in Memberships)
            {
                // Ignore group memberships that can no longer be resolved.
                // This allows us to keep the user loaded in memory while removing the invalid groups.
                if (!AllGroupIds.Contains(guid) && !((UserCollection)Parent).NeedMigration)
                {
                    continue;
                }

                xml.WriteStartElement("GroupRef");
                xml.WriteAttributeString("id", guid.ToString());
                xml.WriteEndElement();
            }

            xml.WriteEndElement();

            xml.WriteEndElement();

            OnPropertyChanged("IconOverlay");
        }

        /// <summary>
        /// Uses the same layout as Write, but marks the user as remote, records whether it is a
        /// recipient, and writes every membership without checking that its group exists.
        /// </summary>
        internal void WriteRemote(XmlWriter xml)
        {
            xml.WriteStartElement("User");
            xml.WriteAttributeString("guid", Id.ToString());
            xml.WriteAttributeString("name", Name);
            if (!string.IsNullOrEmpty(Domain))
                xml.WriteAttributeString("domain", Domain);
            xml.WriteAttributeString("password", Password);
            xml.WriteAttributeString("accountSalt", AccountSalt);
            if (!string.IsNullOrEmpty(IconString))
                xml.WriteAttributeString("icon", IconString);
            xml.WriteAttributeString("status", Status.ToString());
            if (!string.IsNullOrEmpty(Language))
                xml.WriteAttributeString("language", Language);
            xml.WriteAttributeString("rulerUnit", RulerUnit.ToString());
            xml.WriteAttributeString("ThemeColor", ThemeColor.ToString());
            xml.WriteAttributeString("CustomColor", CustomColor.ToString());
            xml.WriteAttributeString("isRemote", true.ToString());
            xml.WriteAttributeString("isRecipient", IsRecipientUser(this).ToString());

            xml.WriteStartElement("Memberships");
            foreach (Guid guid in Memberships)
            {
                xml.WriteStartElement("GroupRef");
                xml.WriteAttributeString("id", guid.ToString());
                xml.WriteEndElement();
            }
            xml.WriteEndElement();
            xml.WriteEndElement();

            OnPropertyChanged("IconOverlay");
        }

        public override string ToString()
        {
            return DisplayName;
        }

        public string Text => ToString();
        
        public bool IsValid()
        {
            // A user is valid only when it has a parent, at least one membership, a non-empty name
            // that no sibling shares (ignoring case), an id no sibling shares, and a password not
            // marked invalid.
            if (Parent == null || Memberships == null || Memberships.Count < 1 || string.IsNullOrEmpty(Name))
                return false;

            foreach (User child in Parent.Children)
            {
                if (ReferenceEquals(child, this))
                    continue;

                if (string.Equals(Name, child.Name, StringComparison.InvariantCultureIgnoreCase) ||
                    Id.Equals(child.Id))
                    return false;
            }
            return IsPasswordValid;
        }

        public bool IsPasswordValid => _isPasswordValid;

        public void InvalidatePassword()
        {
            _isPasswordValid = false;
        }

        public void ValidatePassword()
        {
            _isPasswordValid = true;
        }

        /// <summary>
        /// The counter name combines the assembly name and the user id under the Global prefix, so
        /// every process on the machine sees the same count. Zero, one and several connections pick
        /// different localized tooltips; for example, a count of 3 fills the NumConnections format
        /// with 3.
        /// </summary>
        public void UpdateNetworkStatus()
        {
            _connectionCounter.Init("Global\\" + SystemVariables.AssemblyName + "-NetworkStatus:" + Id);
            int count = _connectionCounter.Count();
            switch (count)
            {
                case 0:
                    ConnectionToolTip = Babl.GetString("NoConnections");
                    break;
                case 1:
                    ConnectionToolTip = Babl.GetString("OneConnection");
                    break;
                default:
                    ConnectionToolTip = string.Format(Babl.GetString("NumConnections"), count);
                    break;
            }
            Connected = count > 0;
        }

        public override object Clone()
        {
            return new User(this);
        }

        private void Copy(User other)
        {
            Id = other.Id;
            Name = other.Name;
            Domain = other.Domain;
            AccountSalt = other.AccountSalt;
            IsRemote = other.IsRemote;
            Password = other.Password;
            Status = other.Status;
            RulerUnit = other.RulerUnit;
            Language = other.Language;
            CustomColor = other._customColor;
            ThemeColor = other.ThemeColor;
            IconString = other.IconString;
            // The handler is detached while memberships are rebuilt, so the copy raises no per-id
            // notifications or group refreshes; it is reattached afterwards.
            Memberships.CollectionChanged -= Memberships_CollectionChanged;
            Memberships.Clear();
            foreach (Guid membership in other.Memberships)
            {
                this.AssignToGroup(membership);
            }

            Memberships.CollectionChanged += Memberships_CollectionChanged;
            IsSelected = false;
            IsRemote = other.IsRemote;
        }

        /// <summary>
        /// Copies settings from another user but keeps this user's own id and salt. Memberships are
        /// emptied one at a time and then refilled, so each removal and addition raises a change
        /// and refreshes its group. A null source is ignored.
        /// </summary>
        public void UpdateFrom(User other)
        {
            if (other == null)
                return;
            Name = other.Name;
            Domain = other.Domain;
            Password = other.Password;
            Status = other.Status;
            RulerUnit = other.RulerUnit;
            Language = other.Language;
            CustomColor = other._customColor;
            ThemeColor = other._themeColor;
            IconPath = other.IconPath;
            IsRemote = other.IsRemote;
            while (Memberships.Any())
            {
                Memberships.Remove(Memberships.First());
            }

            foreach (Guid guid in other.Memberships)
            {
                Memberships.Add(guid);
            }
        }

        public bool IsAdmin => IsAdminUser(Id);

        public bool IsAuto => IsAutomaticUser(Id);

        public bool IsServer => IsServerUser(Id);

        /// <summary>
        /// Unlike UpdateFrom, this also takes the source's id and salt. It only adds the source's
        /// memberships, so groups this user already has that the source lacks are kept.
        /// </summary>
        public override void Update(HierarchicalData data)
        {
            User user = data as User;
            if (user == null)
                return;
            if (Id != user.Id)
                Id = user.Id;
            Name = user.Name;
            Domain = user.Domain;
            if (Password != user.Password)
                Password = user.Password;
            Status = user.Status;
            RulerUnit = user.RulerUnit;
            if (Language != user.Language)
                Language = user.Language;
            ThemeColor = user.ThemeColor;
            CustomColor = user.CustomColor;
            IconPath = user.IconPath;
            AccountSalt = user.AccountSalt;
            IsRemote = user.IsRemote;
            foreach (Guid membership in user.Memberships)
            {
                this.AssignToGroup(membership);
            }
        }
    }
}
