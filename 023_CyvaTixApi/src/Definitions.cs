namespace CyvaTixApi
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Xml;
    using IPSxCore;
    using IPSxCore.Expression;

    /// <summary>A page definition as the page model sees it.</summary>
    public interface IPageDefinition : IHierarchicalData
    {
        PageDefinitionCollection Pages { get; }
    }

    /// <summary>
    /// What batch, document and page definitions share: the indexing type (name and fields), the
    /// condition that recognises the item, its naming rule and its sample images.
    /// </summary>
    public abstract class IndexingDefinition : HierarchicalData
    {
        private readonly ItemType kind;

        protected IndexingDefinition(ItemType kind = ItemType.Page)
        {
            this.kind = kind;
            IndexingType = new IndexingType(kind, null);
            Images = new ImageDefinitionCollection(this);
            Operations = new SettingsCollection("Operations", this);
        }

        /// <summary>The plug-in settings run on items of this definition.</summary>
        public SettingsCollection Operations { get; }

        /// <summary>The item counter restarts with each batch.</summary>
        public bool ResetCounter { get; set; }

        /// <summary>The definition used when no other one recognises the item.</summary>
        public bool IsDefault { get; set; }

        /// <summary>The sample images of the definition.</summary>
        public ImageDefinitionCollection CurrentImages => Images;

        /// <summary>Moves the sample images into the project's sample folder.</summary>
        public void Upgrade(string sampleFolder) => Images.Upgrade(sampleFolder);

        public IndexingType IndexingType { get; private set; }

        public FieldDescriptorCollection Fields => IndexingType.Fields;

        public BooleanExpression Condition { get; set; }

        public StringExpression Naming
        {
            get => IndexingType.Naming;
            set => IndexingType.Naming = value;
        }

        public ImageDefinitionCollection Images { get; private set; }

        public ImageDefinition CurrentImage
        {
            get => Images.CurrentImage;
            set => Images.CurrentImage = value;
        }

        /// <summary>Least recognition confidence (percent) the item needs.</summary>
        public int Confidence { get; set; } = 100;

        public override string DisplayName
        {
            get => base.DisplayName;
            set
            {
                base.DisplayName = value;
                IndexingType.Name = value;
            }
        }

        /// <summary>Reads the one child element at the reader's position.</summary>
        public virtual void Read(XmlReader xml)
        {
            if (xml.Name.Equals("Images", StringComparison.InvariantCultureIgnoreCase))
                Images.Read(xml);
            else if (xml.Name.Equals("Condition", StringComparison.InvariantCultureIgnoreCase))
                Condition = new BooleanExpression(xml.ReadElementContentAsString());
            else if (xml.Name.Equals("Naming", StringComparison.InvariantCultureIgnoreCase))
                Naming = new StringExpression(xml.ReadElementContentAsString());
            else if (xml.Name.Equals("Operations", StringComparison.InvariantCultureIgnoreCase))
                Operations.Read(xml);
            else if (xml.Name.Equals("Fields", StringComparison.InvariantCultureIgnoreCase))
                ReadFields(xml, Fields);
        }

        public virtual void Write(XmlWriter xml, bool isLimited = false)
        {
            if (Condition != null)
                xml.WriteElementString("Condition", Condition.ToString());
            if (Naming != null)
                xml.WriteElementString("Naming", Naming.ToString());
            WriteFields(xml, Fields);
            if (!isLimited)
                Images.Write(xml);
            Operations.Write(xml, isLimited);
        }

        public virtual void Copy(IndexingDefinition other)
        {
            Condition = other.Condition?.Clone() as BooleanExpression;
            Naming = other.Naming?.Clone() as StringExpression;
            Confidence = other.Confidence;
            foreach (var image in other.Images)
                Images.Add((ImageDefinition)image.Clone());
        }

        /// <summary>Renames a field or variable in the item's expressions.</summary>
        public virtual void Refactor(string oldValue, string newValue)
        {
            if (Condition != null)
                Condition.Refactor(oldValue, newValue);
            if (Naming != null)
                Naming.Refactor(oldValue, newValue);
        }

        /// <summary>Writes the field descriptors as a Fields element; a table field holds its columns in its own Fields.</summary>
        private static void WriteFields(XmlWriter xml, FieldDescriptorCollection fields)
        {
            xml.WriteStartElement("Fields");
            foreach (var field in fields)
            {
                xml.WriteStartElement("Field");
                xml.WriteAttributeString("name", field.Name ?? string.Empty);
                xml.WriteAttributeString("type", field.Type.BaseType.ToString());
                if (field.Label != null)
                    xml.WriteAttributeString("label", field.Label);
                if (field.Description != null)
                    xml.WriteAttributeString("description", field.Description);
                if (field.Mask != null)
                    xml.WriteAttributeString("mask", field.Mask);
                if (field.IsRequired)
                    xml.WriteAttributeString("required", "true");
                if (field.Overwrite)
                    xml.WriteAttributeString("overwrite", "true");
                if (field.IsReadOnly)
                    xml.WriteAttributeString("readOnly", "true");
                if (field.IsMultiValues)
                    xml.WriteAttributeString("multiple", "true");
                if (field.IsReadOnlyValues)
                    xml.WriteAttributeString("readOnlyValues", "true");
                if (field.ValuesProviderParameter != null)
                    xml.WriteAttributeString("provider", field.ValuesProviderParameter);
                // The culture's code and the number, currency and date formats set on it.
                if (field.Culture != null)
                {
                    xml.WriteAttributeString("culture", field.Culture.Code ?? string.Empty);
                    xml.WriteAttributeString("decimalDigits", field.Culture.DecimalDigits.ToString());
                    xml.WriteAttributeString("numberNegativePattern", field.Culture.NumberNegativePattern.ToString());
                    xml.WriteAttributeString("currencySymbol", field.Culture.CurrencySymbol);
                    xml.WriteAttributeString("currencyNegativePattern", field.Culture.CurrencyNegativePattern.ToString());
                    xml.WriteAttributeString("currencyPositivePattern", field.Culture.CurrencyPositivePattern.ToString());
                    xml.WriteAttributeString("dateTimePattern", field.Culture.DateTimePattern);
                }
                if (field.Condition != null)
                    xml.WriteElementString("Condition", field.Condition.ToString());
                if (field.Formula != null)
                    xml.WriteElementString("Formula", field.Formula.ToString());
                if (field.Count > 0)
                    WriteFields(xml, field.Fields);
                xml.WriteEndElement();
            }
            xml.WriteEndElement();
        }

        /// <summary>Reads the Fields element at the reader's position into fields, as WriteFields writes it.</summary>
        private static void ReadFields(XmlReader xml, FieldDescriptorCollection fields)
        {
            if (xml.IsEmptyElement)
            {
                xml.Read();
                return;
            }
            int depth = xml.Depth;
            while (xml.Read() && xml.Depth > depth)
            {
                if (xml.NodeType != XmlNodeType.Element || xml.Depth != depth + 1
                    || !xml.Name.Equals("Field", StringComparison.InvariantCultureIgnoreCase))
                    continue;
                var baseType = (BaseType)Enum.Parse(typeof(BaseType), xml.GetAttribute("type"), true);
                var field = new FieldDescriptor(xml.GetAttribute("name"), KnownTypes.FirstOrDefault(t => t.BaseType == baseType) ?? new FieldType(baseType))
                {
                    Label = xml.GetAttribute("label"),
                    Description = xml.GetAttribute("description"),
                    Mask = xml.GetAttribute("mask"),
                    IsRequired = xml.GetAttribute("required") == "true",
                    Overwrite = xml.GetAttribute("overwrite") == "true",
                    IsReadOnly = xml.GetAttribute("readOnly") == "true",
                    IsMultiValues = xml.GetAttribute("multiple") == "true",
                    IsReadOnlyValues = xml.GetAttribute("readOnlyValues") == "true",
                    ValuesProviderParameter = xml.GetAttribute("provider"),
                };
                if (xml.GetAttribute("culture") != null)
                    field.Culture = new Culture(xml.GetAttribute("culture"))
                    {
                        DecimalDigits = int.Parse(xml.GetAttribute("decimalDigits")),
                        NumberNegativePattern = int.Parse(xml.GetAttribute("numberNegativePattern")),
                        CurrencySymbol = xml.GetAttribute("currencySymbol"),
                        CurrencyNegativePattern = int.Parse(xml.GetAttribute("currencyNegativePattern")),
                        CurrencyPositivePattern = int.Parse(xml.GetAttribute("currencyPositivePattern")),
                        DateTimePattern = xml.GetAttribute("dateTimePattern"),
                    };
                fields.Add(field);
                if (xml.IsEmptyElement)
                    continue;
                // The condition, the formula and a table's columns, up to the field's end tag.
                int fieldDepth = xml.Depth;
                xml.Read();
                while (xml.Depth > fieldDepth)
                {
                    if (xml.NodeType == XmlNodeType.Element && xml.Name.Equals("Condition", StringComparison.InvariantCultureIgnoreCase))
                        field.Condition = new BooleanExpression(xml.ReadElementContentAsString());
                    else if (xml.NodeType == XmlNodeType.Element && xml.Name.Equals("Formula", StringComparison.InvariantCultureIgnoreCase))
                        field.Formula = new StringExpression(xml.ReadElementContentAsString());
                    else if (xml.NodeType == XmlNodeType.Element && xml.Name.Equals("Fields", StringComparison.InvariantCultureIgnoreCase))
                        ReadFields(xml, field.Fields);
                    else
                        xml.Read();
                }
            }
        }

        /// <summary>The field types a descriptor is made with, which a read type is matched to.</summary>
        private static readonly FieldType[] KnownTypes = { Types.Text, Types.Number, Types.Integer, Types.Currency, Types.DateTime, Types.Boolean, Types.Table };

        public virtual void OnProjectPathChanged(string oldDir, string newDir)
        {
            foreach (var image in Images)
                image.OnProjectPathChanged(oldDir, newDir);
        }
    }

    /// <summary>A list of definitions of one kind read from and written to one element.</summary>
    public abstract class DefinitionCollection<T> : HierarchicalDataCollection<T> where T : class, IHierarchicalData
    {
        private bool hasError;

        protected DefinitionCollection(IHierarchicalData parent)
        {
            Parent = parent;
        }

        protected abstract string ElementName { get; }

        protected abstract string ItemName { get; }

        protected abstract T ReadItem(XmlReader xml);

        protected abstract void WriteItem(XmlWriter xml, T item, bool isLimited);

        public override bool HasError => hasError || this.Any(item => item.HasError);

        public void SetHasError(bool value)
        {
            hasError = value;
            OnPropertyChanged("HasError");
        }

        public void Read(XmlReader xml)
        {
            if (xml.IsEmptyElement)
            {
                xml.Read();
                return;
            }
            int depth = xml.Depth;
            while (xml.Read() && xml.Depth > depth)
            {
                if (xml.NodeType == XmlNodeType.Element && xml.Depth == depth + 1
                    && xml.Name.Equals(ItemName, StringComparison.InvariantCultureIgnoreCase))
                {
                    var item = ReadItem(xml);
                    if (item != null && !Contains(item))
                        Add(item);
                }
            }
        }

        public void Write(XmlWriter xml, bool isLimited = false)
        {
            xml.WriteStartElement(ElementName);
            foreach (var item in this)
                WriteItem(xml, item, isLimited);
            xml.WriteEndElement();
        }
    }

    public class PageDefinitionCollection : DefinitionCollection<PageDefinition>
    {
        public PageDefinitionCollection(IHierarchicalData parent) : base(parent)
        {
        }

        protected override string ElementName => "PageDefinitions";
        protected override string ItemName => "PageDefinition";
        protected override PageDefinition ReadItem(XmlReader xml) => new PageDefinition(xml, this);
        protected override void WriteItem(XmlWriter xml, PageDefinition item, bool isLimited) => item.Write(xml, isLimited);
    }

    /// <summary>A batch or document kind of the project, stored as one named element.</summary>
    public abstract class NamedDefinition : IndexingDefinition
    {
        protected NamedDefinition(ItemType kind) : base(kind)
        {
        }

        protected abstract string ElementName { get; }

        /// <summary>The page that starts a batch or document of this kind (its separator sheet) is taken out.</summary>
        public bool DeleteFirstPage { get; set; }

        public override void Read(XmlReader xml)
        {
            DisplayName = xml.GetAttribute("name");
            IsDefault = xml.GetAttribute("default") == "true";
            ResetCounter = xml.GetAttribute("resetCounter") == "true";
            DeleteFirstPage = xml.GetAttribute("deleteFirstPage") == "true";
            int depth = xml.Depth;
            while ((xml.Depth > depth || !xml.IsEmptyElement) && xml.Read() && xml.Depth > depth)
                if (xml.NodeType == XmlNodeType.Element)
                    // Each child in a reader of its own, which leaves this one on the child's end whatever follows it.
                    using (var child = xml.ReadSubtree())
                    {
                        child.Read();
                        base.Read(child);
                    }
        }

        public override void Write(XmlWriter xml, bool isLimited = false)
        {
            xml.WriteStartElement(ElementName);
            xml.WriteAttributeString("name", DisplayName ?? string.Empty);
            if (IsDefault)
                xml.WriteAttributeString("default", "true");
            if (ResetCounter)
                xml.WriteAttributeString("resetCounter", "true");
            if (DeleteFirstPage)
                xml.WriteAttributeString("deleteFirstPage", "true");
            base.Write(xml, isLimited);
            xml.WriteEndElement();
        }
    }

    /// <summary>A list of batch or document kinds.</summary>
    public abstract class NamedDefinitionCollection<T> : DefinitionCollection<T> where T : NamedDefinition, new()
    {
        protected NamedDefinitionCollection(IHierarchicalData parent) : base(parent)
        {
        }

        protected override T ReadItem(XmlReader xml)
        {
            var item = new T { Parent = this };
            item.Read(xml);
            return item;
        }

        protected override void WriteItem(XmlWriter xml, T item, bool isLimited) => item.Write(xml, isLimited);
    }

    /// <summary>A document kind of the project.</summary>
    public partial class DocumentDefinition : NamedDefinition
    {
        public DocumentDefinition() : base(ItemType.Document)
        {
        }

        protected override string ElementName => "DocumentDefinition";
    }

    public class DocumentDefinitionCollection : NamedDefinitionCollection<DocumentDefinition>
    {
        public DocumentDefinitionCollection(IHierarchicalData parent) : base(parent)
        {
        }

        protected override string ElementName => "DocumentDefinitions";
        protected override string ItemName => "DocumentDefinition";
    }

    /// <summary>A batch kind of the project.</summary>
    public partial class BatchDefinition : NamedDefinition
    {
        public BatchDefinition() : base(ItemType.Batch)
        {
        }

        protected override string ElementName => "BatchDefinition";
    }

    public class BatchDefinitionCollection : NamedDefinitionCollection<BatchDefinition>
    {
        public BatchDefinitionCollection(IHierarchicalData parent) : base(parent)
        {
        }

        protected override string ElementName => "BatchDefinitions";
        protected override string ItemName => "BatchDefinition";
    }

    /// <summary>A sample image of a definition, kept as a file of the project.</summary>
    public partial class ImageDefinition : HierarchicalData
    {
        public ImageDefinition()
        {
        }

        public ImageDefinition(string pathOnDisk, IHierarchicalData parent) : this(pathOnDisk)
        {
            Parent = parent;
        }

        public ImageDefinition(string pathOnDisk)
        {
            PathOnDisk = pathOnDisk;
            DisplayName = System.IO.Path.GetFileName(pathOnDisk);
        }

        public string PathOnDisk { get; set; }

        private Image image;

        public Image Image => image ?? (image = PathOnDisk != null && System.IO.File.Exists(PathOnDisk) ? new Image(PathOnDisk) : null);

        public void OnProjectPathChanged(string oldDir, string newDir)
        {
            if (PathOnDisk != null && oldDir != null && PathOnDisk.StartsWith(oldDir, StringComparison.InvariantCultureIgnoreCase))
            {
                PathOnDisk = newDir + PathOnDisk.Substring(oldDir.Length);
                image = null;
            }
        }
    }

    public class ImageDefinitionCollection : DefinitionCollection<ImageDefinition>
    {
        public ImageDefinitionCollection(IHierarchicalData parent) : base(parent)
        {
        }

        protected override string ElementName => "Images";
        protected override string ItemName => "Image";

        public new bool HasError
        {
            get => base.HasError;
            set => SetHasError(value);
        }

        private ImageDefinition currentImage;

        /// <summary>The image shown for the definition: the one chosen, else the first.</summary>
        public ImageDefinition CurrentImage
        {
            get => currentImage != null && Contains(currentImage) ? currentImage : this.FirstOrDefault();
            set => currentImage = value;
        }

        public void AddRange(IEnumerable<ImageDefinition> images)
        {
            foreach (var image in images)
                Add(image);
        }

        public ImageDefinition AddImage(string path)
        {
            var image = new ImageDefinition(path, this);
            Add(image);
            return image;
        }

        /// <summary>Copies images kept elsewhere into the sample folder and points them there.</summary>
        public void Upgrade(string sampleFolder)
        {
            Directory.CreateDirectory(sampleFolder);
            foreach (var image in this)
            {
                if (image.PathOnDisk == null || !File.Exists(image.PathOnDisk)
                    || string.Equals(Path.GetDirectoryName(image.PathOnDisk), sampleFolder, StringComparison.InvariantCultureIgnoreCase))
                    continue;
                string target = Path.Combine(sampleFolder, Path.GetFileName(image.PathOnDisk));
                File.Copy(image.PathOnDisk, target, true);
                image.PathOnDisk = target;
            }
        }

        /// <summary>Drops the images whose file is gone; true when one was dropped.</summary>
        public bool Cleanup(string sampleFolder)
        {
            var missing = this.Where(i => i.PathOnDisk == null || !File.Exists(i.PathOnDisk)).ToList();
            foreach (var image in missing)
                Remove(image);
            return missing.Count > 0;
        }

        protected override ImageDefinition ReadItem(XmlReader xml) =>
            new ImageDefinition(xml.GetAttribute("path")) { Parent = this };

        protected override void WriteItem(XmlWriter xml, ImageDefinition item, bool isLimited)
        {
            xml.WriteStartElement("Image");
            xml.WriteAttributeString("path", item.PathOnDisk ?? string.Empty);
            xml.WriteEndElement();
        }
    }
}

