// Stand-in for the content-engine .NET API (FileNet.Api): a domain kept in a folder. The connection URI
// names the folder (a file: URI or an absolute path). Its domain.xml holds
//   <domain name><user name password/></domain>        (the accounts the process token is checked against)
// and each subfolder holding a store.xml is an object store:
//   <store name>
//     <class symbolicName name super hidden instances persistent>
//       <property symbolicName displayName type cardinality hidden readOnly systemOwned systemGenerated required/></class>
//     <folder id class name parent><property name type>value</property></folder>   (a list property holds <value> items)
//     <document id series class major minor current reservation checkedout state><property/><content name type file/></document>
//     <containment folder series name/>
// with the documents' content in content/. Every Save writes store.xml back at once.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Xml.Linq;
using FileNet.Api.Collection;
using FileNet.Api.Constants;
using FileNet.Api.Exception;
using FileNet.Api.Meta;
using FileNet.Api.Property;
using FileNet.Api.Util;

namespace FileNet.Api.Core
{
    internal class ConnectionObject : IConnection
    {
        public ConnectionObject(string uri)
        {
            URI = uri;
        }

        public string URI { get; }
    }

    internal class DomainObject : IDomain
    {
        const string FileName = "domain.xml";
        readonly List<ObjectStore> _stores;

        DomainObject(string folder, XElement root)
        {
            Name = (string) root.Attribute("name");
            _stores = Directory.GetDirectories(folder).Where(d => File.Exists(Path.Combine(d, ObjectStore.FileName)))
                .OrderBy(d => d, StringComparer.Ordinal).Select(d => new ObjectStore(d)).ToList();
        }

        public string Name { get; }
        public IObjectStoreSet ObjectStores => new EngineList(_stores);

        /// <summary>Opens the domain the URI names for the user of the process token.</summary>
        internal static DomainObject Open(string uri)
        {
            Uri location;
            try
            {
                location = new Uri(uri);
            }
            catch (UriFormatException e)
            {
                throw new EngineRuntimeException("The URI " + uri + " is not valid.", e);
            }
            string file = location.IsFile ? Path.Combine(location.LocalPath, FileName) : null;
            if (file == null || !File.Exists(file))
                throw new EngineRuntimeException("No content engine answers at " + uri + ".",
                    new WebException("The remote server could not be reached: " + uri, WebExceptionStatus.ConnectFailure));
            XElement root = XDocument.Load(file).Root;
            UsernameTokenCheck(root);
            return new DomainObject(location.LocalPath, root);
        }

        static void UsernameTokenCheck(XElement root)
        {
            var token = UserContext.Token;
            if (token == null || !root.Elements("user").Any(u =>
                    string.Equals((string) u.Attribute("name"), token.Username, StringComparison.OrdinalIgnoreCase) &&
                    (string) u.Attribute("password") == token.Password))
                throw new EngineRuntimeException("The user is not authenticated.");
        }
    }

    internal class ObjectStore : IObjectStore
    {
        internal const string FileName = "store.xml";
        internal readonly string Folder;
        internal readonly XDocument Document;

        internal ObjectStore(string folder)
        {
            Folder = folder;
            Document = XDocument.Load(Path.Combine(folder, FileName));
            // Every store has its root folder.
            if (!Root.Elements("folder").Any(f => f.Attribute("parent") == null))
                Root.Add(new XElement("folder", new XAttribute("id", new Id(Guid.NewGuid())), new XAttribute("class", "Folder"), new XAttribute("name", "")));
        }

        internal XElement Root => Document.Root;
        internal string ContentFolder => Path.Combine(Folder, "content");

        public string Name => (string) Root.Attribute("name") ?? Path.GetFileName(Folder);
        public string DisplayName => Name;
        public IClassDescriptionSet ClassDescriptions => new EngineList(Root.Elements("class").Select(c => new ClassDescriptionObject(this, c)));

        internal void Write() => Document.Save(Path.Combine(Folder, FileName));

        internal static EngineRuntimeException NotFound(string what) =>
            new EngineRuntimeException("The requested item was not found: " + what + ".");

        internal ClassDescriptionObject GetClass(string key)
        {
            XElement element = Root.Elements("class").FirstOrDefault(c =>
                string.Equals((string) c.Attribute("symbolicName"), key, StringComparison.OrdinalIgnoreCase) ||
                string.Equals((string) c.Attribute("id"), key, StringComparison.OrdinalIgnoreCase));
            if (element == null)
                throw NotFound("class " + key);
            return new ClassDescriptionObject(this, element);
        }

