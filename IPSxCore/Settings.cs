using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Controls;
using System.Xml;

namespace IPSxCore
{
    /// <summary>
    /// Base of every plug-in's settings. A settings object is stored in the project as a
    /// &lt;Plugin&gt; element: the base writes the factory name, the guid, the display name and
    /// the disabled flag, the plug-in adds its own attributes and elements in Write. On reading,
    /// every attribute goes through SetOption.
    /// </summary>
    public partial class Settings : HierarchicalData, IDisposable
    {
        public const string ElementName = "Plugin";

        private bool isValid = true;
        private bool isModified;
        private bool isDisabled;
        private bool isFrozen;
        private string iconString;
        protected string description;

        public Settings(PluginFactory factory)
        {
            Factory = factory;
            Guid = Guid.NewGuid();
        }

        public Settings(PluginFactory factory, IHierarchicalData parent)
            : this(factory)
        {
            Parent = parent;
        }

        public PluginFactory Factory { get; protected set; }

        public Guid Guid { get; set; }

        /// <summary>The name of the plug-in (its factory's name).</summary>
        public string Name => Factory?.Name;

        public override string DisplayName
        {
            get => base.DisplayName ?? Factory?.DisplayName ?? Name;
            set => base.DisplayName = value;
        }

        public virtual string Description
        {
            get => description ?? Factory?.Description?.Description;
            set
            {
                description = value;
                OnPropertyChanged("Description");
            }
        }

        public string LocalizedName => DisplayName;

        public string LocalizedTip => Description;

        public virtual string IconString
        {
            get => iconString;
            set
            {
                iconString = value;
                OnPropertyChanged("IconString");
            }
        }

        public bool IsDisabled
        {
            get => isDisabled;
            set
            {
                isDisabled = value;
                OnPropertyChanged("IsDisabled");
                OnPropertyChanged("IsEnabled", false);
            }
        }

        public bool IsEnabled
        {
            get => !IsDisabled;
            set => IsDisabled = !value;
        }

        /// <summary>A frozen settings (the project's image-processing stack) cannot be moved or removed.</summary>
        public bool IsFrozen
        {
            get => isFrozen;
            set
            {
                isFrozen = value;
                OnPropertyChanged("IsFrozen", false);
            }
        }

        public bool IsValid
        {
            get => isValid;
            set
            {
                if (isValid == value)
                    return;
                isValid = value;
                OnPropertyChanged("IsValid", false);
                OnPropertyChanged("HasError", false);
            }
        }

        /// <summary>Why the settings are invalid (set by SetInvalid).</summary>
        public string ErrorMessage { get; private set; }

        public override bool HasError => !IsValid;

        public bool IsModified
        {
            get => isModified;
            set
            {
                if (isModified == value)
                    return;
                isModified = value;
                OnPropertyChanged("IsModified", false);
            }
        }

        /// <summary>The item shown with these settings (e.g. its data source entry), refreshed when they change.</summary>
        public IHierarchicalData Friend { get; set; }

        /// <summary>True while Read runs: changes made by reading do not mark the settings modified.</summary>
        public bool IsReading { get; set; }

        /// <summary>Made for one run of a flow (not the project's own settings).</summary>
        public bool IsVolatile { get; set; }

        /// <summary>Name/value pairs sent with the usage analytics of a run.</summary>
        public virtual List<KeyValuePair<string, string>> AnalyticsInfo => new List<KeyValuePair<string, string>>();

        /// <summary>The name the usage analytics know the plug-in by.</summary>
        public virtual string RUIName => Name;

        #region Options

        /// <summary>Sets one option by name (an XML attribute); false when the name is unknown or the value is wrong.</summary>
        public virtual bool SetOption(string name, string value)
        {
            switch (name.ToLowerInvariant())
            {
                case "guid":
                    if (!Guid.TryParse(value, out var guid))
                        return false;
                    Guid = guid;
                    return true;
                case "displayname":
                    DisplayName = value;
                    return true;
                case "disabled":
                    if (!bool.TryParse(value, out var disabled))
                        return false;
                    IsDisabled = disabled;
                    return true;
                case "icon":
                    IconString = value;
                    return true;
            }
            return false;
        }