namespace CyvaTixApi
{
    using System;
    using System.Collections;
    using System.Collections.ObjectModel;
    using System.IO;
    using IPSxCore;

    /// <summary>The tree node standing for the fields of the batch (or document) definition.</summary>
    public abstract class FieldsDefinition : HierarchicalData
    {
        private readonly ObservableCollection<IHierarchicalData> children = new ObservableCollection<IHierarchicalData>();

        protected FieldsDefinition(IndexingDefinition definition)
        {
            Definition = definition;
            DisplayName = definition?.DisplayName;
        }

        /// <summary>The definition whose fields the node shows.</summary>
        public IndexingDefinition Definition { get; }

        public override IList Children => children;
    }

    public class BatchFieldsDefinition : FieldsDefinition
    {
        public BatchFieldsDefinition(IndexingDefinition definition) : base(definition)
        {
        }

        public new BatchDefinition Definition => base.Definition as BatchDefinition;
    }

    public class DocumentFieldsDefinition : FieldsDefinition
    {
        public DocumentFieldsDefinition(IndexingDefinition definition) : base(definition)
        {
        }

        public new DocumentDefinition Definition => base.Definition as DocumentDefinition;
    }

    /// <summary>The project file is of a version this program does not open.</summary>
    public class InvalidProjectVersionException : Exception
    {
        public InvalidProjectVersionException(string message) : base(message)
        {
        }
    }