        internal XElement Find(string kind, Id id) =>
            Root.Elements(kind).FirstOrDefault(e => (string) e.Attribute("id") == id.ToString());

        internal XElement RootFolder => Root.Elements("folder").First(f => f.Attribute("parent") == null);

        internal IEnumerable<XElement> SubFolders(XElement folder) =>
            Root.Elements("folder").Where(f => (string) f.Attribute("parent") == (string) folder.Attribute("id"));

        internal IEnumerable<XElement> Containments(XElement folder) =>
            Root.Elements("containment").Where(c => (string) c.Attribute("folder") == (string) folder.Attribute("id"));

        internal XElement CurrentVersion(string series) =>
            Root.Elements("document").FirstOrDefault(d => (string) d.Attribute("series") == series && (bool?) d.Attribute("current") == true);

        /// <summary>The folder at a path such as "/a/b"; null when there is none.</summary>
        internal XElement FolderAt(string path)
        {
            XElement folder = RootFolder;
            foreach (string name in (path ?? "").Split(new[] {'/'}, StringSplitOptions.RemoveEmptyEntries))
            {
                folder = SubFolders(folder).FirstOrDefault(f => string.Equals((string) f.Attribute("name"), name, StringComparison.OrdinalIgnoreCase));
                if (folder == null)
                    return null;
            }
            return folder;
        }

        /// <summary>The current version of the document filed at a path such as "/a/b/name"; null when there is none.</summary>
        internal XElement DocumentAt(string path)
        {
            int slash = (path ?? "").LastIndexOf('/');
            XElement folder = slash < 0 ? null : FolderAt(path.Substring(0, slash));
            XElement containment = folder == null ? null : Containments(folder).FirstOrDefault(c =>
                string.Equals((string) c.Attribute("name"), path.Substring(slash + 1), StringComparison.OrdinalIgnoreCase));
            return containment == null ? null : CurrentVersion((string) containment.Attribute("series"));
        }
    }

    internal class ClassDescriptionObject : IClassDescription
    {
        readonly ObjectStore _store;
        readonly XElement _element;

        internal ClassDescriptionObject(ObjectStore store, XElement element)
        {
            _store = store;
            _element = element;
        }

        public string SymbolicName => (string) _element.Attribute("symbolicName");
        public string Name => (string) _element.Attribute("name") ?? SymbolicName;
        public IClassDescription SuperclassDescription =>
            _element.Attribute("super") == null ? null : _store.GetClass((string) _element.Attribute("super"));
        public bool? IsHidden => (bool?) _element.Attribute("hidden") ?? false;
        public bool? AllowsInstances => (bool?) _element.Attribute("instances") ?? true;
        public bool? IsPersistent => (bool?) _element.Attribute("persistent") ?? true;

        /// <summary>The properties of the superclasses first, then the class's own.</summary>
        public IPropertyDescriptionList PropertyDescriptions => new EngineList(Properties());

        internal IEnumerable<PropertyDescriptionObject> Properties()
        {
            var inherited = ((ClassDescriptionObject) SuperclassDescription)?.Properties() ?? Enumerable.Empty<PropertyDescriptionObject>();
            return inherited.Concat(_element.Elements("property").Select(p => new PropertyDescriptionObject(p)));
        }

        internal PropertyDescriptionObject Property(string name) =>
            Properties().FirstOrDefault(p => string.Equals(p.SymbolicName, name, StringComparison.OrdinalIgnoreCase));
    }

    internal class PropertyDescriptionObject : IPropertyDescription
    {
        readonly XElement _element;

        internal PropertyDescriptionObject(XElement element)
        {
            _element = element;
        }

        public string SymbolicName => (string) _element.Attribute("symbolicName");
        public string DisplayName => (string) _element.Attribute("displayName") ?? SymbolicName;
        public TypeID DataType => (TypeID) Enum.Parse(typeof(TypeID), (string) _element.Attribute("type") ?? "STRING", true);
        public Cardinality Cardinality => (Cardinality) Enum.Parse(typeof(Cardinality), (string) _element.Attribute("cardinality") ?? "SINGLE", true);
        public bool? IsHidden => Flag("hidden");
        public bool? IsReadOnly => Flag("readOnly");
        public bool? IsSystemOwned => Flag("systemOwned");
        public bool? IsSystemGenerated => Flag("systemGenerated");
        public bool? IsValueRequired => Flag("required");

