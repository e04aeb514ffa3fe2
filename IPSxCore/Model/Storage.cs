using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;

namespace IPSxCore
{
    /// <summary>
    /// Keeps a document tree in the batch cache file of a project: one Node element per node (its
    /// kind, name, id, type and flags), its field values, and its image file relative to the
    /// cache directory. Item.Serialization says which parts are written and read.
    /// </summary>
    public static class Storage
    {
        private const string RootElement = "Nodes";
        private const string NodeElement = "Node";
        private const string FieldElement = "Field";

        /// <summary>The directory of the cache file last saved or loaded; image paths are kept relative to it.</summary>
        private static string cacheDirectory;

        /// <summary>Writes the children of root (and all below) to path.</summary>
        public static void Save(Node root, string path)
        {
            Save(root.Children, path);
        }

        /// <summary>Writes the nodes (and all below) to path.</summary>
        public static void Save(IEnumerable<Node> nodes, string path)
        {
            var directory = Path.GetDirectoryName(Path.GetFullPath(path));
            Directory.CreateDirectory(directory);
            cacheDirectory = directory;
            var temp = path + ".tmp";
            var settings = new XmlWriterSettings { Indent = true };
            using (var writer = XmlWriter.Create(temp, settings))
            {
                writer.WriteStartElement(RootElement);
                writer.WriteAttributeString("version", "1");
                foreach (var child in nodes)
                    Write(writer, child, directory);
                writer.WriteEndElement();
            }
            if (File.Exists(path)) File.Delete(path);
            File.Move(temp, path);
        }

        /// <summary>
        /// Reads the nodes of path under root. Unless keepExisting, root's children are dropped
        /// first. A missing file raises FileNotFoundException.
        /// </summary>
        public static void Load(Node root, string path, bool keepExisting)
        {
            if (!File.Exists(path)) throw new FileNotFoundException("No batch cache file", path);
            var directory = Path.GetDirectoryName(Path.GetFullPath(path));
            cacheDirectory = directory;
            if (!keepExisting) root.ClearChildren();
            var document = new XmlDocument();
            document.Load(path);
            foreach (var element in document.DocumentElement.ChildNodes.OfType<XmlElement>().Where(e => e.Name == NodeElement))
                root.Insert(Read(element, directory), root.Children.Count, false);
        }

        /// <summary>Points the image files of the open tree at a cache directory that moved.</summary>
        public static void UpdatePaths(string newDirectory)
        {
            var old = cacheDirectory;
            foreach (var image in Node.Master.EnumerateChildren.Select(n => n.Item).OfType<Image>())
            {
                if (image.PathOnDisk == null) continue;
                var relative = old != null && image.PathOnDisk.StartsWith(old, StringComparison.OrdinalIgnoreCase)
                    ? image.PathOnDisk.Substring(old.Length).TrimStart('\\', '/')
                    : Path.GetFileName(image.PathOnDisk);
                image.SetPath(Path.Combine(newDirectory, relative));
            }
            cacheDirectory = newDirectory;
        }

        private static void Write(XmlWriter writer, Node node, string directory)
        {
            var serialization = Item.Serialization;
            writer.WriteStartElement(NodeElement);
            writer.WriteAttributeString("type", node.Type.ToString());
            writer.WriteAttributeString("name", node.Name ?? string.Empty);
            if (node.Item != null)
                writer.WriteAttributeString("id", node.Item.Guid.ToString());
            if (node.Item is ItemWithFields withFields && withFields.Kind != null)
                writer.WriteAttributeString("kind", withFields.Kind);
            if ((serialization & Serialization.Properties) != 0)
            {
                writer.WriteAttributeString("deleted", XmlConvert.ToString(node.IsDeleted));
                writer.WriteAttributeString("exported", XmlConvert.ToString(node.IsExported));
                writer.WriteAttributeString("front", XmlConvert.ToString(node.IsFront));
                writer.WriteAttributeString("attached", XmlConvert.ToString(node.Item?.IsAttached == true));
                writer.WriteAttributeString("color", node.Color.ToString());
                writer.WriteAttributeString("counter", XmlConvert.ToString(node.Counter));
            }
            if (node.Item is Image image && image.PathOnDisk != null && (serialization & Serialization.Images) != 0)
            {
                var full = Path.GetFullPath(image.PathOnDisk);
                var relative = full.StartsWith(directory + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase)
                    ? full.Substring(directory.Length + 1) : full;
                writer.WriteAttributeString("path", relative);
                if (image.Resolution > 0)
                    writer.WriteAttributeString("dpi", XmlConvert.ToString(image.Resolution));
                if (image.Orientation != 0)
                    writer.WriteAttributeString("orientation", XmlConvert.ToString(image.Orientation));
            }
            if (node.Item is ItemWithFields item && item.Fields != null && (serialization & Serialization.Fields) != 0)
            {
                foreach (var field in item.Fields.Where(f => f.Value != null))
                {
                    writer.WriteStartElement(FieldElement);
                    writer.WriteAttributeString("name", field.Name);
                    writer.WriteAttributeString("type", field.Value.GetType().Name);
                    writer.WriteAttributeString("value", ToText(field.Value));
                    if (field.IsOverruled)
                        writer.WriteAttributeString("overruled", "true");
                    writer.WriteEndElement();
                }
            }
            foreach (var child in node.Children)
                Write(writer, child, directory);
            writer.WriteEndElement();
        }