    /// <summary>The settings of a data source plug-in of the project.</summary>
    public class DataSourceType : IPSxCore.Settings
    {
        public DataSourceType(PluginFactory factory) : base(factory)
        {
        }

        /// <summary>The data source plug-in's own settings (what its wizard edits).</summary>
        public IPSxCore.Settings Settings { get; set; }
    }

    public partial class ImageDefinition
    {
        /// <summary>Fingerprint of the sample (page recognition); null when not taken.</summary>
        public string Fingerprint { get; set; }

        /// <summary>Least confidence (percent) a page must reach to match the fingerprint.</summary>
        public int Confidence { get; set; }

        /// <summary>Copies the sample file into the folder and points the image there.</summary>
        public void Upgrade(string folder)
        {
            if (PathOnDisk == null || !File.Exists(PathOnDisk))
                return;
            Directory.CreateDirectory(folder);
            string target = Path.Combine(folder, Path.GetFileName(PathOnDisk));
            if (!string.Equals(Path.GetFullPath(target), Path.GetFullPath(PathOnDisk), StringComparison.InvariantCultureIgnoreCase))
                File.Copy(PathOnDisk, target, true);
            PathOnDisk = target;
        }
    }

    public partial class ImageDefinition
    {
        /// <summary>The turn (degrees) given to the sample image.</summary>
        public int OrientationInDegrees => Image?.Orientation ?? 0;

        /// <summary>The sample image's size, depth (bits per pixel) and resolution; false when it can't be read.</summary>
        public bool GetProperties(out int width, out int height, out int depth, out int resolution)
        {
            var image = Image;
            width = image?.Width ?? 0;
            height = image?.Height ?? 0;
            depth = image?.BitsPerPixel ?? 0;
            resolution = (int)(image?.Resolution ?? 0);
            return image != null;
        }
    }
}