        bool? Flag(string name) => (bool?) _element.Attribute(name) ?? false;
    }

    /// <summary>Objects saved together: each added object is saved again when the batch is sent.</summary>
    public class UpdatingBatch
    {
        readonly RefreshMode _refreshMode;
        readonly List<IIndependentlyPersistableObject> _objects = new List<IIndependentlyPersistableObject>();

        UpdatingBatch(RefreshMode refreshMode)
        {
            _refreshMode = refreshMode;
        }

        public static UpdatingBatch CreateUpdatingBatchInstance(IDomain domain, RefreshMode refreshMode) => new UpdatingBatch(refreshMode);

        public void Add(IIndependentlyPersistableObject pendingObject, PropertyFilter filter) => _objects.Add(pendingObject);

        public void UpdateBatch()
        {
            foreach (var pending in _objects)
                pending.Save(_refreshMode);
            _objects.Clear();
        }
    }

    public static class Factory
    {
        static ObjectStore Store(IObjectStore store) => (ObjectStore) store;

        public static class Connection
        {
            public static IConnection GetConnection(string uri) => new ConnectionObject(uri);
        }

        public static class Domain
        {
            public static IDomain FetchInstance(IConnection connection, string name, PropertyFilter filter) => DomainObject.Open(connection.URI);
        }

        public static class Folder
        {
            public static IFolder CreateInstance(IObjectStore store, string classId) =>
                new FolderObject(Store(store), null, Store(store).GetClass(classId).SymbolicName);

            public static IFolder FetchInstance(IObjectStore store, string path, PropertyFilter filter) =>
                FolderObject.Of(Store(store), Store(store).FolderAt(path)) ?? throw ObjectStore.NotFound(path);

            public static IFolder FetchInstance(IObjectStore store, Id id, PropertyFilter filter) =>
                FolderObject.Of(Store(store), Store(store).Find("folder", id)) ?? throw ObjectStore.NotFound(id.ToString());

            /// <summary>The folder of that id, or null when the store holds none.</summary>
            public static IFolder GetInstance(IObjectStore store, string classId, Id id) =>
                FolderObject.Of(Store(store), Store(store).Find("folder", id));
        }

        public static class Document
        {
            public static IDocument CreateInstance(IObjectStore store, string classId) =>
                new DocumentObject(Store(store), null, Store(store).GetClass(classId).SymbolicName);

            public static IDocument FetchInstance(IObjectStore store, string path, PropertyFilter filter) =>
                DocumentObject.Of(Store(store), Store(store).DocumentAt(path)) ?? throw ObjectStore.NotFound(path);

            public static IDocument FetchInstance(IObjectStore store, Id id, PropertyFilter filter) =>
                DocumentObject.Of(Store(store), Store(store).Find("document", id)) ?? throw ObjectStore.NotFound(id.ToString());

            /// <summary>The document of that id, or null when the store holds none.</summary>
            public static IDocument GetInstance(IObjectStore store, string classId, Id id) =>
                DocumentObject.Of(Store(store), Store(store).Find("document", id));
        }

        public static class ClassDescription
        {
            public static IClassDescription FetchInstance(IObjectStore store, string classId, PropertyFilter filter) => Store(store).GetClass(classId);
            public static IClassDescription FetchInstance(IObjectStore store, Id id, PropertyFilter filter) => Store(store).GetClass(id.ToString());
        }

        public static class ContentTransfer
        {
            public static IContentTransfer CreateInstance() => new ContentTransferObject(null, null);
        }

        public static class ContentElement
        {
            public static IContentElementList CreateList() => new EngineList();
        }

        public static class Integer32List
        {
            public static IInteger32List CreateList() => new EngineList();
        }

        public static class DateTimeList
        {
            public static IDateTimeList CreateList() => new EngineList();
        }

        public static class Float64List
        {
            public static IFloat64List CreateList() => new EngineList();
        }

        public static class BooleanList
        {
            public static IBooleanList CreateList() => new EngineList();
        }

        public static class IdList
        {
            public static IIdList CreateList() => new EngineList();
        }

        public static class StringList
        {
            public static IStringList CreateList() => new EngineList();
        }
    }
}
