namespace CyvaTixApi
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Xml;
    using IPSxCore;

    /// <summary>
    /// A file format an output can produce, or a destination it can send to: an output plug-in
    /// known by id, with its settings.
    /// </summary>
    public abstract class OutputPluginEntry : HierarchicalData
    {
        protected OutputPluginEntry()
        {
        }

        /// <summary>Reads the entry's element: its names and the settings of its plug-in (its Plugin element).</summary>
        protected OutputPluginEntry(XmlReader xml)
        {
            Id = xml.GetAttribute("id");
            Name = xml.GetAttribute("name") ?? Id;
            DisplayName = xml.GetAttribute("displayName") ?? Name;
            if (xml.IsEmptyElement)
                return;
            int depth = xml.Depth;
            while (xml.Read() && xml.Depth > depth)
            {
                if (xml.NodeType == XmlNodeType.Element && xml.Name == IPSxCore.Settings.ElementName)
                {
                    Settings = PluginManager.CreateSettings(Id);
                    Settings?.Read(xml);
                }
            }
        }

        public new string Id { get; set; }

        public string Name { get; set; }

        public IPSxCore.Settings Settings { get; set; }

        protected abstract string ElementName { get; }

        /// <summary>Takes the names and settings of the same entry as the plug-ins describe it.</summary>
        public void Update(OutputPluginEntry other)
        {
            Name = other.Name;
            DisplayName = other.DisplayName;
            if (Settings == null)
                Settings = other.Settings;
        }

        public void Write(XmlWriter xml)
        {
            xml.WriteStartElement(ElementName);
            xml.WriteAttributeString("id", Id ?? string.Empty);
            xml.WriteAttributeString("name", Name ?? string.Empty);
            xml.WriteAttributeString("displayName", DisplayName ?? string.Empty);
            Settings?.WriteSettings(xml);
            xml.WriteEndElement();
        }

        /// <summary>The loaded output plug-ins of one category.</summary>
        protected static IEnumerable<PluginFactory> Factories(string category) =>
            PluginManager.AllFactories.Where(f => string.Equals(f.Category, category, StringComparison.InvariantCultureIgnoreCase));
    }

    public partial class OutputFormat : OutputPluginEntry
    {
        public OutputFormat()
        {
        }

        public OutputFormat(XmlReader xml) : base(xml)
        {
        }

        protected override string ElementName => "OutputFormat";

        /// <summary>The formats of the loaded output plug-ins.</summary>
        public static IEnumerable<OutputFormat> AllFormats =>
            Factories("OutputFormat").Select(f => new OutputFormat { Id = f.Name, Name = f.Name, DisplayName = f.DisplayName });
    }

    public partial class OutputDestination : OutputPluginEntry
    {
        public OutputDestination()
        {
        }

        public OutputDestination(XmlReader xml) : base(xml)
        {
        }

        public OutputDestination(string name, string displayName)
        {
            Name = name;
            DisplayName = displayName;
        }

        protected override string ElementName => "OutputDestination";

        /// <summary>The destinations of the loaded output plug-ins.</summary>
        public static ObservableCollection<OutputDestination> AllDestinations =>
            new ObservableCollection<OutputDestination>(Factories("OutputDestination").Select(f => new OutputDestination { Id = f.Name, Name = f.Name, DisplayName = f.DisplayName }));
    }

    /// <summary>
    /// One output of the project: the operations run before it, the format it writes and where
    /// it sends the result.
    /// </summary>
    public partial class OutputType : HierarchicalData
    {
        public OutputType()
        {
            Operations = new SettingsCollection("Operations", this);
        }

        public OutputType(XmlReader xml) : this()
        {
            if (xml != null)
                Read(xml);
        }

        public OutputFormat Format { get; set; }

        public ObservableCollection<OutputFormat> Formats { get; } = new ObservableCollection<OutputFormat>();

        public ObservableCollection<OutputDestination> Destinations { get; } = new ObservableCollection<OutputDestination>();

        public SettingsCollection Operations { get; }

        /// <summary>Renames a field or variable in the settings of the output's operations.</summary>
        public void Refactor(string oldValue, string newValue)
        {
            foreach (var settings in Operations)
                settings.Refactor(oldValue, newValue);
        }

        internal void Read(XmlReader xml)
        {
            DisplayName = xml.GetAttribute("name");
            string format = xml.GetAttribute("format");
            if (xml.IsEmptyElement)
                return;
            int depth = xml.Depth;
            while (xml.Read() && xml.Depth > depth)
            {
                if (xml.NodeType != XmlNodeType.Element)
                    continue;
                if (xml.Name == "OutputFormat")
                    Formats.Add(new OutputFormat(xml));
                else if (xml.Name == "OutputDestination")
                    Destinations.Add(new OutputDestination(xml));
                else if (xml.Name == "Operations")
                    Operations.Read(xml);
            }
            Format = Formats.FirstOrDefault(f => f.Id == format) ?? Formats.FirstOrDefault();
        }

        internal void Write(XmlWriter xml)
        {
            xml.WriteStartElement("OutputType");
            xml.WriteAttributeString("name", DisplayName ?? string.Empty);
            if (Format != null)
                xml.WriteAttributeString("format", Format.Id);
            foreach (var format in Formats)
                format.Write(xml);
            foreach (var destination in Destinations)
                destination.Write(xml);
            Operations.Write(xml);
            xml.WriteEndElement();
        }
    }

    public partial class OutputTypeCollection : DefinitionCollection<OutputType>
    {
        public OutputTypeCollection(IHierarchicalData parent) : base(parent)
        {
        }

        protected override string ElementName => "OutputTypes";
        protected override string ItemName => "OutputType";

        protected override OutputType ReadItem(XmlReader xml)
        {
            var item = new OutputType { Parent = this };
            item.Read(xml);
            return item;
        }

        protected override void WriteItem(XmlWriter xml, OutputType item, bool isLimited) => item.Write(xml);
    }

    /// <summary>The data sources (lookup tables, databases) the project's fields draw on.</summary>
    public class DataSourceTypeCollection : SettingsCollection
    {
        public DataSourceTypeCollection(IHierarchicalData parent) : base("DataSourceTypes", parent)
        {
        }
    }

    /// <summary>The input plug-ins a project can capture from.</summary>
    public class InputTypeCollection : DefinitionCollection<InputType>
    {
        public InputTypeCollection() : base(null)
        {
        }

        public InputTypeCollection(IHierarchicalData parent) : base(parent)
        {
        }

        protected override string ElementName => "InputTypes";
        protected override string ItemName => "InputType";
        protected override InputType ReadItem(XmlReader xml) => new InputType(xml, this);
        protected override void WriteItem(XmlWriter xml, InputType item, bool isLimited) => item.Write(xml);
    }
}
