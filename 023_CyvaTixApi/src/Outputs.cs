namespace CyvaTixApi
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Xml;
    using IPSxCore;
    using IPSxCore.Expression;

    /// <summary>
    /// A file format an output can produce, or a destination it can send to: an output plug-in
    /// known by id, with its settings.
    /// </summary>
    public abstract class OutputPluginEntry : HierarchicalData
    {
        protected OutputPluginEntry()
        {
        }

        /// <summary>Reads the entry's element: its names and the settings of its plug-in (its Plugin element; the plug-in is the entry's Name).</summary>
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
                    Settings = PluginManager.CreateSettings(Name);
                    Settings?.Read(xml);
                }
            }
        }

        public new string Id { get; set; }

        public string Name { get; set; }

        private IPSxCore.Settings settings;

        /// <summary>The settings of its plug-in (the entry's Name), made by the plug-in's factory when first asked for.</summary>
        public IPSxCore.Settings Settings
        {
            get => settings ??= PluginManager.CreateSettings(Name);
            set => settings = value;
        }

        protected abstract string ElementName { get; }

        /// <summary>Takes the names and settings of the same entry as the plug-ins describe it.</summary>
        public void Update(OutputPluginEntry other)
        {
            Name = other.Name;
            DisplayName = other.DisplayName;
            if (settings == null)
                Settings = other.Settings;
        }

        public void Write(XmlWriter xml)
        {
            xml.WriteStartElement(ElementName);
            xml.WriteAttributeString("id", Id ?? string.Empty);
            xml.WriteAttributeString("name", Name ?? string.Empty);
            xml.WriteAttributeString("displayName", DisplayName ?? string.Empty);
            // Settings never asked for are written as none: they are read back as the plug-in's new settings.
            settings?.WriteSettings(xml);
            xml.WriteEndElement();
        }

        /// <summary>The loaded output plug-ins of one category.</summary>
        protected static IEnumerable<PluginFactory> Factories(string category) =>
            PluginManager.AllFactories.Where(f => string.Equals(f.Category, category, StringComparison.InvariantCultureIgnoreCase));

        /// <summary>
        /// The entries offered under the ids the program compares: each id's plug-in, the "format" option its settings
        /// take, the editor its factory makes for it (CreateUserInterface's parameter) and its name. A plug-in not
        /// listed is offered under its own name.
        /// </summary>
        private static readonly (string Id, string Plugin, string Format, string UserInterface, string DisplayName)[] Catalogue =
        {
            ("tif", "OutputImageFile", "tif", "OutputImageTifControl", "TIFF"),
            ("jpg", "OutputImageFile", "jpg", "OutputImageJpgControl", "JPEG"),
            ("png", "OutputImageFile", "png", "OutputImagePngControl", "PNG"),
            ("bmp", "OutputImageFile", "bmp", null, "BMP"),
            ("tif-multipage", "AdvancedOutputImageFile", "tif", null, "Multipage TIFF"),
            ("pdf", "OutputPdf", null, null, "PDF"),
            ("folder", "ConnectorCopyFile", null, null, null),
            ("BOF", "ConnectorBOF", null, null, null),
        };

        /// <summary>The editor the factory makes for the entry of that id (null: its default one).</summary>
        protected static string UserInterfaceOf(string id) => Catalogue.FirstOrDefault(c => c.Id == id).UserInterface;

        /// <summary>The entries of the loaded plug-ins of one category ("Output", "Connector").</summary>
        protected static IEnumerable<T> Entries<T>(string category) where T : OutputPluginEntry, new() =>
            Factories(category).SelectMany(f => Catalogue.Where(c => c.Plugin == f.Name).DefaultIfEmpty((f.Name, f.Name, null, null, null)).Select(c =>
            {
                var entry = new T { Id = c.Id, Name = f.Name, DisplayName = c.DisplayName ?? f.DisplayName };
                if (c.Format != null)
                    entry.Settings.SetOption("format", c.Format);
                return entry;
            }));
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

        /// <summary>The formats of the loaded output plug-ins, with their editors.</summary>
        public static IEnumerable<OutputFormat> AllFormats => Entries<OutputFormat>("Output");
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
            new ObservableCollection<OutputDestination>(Entries<OutputDestination>("Connector"));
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

        /// <summary>The output type of the element; without one, a fresh output type offering every format.</summary>
        public OutputType(XmlReader xml) : this()
        {
            if (xml != null)
                Read(xml);
            else
                foreach (var format in OutputFormat.AllFormats)
                    Formats.Add(format);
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
            string condition = xml.GetAttribute("condition"), filename = xml.GetAttribute("filename");
            bool Flag(string name) => XmlConvert.ToBoolean(xml.GetAttribute(name) ?? "false");
            // Without them, empty ones (none) the designer's boxes write into.
            Condition = new BooleanExpression(condition);
            Filename = new StringExpression(filename);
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
                else if (xml.Name == "Archive")
                {
                    Archive.ArchiveFormat = new OutputArchiveFormat((eArchiveType)Enum.Parse(typeof(eArchiveType), xml.GetAttribute("format")));
                    Archive.PerBatch = Flag("perBatch");
                    Archive.Encrypted = Flag("encrypted");
                    Archive.Password = Crypto.Decrypt(xml.GetAttribute("password"));
                    Archive.ArchiveIndexes = Flag("indexes");
                }
                else if (xml.Name == "Checksum")
                {
                    Checksum.HashAlgorithm = new OutputHashAlgorithm((eHashAlgorithmType)Enum.Parse(typeof(eHashAlgorithmType), xml.GetAttribute("algorithm")));
                    Checksum.PerBatch = Flag("perBatch");
                }
            }
            Format = Formats.FirstOrDefault(f => f.Id == format) ?? Formats.FirstOrDefault();
        }

        internal void Write(XmlWriter xml)
        {
            xml.WriteStartElement("OutputType");
            xml.WriteAttributeString("name", DisplayName ?? string.Empty);
            if (Format != null)
                xml.WriteAttributeString("format", Format.Id);
            if (!string.IsNullOrEmpty(Condition?.Expression))
                xml.WriteAttributeString("condition", Condition.Expression);
            if (!string.IsNullOrEmpty(Filename?.Expression))
                xml.WriteAttributeString("filename", Filename.Expression);
            // The format chosen is written with the others (the designer takes it from the project's list).
            foreach (var format in Format == null || Formats.Contains(Format) ? Formats : Formats.Append(Format))
                format.Write(xml);
            foreach (var destination in Destinations)
                destination.Write(xml);
            if (Archive.ArchiveFormat.Format != eArchiveType.None)
            {
                xml.WriteStartElement("Archive");
                xml.WriteAttributeString("format", Archive.ArchiveFormat.Format.ToString());
                xml.WriteAttributeString("perBatch", XmlConvert.ToString(Archive.PerBatch));
                xml.WriteAttributeString("encrypted", XmlConvert.ToString(Archive.Encrypted));
                if (!string.IsNullOrEmpty(Archive.Password))
                    xml.WriteAttributeString("password", Crypto.Encrypt(Archive.Password));
                xml.WriteAttributeString("indexes", XmlConvert.ToString(Archive.ArchiveIndexes));
                xml.WriteEndElement();
            }
            if (Checksum.HashAlgorithm.HashAlgorithmType != eHashAlgorithmType.None)
            {
                xml.WriteStartElement("Checksum");
                xml.WriteAttributeString("algorithm", Checksum.HashAlgorithm.HashAlgorithmType.ToString());
                xml.WriteAttributeString("perBatch", XmlConvert.ToString(Checksum.PerBatch));
                xml.WriteEndElement();
            }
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