        /// <summary>The value of one option by name, null when the name is unknown.</summary>
        public virtual string GetOption(string name)
        {
            switch (name.ToLowerInvariant())
            {
                case "guid":
                    return Guid.ToString();
                case "displayname":
                    return base.DisplayName;
                case "disabled":
                    return IsDisabled.ToString();
                case "icon":
                    return IconString;
            }
            return null;
        }

        #endregion

        #region XML

        /// <summary>
        /// Reads the element the reader stands on: every attribute goes through SetOption; child
        /// elements are skipped. The reader ends on the element's last node (its end tag, or the
        /// element itself when empty), so the caller's next Read moves past it.
        /// </summary>
        public virtual void Read(XmlReader xml)
        {
            IsReading = true;
            try
            {
                // The base attributes are read here too: a plug-in's SetOption may not pass them on.
                ReadBase(xml);
                if (xml.HasAttributes)
                {
                    for (int i = 0; i < xml.AttributeCount; i++)
                    {
                        xml.MoveToAttribute(i);
                        SetOption(xml.Name, xml.Value);
                    }
                    xml.MoveToElement();
                }

                if (xml.IsEmptyElement)
                    return;

                int depth = xml.Depth;
                while (xml.Read() && xml.Depth > depth)
                {
                }
            }
            finally
            {
                IsReading = false;
            }
        }

        /// <summary>Writes the plug-in's own attributes and elements into the open &lt;Plugin&gt; element.</summary>
        public virtual void Write(XmlWriter xml)
        {
        }

        /// <summary>Writes the whole &lt;Plugin&gt; element: base attributes, then Write.</summary>
        public void WriteSettings(XmlWriter xml)
        {
            xml.WriteStartElement(ElementName);
            WriteBase(xml);
            Write(xml);
            xml.WriteEndElement();
        }

        internal void WriteBase(XmlWriter xml)
        {
            if (Name != null)
                xml.WriteAttributeString("factory", Name);
            xml.WriteAttributeString("guid", Guid.ToString());
            if (base.DisplayName != null)
                xml.WriteAttributeString("displayName", base.DisplayName);
            if (IsDisabled)
                xml.WriteAttributeString("disabled", bool.TrueString);
        }

        /// <summary>Reads the base attributes (a plug-in's own Read may not pass them to SetOption).</summary>
        internal void ReadBase(XmlReader xml)
        {
            var guid = xml.GetAttribute("guid");
            if (guid != null && Guid.TryParse(guid, out var value))
                Guid = value;
            var displayName = xml.GetAttribute("displayName");
            if (displayName != null)
                base.DisplayName = displayName;
            var disabled = xml.GetAttribute("disabled");
            if (disabled != null && bool.TryParse(disabled, out var isOff))
                IsDisabled = isOff;
        }

        #endregion

        #region Copy

        /// <summary>
        /// A new settings of the same plug-in with the same values (made by the factory, then
        /// Copy), with a guid of its own and no parent.
        /// </summary>
        public override object Clone()
        {
            var copy = Factory?.CreateSettings() ?? (Settings)base.Clone();
            copy.Copy(this);
            copy.Guid = Guid.NewGuid();
            copy.IsModified = false;
            return copy;
        }

        public virtual void Copy(Settings other)
        {
            CopyBase(other);
        }

        /// <summary>Copies the base values (not the guid: a copy is a settings of its own).</summary>
        protected void CopyBase(Settings other)
        {
            if (other == null)
                return;
            Factory = other.Factory ?? Factory;
            base.DisplayName = other.BaseDisplayName;
            description = other.description;
            iconString = other.iconString;
            isDisabled = other.isDisabled;
            isValid = other.isValid;
        }

