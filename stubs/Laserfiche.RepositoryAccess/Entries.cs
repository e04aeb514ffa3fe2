// Stand-in for the repository SDK's RepositoryAccess: folders and documents (entries of
// repository.xml, see Repository.cs), their templates, fields, tags, locks and versions.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Laserfiche.RepositoryAccess
{
    public class EntryInfo
    {
        internal readonly Session Session;
        internal readonly XElement Element;
        string _template;
        FieldValueCollection _values;

        internal EntryInfo(Session session, XElement element)
        {
            Session = session;
            Element = element;
        }

        internal static EntryInfo Create(Session session, XElement element) =>
            (string) element.Attribute("type") == "Folder" ? new FolderInfo(session, element)
            : (string) element.Attribute("type") == "Document" ? new DocumentInfo(session, element)
            : new EntryInfo(session, element);

        internal Repository Store => Session.Check();

        public int Id => Repository.Int(Element, "id");
        public string Name => Id == 1 ? "" : (string) Element.Attribute("name");
        public string Path => Store.PathOf(Element);
        public EntryType EntryType => (EntryType) Enum.Parse(typeof(EntryType), (string) Element.Attribute("type"));
        public string TemplateName => (string) Element.Attribute("template") ?? "";

        /// <summary>Gives the entry a template and values for its fields, kept at Save.</summary>
        public void SetTemplate(string templateName, FieldValueCollection values)
        {
            _template = templateName;
            _values = values;
        }

        /// <summary>Writes the template and field values: each field must belong to the template and take its values.</summary>
        public void Save()
        {
            if (_template == null)
                return;
            var template = Store.Document.Root.Elements("template").FirstOrDefault(t => (string) t.Attribute("name") == _template)
                ?? throw new ObjectNotFoundException("Template " + _template + " does not exist");
            var fields = template.Elements("field").Select(f => Store.Find("field", Repository.Int(f, "id"), "Field")).ToList();
            var written = new List<XElement>();
            foreach (var value in _values?.Values ?? new Dictionary<string, List<object>>())
            {
                var field = fields.FirstOrDefault(f => (string) f.Attribute("name") == value.Key)
                    ?? throw new ArgumentException("Field " + value.Key + " is not in template " + _template);
                var info = new FieldInfo(Session, field);
                if (value.Value.Count > 1 && !info.IsMultiValue)
                    throw new ArgumentException("Field " + value.Key + " takes one value");
                foreach (var v in value.Value)
                {
                    var text = v is DateTime d ? d.ToString("s", CultureInfo.InvariantCulture) : Convert.ToString(v, CultureInfo.InvariantCulture);
                    if (info.FieldType == FieldType.ListValues && !info.GetItemList().Contains(text))
                        throw new ArgumentException("\"" + text + "\" is not a value of list field " + value.Key);
                    written.Add(new XElement("field", new XAttribute("name", value.Key), text));
                }
            }
            Element.Elements("field").Remove();
            Element.SetAttributeValue("template", _template);
            Element.Add(written);
            Store.Save();
            _template = null;
        }

        public void AssignTag(TagInfo tag, string comment)
        {
            Element.Elements("tag").Where(t => Repository.Int(t, "id") == tag.Id).Remove();
            Element.Add(new XElement("tag", new XAttribute("id", tag.Id), new XAttribute("comment", comment ?? "")));
            Store.Save();
        }
    }

    public class FolderInfo : EntryInfo
    {
        internal FolderInfo(Session session, XElement element) : base(session, element) { }

        public FolderListing OpenFolderListing(EntryListingSettings settings) =>
            new FolderListing(Store.Children(Id).OrderBy(e => (string) e.Attribute("name"), StringComparer.OrdinalIgnoreCase)
                .Select(e => Create(Session, e)).ToList());
    }

    public class DocumentInfo : EntryInfo
    {
        internal DocumentInfo(Session session, XElement element) : base(session, element) { }

        bool Flag(string name) => (bool?) Element.Attribute(name) == true;

        void Set(string name, object value)
        {
            Element.SetAttributeValue(name, value);
            Store.Save();
        }

        public bool IsUnderVersionControl => Flag("versioned");
        public bool IsCheckedOut => Flag("checkedout");
        public bool IsPersistentlyLocked => Flag("persistent");

        public void PutUnderVersionControl()
        {
            Set("versioned", true);
            if (Element.Attribute("version") == null)
                Set("version", 1);
        }

        public void Lock(LockType lockType) => Set("locked", Session.UserName);

        public void LockPersistently(string comment)
        {
            Set("locked", Session.UserName);
            Set("persistent", true);
        }

        public void Unlock()
        {
            Element.SetAttributeValue("locked", null);
            Set("persistent", null);
        }

        public void CheckOut()
        {
            if (!IsUnderVersionControl)
                throw new InvalidOperationException("Document " + Id + " is not under version control");
            if (IsCheckedOut)
                throw new InvalidOperationException("Document " + Id + " is already checked out");
            Set("checkedout", true);
        }

        /// <summary>Ends the check-out; the document's content becomes its next version.</summary>
        public void CheckIn()
        {
            if (!IsCheckedOut)
                throw new InvalidOperationException("Document " + Id + " is not checked out");
            Element.SetAttributeValue("checkedout", null);
            Set("version", Repository.Int(Element, "version") + 1);
        }

        void CheckLock()
        {
            if ((string) Element.Attribute("locked") != Session.UserName)
                throw new InvalidOperationException("Document " + Id + " must be locked to be changed");
        }

        /// <summary>The stream the electronic file is written to (files/&lt;id&gt;/edoc).</summary>
        public Stream WriteEdoc(string mimeType, long length)
        {
            CheckLock();
            Directory.CreateDirectory(Store.FilesOf(Id));
            Set("edoc", mimeType ?? "application/octet-stream");
            return new FileStream(System.IO.Path.Combine(Store.FilesOf(Id), "edoc"), FileMode.Create);
        }

        /// <summary>Stores the image as the next page (files/&lt;id&gt;/&lt;n&gt;.&lt;ext&gt;).</summary>
        internal void AddPage(string image)
        {
            CheckLock();
            Directory.CreateDirectory(Store.FilesOf(Id));
            var page = Repository.Int(Element, "pages") + 1;
            File.Copy(image, System.IO.Path.Combine(Store.FilesOf(Id), page + System.IO.Path.GetExtension(image)), true);
            Set("pages", page);
        }
    }

    public class EntryListingSettings
    {
    }

    public class FolderListing
    {
        readonly List<EntryInfo> _rows;

        internal FolderListing(List<EntryInfo> rows) => _rows = rows;

        public int RowCount => _rows.Count;

        /// <summary>The entry in the given row, counted from 1.</summary>
        public EntryInfo GetEntryInfo(int row) => _rows[row - 1];
    }

    public static class Entry
    {
        public static EntryInfo GetEntryInfo(int id, Session session) =>
            EntryInfo.Create(session, session.Check().Entry(id) ?? throw new ObjectNotFoundException("Entry " + id + " does not exist"));

        /// <summary>The folder's entry of this name and type.</summary>
        internal static EntryInfo Child(FolderInfo parent, string name, EntryType type, Session session) =>
            session.Check().Child(parent.Id, name) is XElement e && (string) e.Attribute("type") == type.ToString()
                ? EntryInfo.Create(session, e)
                : throw new ObjectNotFoundException("No " + type.ToString().ToLower() + " " + name + " in " + parent.Path);
    }

    public static class Folder
    {
        public static FolderInfo GetRootFolder(Session session) => GetFolderInfo(1, session);

        public static FolderInfo GetFolderInfo(int id, Session session) =>
            Entry.GetEntryInfo(id, session) as FolderInfo ?? throw new ObjectNotFoundException("Entry " + id + " is not a folder");

        public static FolderInfo GetFolderInfo(FolderInfo parent, string name, Session session) =>
            (FolderInfo) Entry.Child(parent, name, EntryType.Folder, session);

        public static int Create(FolderInfo parent, string name, EntryNameOption option, Session session) =>
            session.Check().Create(parent.Id, name, "Folder", option);
    }

    public static class Document
    {
        public static DocumentInfo GetDocumentInfo(int id, Session session) =>
            Entry.GetEntryInfo(id, session) as DocumentInfo ?? throw new ObjectNotFoundException("Entry " + id + " is not a document");

        public static DocumentInfo GetDocumentInfo(FolderInfo parent, string name, Session session) =>
            (DocumentInfo) Entry.Child(parent, name, EntryType.Document, session);

        public static int Create(FolderInfo parent, string name, EntryNameOption option, Session session) =>
            session.Check().Create(parent.Id, name, "Document", option);
    }

    public class TemplateInfo
    {
        readonly Session _session;
        readonly XElement _element;

        internal TemplateInfo(Session session, XElement element)
        {
            _session = session;
            _element = element;
        }

        public int Id => Repository.Int(_element, "id");
        public string Name => (string) _element.Attribute("name");

        public IEnumerable<FieldInfo> Fields =>
            _element.Elements("field").Select(f => new FieldInfo(_session, _session.Check().Find("field", Repository.Int(f, "id"), "Field"))).ToList();

        public bool IsFieldRequiredForTemplate(string fieldName) =>
            _element.Elements("field").Any(f => (bool?) f.Attribute("required") == true &&
                (string) _session.Check().Find("field", Repository.Int(f, "id"), "Field").Attribute("name") == fieldName);
    }

    public static class Template
    {
        public static TemplateInfo GetInfo(int id, Session session) => new TemplateInfo(session, session.Check().Find("template", id, "Template"));

        public static IEnumerable<TemplateInfo> EnumAll(Session session) =>
            session.Check().Document.Root.Elements("template").Select(t => new TemplateInfo(session, t)).ToList();
    }

    public class FieldInfo
    {
        readonly XElement _element;

        internal FieldInfo(Session session, XElement element) => _element = element;

        public int Id => Repository.Int(_element, "id");
        public string Name => (string) _element.Attribute("name");
        public FieldType FieldType => (FieldType) Enum.Parse(typeof(FieldType), (string) _element.Attribute("type") ?? "AlphaNumeric");
        public bool IsRequired => (bool?) _element.Attribute("required") == true;
        public bool IsMultiValue => (bool?) _element.Attribute("multi") == true;
        public object DefaultValue => (string) _element.Attribute("default");

        public FieldItemList GetItemList() => new FieldItemList(_element.Elements("item").Select(i => i.Value));
    }

    public static class Field
    {
        public static FieldInfo GetInfo(int id, Session session) => new FieldInfo(session, session.Check().Find("field", id, "Field"));
    }

    public class FieldItemList : IEnumerable<string>
    {
        readonly List<string> _items;

        internal FieldItemList(IEnumerable<string> items) => _items = items.ToList();

        public IEnumerator<string> GetEnumerator() => _items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>Field values by field name, handed to SetTemplate.</summary>
    public class FieldValueCollection
    {
        internal readonly Dictionary<string, List<object>> Values = new Dictionary<string, List<object>>();

        public void Add(string fieldName, object value) => Values[fieldName] = new List<object> { value };

        public void AppendValues(string fieldName, object[] values)
        {
            if (!Values.TryGetValue(fieldName, out var list))
                Values[fieldName] = list = new List<object>();
            list.AddRange(values);
        }
    }

    public class TagInfo
    {
        internal TagInfo(XElement element)
        {
            Id = Repository.Int(element, "id");
            Name = (string) element.Attribute("name");
        }

        public int Id { get; }
        public string Name { get; }
    }

    public static class Tag
    {
        public static TagInfo GetInfo(int id, Session session) => new TagInfo(session.Check().Find("tag", id, "Tag"));
    }
}
