using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Xml;

namespace IPSxCore
{
    /// <summary>
    /// An ordered list of plug-in settings (a project's operations...), stored as an element of
    /// its name holding one &lt;Plugin&gt; element per settings.
    /// </summary>
    public class SettingsCollection : ObservableCollectionEx<Settings>, IHierarchicalData
    {
        private string displayName;
        private bool isSelected;
        private bool isEnabled = true;

        public SettingsCollection(string name, IHierarchicalData parent)
        {
            Name = name;
            Parent = parent;
        }

        /// <summary>The element name the collection is stored under.</summary>
        public string Name { get; }

        public IHierarchicalData Parent { get; set; }

        public ObservableCollection<Settings> Children => this;

        IList IHierarchicalData.Children => this;

        public string DisplayName
        {
            get => displayName ?? Name;
            set
            {
                displayName = value;
                OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("DisplayName"));
            }
        }

        public bool IsSelected
        {
            get => isSelected;
            set
            {
                isSelected = value;
                OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("IsSelected"));
            }
        }

        public bool IsEnabled
        {
            get => isEnabled;
            set
            {
                isEnabled = value;
                OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("IsEnabled"));
            }
        }

        public bool HasError
        {
            get
            {
                foreach (var settings in this)
                    if (!settings.IsDisabled && settings.HasError)
                        return true;
                return false;
            }
        }

        public object Clone()
        {
            var copy = new SettingsCollection(Name, Parent) { displayName = displayName, isEnabled = isEnabled };
            foreach (var settings in this)
            {
                var clone = (Settings)settings.Clone();
                copy.Add(clone);
                clone.Parent = copy;
            }
            return copy;
        }

        public T FindAncestorOfType<T>() where T : class
        {
            return HierarchicalData.FindAncestorOfType<T>(this);
        }

        public void Update()
        {
            OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs(string.Empty));
        }

        public bool IsMovable => false;

        public bool IsRemovable => false;

        public bool IsMultiSelectAllowed { get; set; }

        public void GenerateName() => GenerateName(DisplayName, Parent);

        public void GenerateName(string name, IHierarchicalData parent) => DisplayName = HierarchicalData.UniqueName(name, parent?.Children, this);

        public Image GetCurrentImage() => null;

        public IHierarchicalData GetProject() => Parent?.GetProject() ?? this;

        /// <summary>Creates the settings of the named plug-in, gives it the guid and appends it; null when no such plug-in is loaded.</summary>
        public Settings AddPlugin(string pluginName, Guid guid)
        {
            var settings = PluginManager.CreateSettings(pluginName);
            if (settings == null)
                return null;
            settings.Guid = guid;
            Add(settings);
            settings.Parent = this;
            return settings;
        }

        /// <summary>
        /// Reads the collection element the reader stands on. A &lt;Plugin&gt; whose plug-in is not
        /// loaded is skipped (and logged). The reader ends on the collection's end tag (or after the
        /// element when it is empty).
        /// </summary>
        public void Read(XmlReader xml)
        {
            Clear();
            if (xml.IsEmptyElement)
            {
                xml.Read();
                return;
            }
            int depth = xml.Depth;
            xml.Read();
            while (!xml.EOF && xml.Depth > depth)
            {
                if (xml.NodeType != XmlNodeType.Element || !string.Equals(xml.Name, Settings.ElementName, StringComparison.OrdinalIgnoreCase))
                {
                    xml.Read();
                    continue;
                }
                var name = xml.GetAttribute("factory");
                var settings = name == null ? null : PluginManager.CreateSettings(name);
                if (settings == null)
                {
                    Log.TraceWarning($"{Name}: plug-in '{name}' is not loaded, its settings are skipped");
                    xml.Skip();
                    continue;
                }
                settings.ReadBase(xml);
                using (var element = xml.ReadSubtree())
                {
                    element.Read();
                    settings.Read(element);
                }
                // ReadSubtree leaves the reader on the element's end tag (or the empty element).
                xml.Read();
                settings.IsModified = false;
                Add(settings);
                settings.Parent = this;
            }
        }

        public void Write(XmlWriter xml, bool isLimited = false)
        {
            xml.WriteStartElement(Name);
            foreach (var settings in this)
                settings.WriteSettings(xml);
            xml.WriteEndElement();
        }

        /// <summary>The project moved: tells every settings.</summary>
        public void OnProjectPathChanged(string oldDir, string newDir)
        {
            foreach (var settings in this)
                settings.OnProjectPathChanged(oldDir, newDir);
        }

        public override string ToString() => DisplayName;
    }
}