        private string BaseDisplayName => base.DisplayName;

        #endregion

        #region Validity

        /// <summary>Checks the settings; message tells what is wrong. Interactive: the user may be asked.</summary>
        public virtual bool Validate(bool interactive, out string message)
        {
            message = IsValid ? null : ErrorMessage;
            return IsValid;
        }

        /// <summary>Checks the settings without asking the user.</summary>
        public bool Validate()
        {
            return Validate(false, out _);
        }

        public void SetInvalid(string message)
        {
            ErrorMessage = message;
            IsValid = false;
        }

        public void SetValid()
        {
            ErrorMessage = null;
            IsValid = true;
        }

        #endregion

        /// <summary>When the plug-in runs (null: always).</summary>
        public Expression.BooleanExpression Condition { get; set; }

        /// <summary>The variables the plug-in gives values to (null: none).</summary>
        public virtual IEnumerable<Expression.Variable> Variables => null;

        /// <summary>The zones the plug-in reads (null: none).</summary>
        public virtual ZoneCollection Zones => null;

        /// <summary>A variable or zone was renamed from oldValue to newValue: update the references.</summary>
        public virtual void Refactor(string oldValue, string newValue)
        {
        }

        /// <summary>The project moved: paths under oldDir are to be read under newDir.</summary>
        public virtual void OnProjectPathChanged(string oldDir, string newDir)
        {
        }

        /// <summary>Waits for input to arrive (watched sources); true when there is some.</summary>
        public virtual bool WaitInput(int watchTimeOut, int watchIdleTimeOut)
        {
            return true;
        }

        /// <summary>Removes what the settings left behind (files, caches) when it is deleted.</summary>
        public virtual void Cleanup()
        {
        }

        public virtual void Dispose()
        {
        }

        /// <summary>
        /// The operations that run up to this one: the enabled settings of the same collection
        /// from the first to this one.
        /// </summary>
        public IEnumerable<Settings> GetAllOperations()
        {
            if (!(Parent is SettingsCollection collection))
                return Enumerable.Repeat(this, IsDisabled ? 0 : 1);
            var index = collection.IndexOf(this);
            return collection.Take(index + 1).Where(s => !s.IsDisabled).ToList();
        }

        /// <summary>The plug-in's editor for these settings (WPF; designer side only).</summary>
        public Control CreateUserInterface(object parameter = null)
        {
            return Factory?.CreateUserInterface(this, parameter);
        }

        public Control GetUserInterface(object parameter)
        {
            return CreateUserInterface(parameter);
        }

        protected override void OnPropertyChanged(string propertyName)
        {
            OnPropertyChanged(propertyName, true);
        }

        /// <summary>Notifies a change; modified: the change also marks the settings modified (not while reading).</summary>
        protected void OnPropertyChanged(string propertyName, bool modified)
        {
            if (modified && !IsReading)
                IsModified = true;
            base.OnPropertyChanged(propertyName);
        }

        public void TriggerPropertyChange(string propertyName)
        {
            base.OnPropertyChanged(propertyName);
        }

        public override string ToString() => DisplayName;
    }

    public partial class Settings
    {
        /// <summary>
        /// The plug-in of these settings run on one image, as a flow runs its step on the stream's
        /// image (a plug-in that is not loaded changes nothing); path: the image's file after it.
        /// </summary>
        public virtual void Apply(Image image, ref string path)
        {
            var plugin = PluginManager.GetPlugin(Factory);
            var context = plugin?.Begin(this);
            if (context != null)
            {
                context.Stream = new StreamContext(new GlobalContext()) { Node = image.Node };
                context.Stream.Global.Image = image;
                plugin.Run(context);
                plugin.End(context);
                plugin.Free(context);
            }
            path = image.PathOnDisk;
        }
    }

    public partial class Settings
    {
        public bool Validate(bool interactive) => Validate(interactive, out _);
    }
}