        private static Node Read(XmlElement element, string directory)
        {
            var serialization = Item.Serialization;
            var type = (ItemType)Enum.Parse(typeof(ItemType), element.GetAttribute("type"));
            var name = element.GetAttribute("name");
            var item = CreateItem(type, name);
            var node = new Node(type, name) { Item = item };
            if (item != null && Guid.TryParse(element.GetAttribute("id"), out var id))
                item.Guid = id;
            if ((serialization & Serialization.Properties) != 0 && element.HasAttribute("deleted"))
            {
                node.IsDeleted = XmlConvert.ToBoolean(element.GetAttribute("deleted"));
                node.IsExported = XmlConvert.ToBoolean(element.GetAttribute("exported"));
                node.IsFront = XmlConvert.ToBoolean(element.GetAttribute("front"));
                if (item != null)
                    item.IsAttached = element.GetAttribute("attached") == "true";
                node.Color = (NodeColor)Enum.Parse(typeof(NodeColor), element.GetAttribute("color"));
                node.Counter = XmlConvert.ToInt32(element.GetAttribute("counter"));
            }
            if (item is Image image && element.HasAttribute("path") && (serialization & Serialization.Images) != 0)
            {
                image.PathOnDisk = Path.Combine(directory, element.GetAttribute("path"));
                if (element.HasAttribute("dpi"))
                    image.SetResolution(XmlConvert.ToSingle(element.GetAttribute("dpi")));
                if (element.HasAttribute("orientation"))
                    image.SetOrientation(XmlConvert.ToInt32(element.GetAttribute("orientation")));
            }
            var fields = element.ChildNodes.OfType<XmlElement>().Where(e => e.Name == FieldElement).ToList();
            if (item is ItemWithFields withFields)
            {
                var kind = element.GetAttribute("kind");
                var indexingType = TypesContext.Find(type, kind);
                if (indexingType == null && (kind.Length > 0 || fields.Count > 0))
                {
                    // The project no longer knows the type: its fields are kept as text fields.
                    indexingType = new IndexingType(type, kind);
                    foreach (var field in fields)
                        indexingType.Fields.Add(new FieldDescriptor(field.GetAttribute("name"), Types.Text));
                }
                if (indexingType != null)
                    withFields.IndexingType = indexingType;
                if ((serialization & Serialization.Fields) != 0)
                {
                    foreach (var fieldElement in fields)
                    {
                        var field = withFields[fieldElement.GetAttribute("name")];
                        if (field == null) continue;
                        field.Value = FromText(fieldElement.GetAttribute("value"), fieldElement.GetAttribute("type"));
                        if (fieldElement.GetAttribute("overruled") == "true")
                            field.OverruleValidation();
                    }
                }
            }
            foreach (var child in element.ChildNodes.OfType<XmlElement>().Where(e => e.Name == NodeElement))
                node.Insert(Read(child, directory), node.Children.Count, false);
            return node;
        }

        private static Item CreateItem(ItemType type, string name)
        {
            switch (type)
            {
                case ItemType.Batch:
                    return new Batch(name);
                case ItemType.Folder:
                    return new Folder(type, name);
                case ItemType.Document:
                case ItemType.FingerprintedDocument:
                    return new Document(name) { Type = type };
                case ItemType.Page:
                    return new Page(name);
                case ItemType.Image:
                    return new Image { Name = name };
                default:
                    return null;
            }
        }

        private static string ToText(object value)
        {
            switch (value)
            {
                case DateTime date:
                    return XmlConvert.ToString(date, XmlDateTimeSerializationMode.RoundtripKind);
                case bool flag:
                    return XmlConvert.ToString(flag);
                case IFormattable formattable:
                    return formattable.ToString(null, CultureInfo.InvariantCulture);
                default:
                    return value.ToString();
            }
        }

        private static object FromText(string text, string typeName)
        {
            switch (typeName)
            {
                case "DateTime":
                    return XmlConvert.ToDateTime(text, XmlDateTimeSerializationMode.RoundtripKind);
                case "Boolean":
                    return XmlConvert.ToBoolean(text);
                case "Int32":
                    return int.Parse(text, CultureInfo.InvariantCulture);
                case "Int64":
                    return long.Parse(text, CultureInfo.InvariantCulture);
                case "Double":
                    return double.Parse(text, CultureInfo.InvariantCulture);
                case "Decimal":
                    return decimal.Parse(text, CultureInfo.InvariantCulture);
                default:
                    return text;
            }
        }
    }
}
