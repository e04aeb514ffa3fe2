// Stand-in for the content-engine .NET API (FileNet.Api): folders, documents (versions, reservations,
// content) and containment, each kept as an element of its store's store.xml (see Domain.cs). What is
// set on an object is sent with its next Save.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using FileNet.Api.Collection;
using FileNet.Api.Constants;
using FileNet.Api.Exception;
using FileNet.Api.Meta;
using FileNet.Api.Property;
using FileNet.Api.Util;

namespace FileNet.Api.Core
{
    internal abstract class EngineObject : IIndependentlyPersistableObject, IProperties
    {
        protected readonly ObjectStore Store;
        internal XElement Element;
        readonly string _class;
        readonly Id _id;
        readonly Dictionary<string, object> _pending = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        bool _delete;

        protected EngineObject(ObjectStore store, XElement element, string className)
        {
            Store = store;
            Element = element;
            _class = element == null ? className : (string) element.Attribute("class");
            _id = element == null ? new Id(Guid.NewGuid()) : new Id((string) element.Attribute("id"));
        }

        protected abstract string Kind { get; }
        public abstract string Name { get; }
        public Id Id => _id;
        public IProperties Properties => this;
        public IClassDescription ClassDescription => Store.GetClass(_class);

        public object this[string name]
        {
            get => _pending.TryGetValue(name, out object value) ? value : PropertyElement(name)?.Value;
            set
            {
                if (((ClassDescriptionObject) ClassDescription).Property(name) == null)
                    throw new EngineRuntimeException("The property " + name + " is not defined on class " + _class + ".");
                _pending[name] = value;
            }
        }

        protected XElement PropertyElement(string name) =>
            Element?.Elements("property").FirstOrDefault(p => string.Equals((string) p.Attribute("name"), name, StringComparison.OrdinalIgnoreCase));

        public void Delete() => _delete = true;

        public void Save(RefreshMode refreshMode)
        {
            if (_delete)
            {
                if (Element != null)
                    Remove();
                Element = null;
            }
            else
            {
                bool created = Element == null;
                if (created)
                    Element = new XElement(Kind, new XAttribute("id", _id), new XAttribute("class", _class));
                OnSave(created);
                foreach (var property in _pending)
                {
                    PropertyElement(property.Key)?.Remove();
                    Element.Add(ToXml(property.Key, property.Value));
                }
                _pending.Clear();
                if (created)
                    Store.Root.Add(Element);
            }
            Store.Write();
        }

        /// <summary>Writes what was set on the object into its element (new when created).</summary>
        protected abstract void OnSave(bool created);

        protected abstract void Remove();

        /// <summary>The copy of the values set so far, for a reservation.</summary>
        protected void CopyPropertiesTo(EngineObject target)
        {
            foreach (XElement property in Element.Elements("property"))
                target.Element.Add(new XElement(property));
            foreach (var property in _pending)
                target._pending[property.Key] = property.Value;
        }

        static XElement ToXml(string name, object value)
        {
            var element = new XElement("property", new XAttribute("name", name));
            if (value is IList list)
            {
                foreach (object item in list)
                    element.Add(new XElement("value", Text(item)));
                value = list.Count > 0 ? list[0] : null;
            }
            else
                element.Value = Text(value);
            if (value != null)
                element.SetAttributeValue("type", value.GetType().Name);
            return element;
        }

        static string Text(object value) =>
            value is DateTime date ? date.ToString("o", CultureInfo.InvariantCulture)
            : value is double number ? number.ToString("R", CultureInfo.InvariantCulture)
            : Convert.ToString(value, CultureInfo.InvariantCulture) ?? "";
    }

    internal class FolderObject : EngineObject, IFolder
    {
        string _name;
        IFolder _parent;

        internal FolderObject(ObjectStore store, XElement element, string className) : base(store, element, className)
        {
        }

        internal static FolderObject Of(ObjectStore store, XElement element) => element == null ? null : new FolderObject(store, element, null);

        protected override string Kind => "folder";
        public override string Name => FolderName;

        public string FolderName
        {
            get => _name ?? (string) Element?.Attribute("name");
            set => _name = value;
        }

        public IFolder Parent
        {
            get
            {
                string parent = (string) Element?.Attribute("parent");
                return _parent ?? (parent == null ? null : Of(Store, Store.Find("folder", new Id(parent))));
            }
            set => _parent = value;
        }

        public string PathName => Parent == null ? "/" : Parent.PathName.TrimEnd('/') + "/" + FolderName;

        public IFolderSet SubFolders => new EngineList(Store.SubFolders(Element).Select(f => Of(Store, f)));

        public IDocumentSet ContainedDocuments => new EngineList(Store.Containments(Element)
            .Select(c => DocumentObject.Of(Store, Store.CurrentVersion((string) c.Attribute("series")))).Where(d => d != null));

        public IReferentialContainmentRelationship File(IIndependentlyPersistableObject containee, AutoUniqueName autoUniqueName,
            string containmentName, DefineSecurityParentage defineSecurityParentage) =>
            new Containment(Store, this, (DocumentObject) containee, autoUniqueName, containmentName);

        protected override void OnSave(bool created)
        {
            if (_parent == null && _name == null)
                return;
            var parent = (FolderObject) Parent;
            string name = FolderName;
            if (parent == null || string.IsNullOrEmpty(name))
                throw new EngineRuntimeException("A folder needs a parent and a name.");
            if (Store.SubFolders(parent.Element).Any(f => f != Element && string.Equals((string) f.Attribute("name"), name, StringComparison.OrdinalIgnoreCase)))
                throw new EngineRuntimeException("A folder named " + name + " already exists in " + parent.PathName + ".");
            Element.SetAttributeValue("name", name);
            Element.SetAttributeValue("parent", parent.Id);
            _name = null;
            _parent = null;
        }

        protected override void Remove()
        {
            if (Parent == null || Store.SubFolders(Element).Any() || Store.Containments(Element).Any())
                throw new EngineRuntimeException("The folder " + PathName + " is not empty and cannot be deleted.");
            Element.Remove();
        }
    }

    internal class DocumentObject : EngineObject, IDocument
    {
        IContentElementList _content;
        CheckinType? _checkin;
        bool _checkout;
        DocumentObject _reservation;
        CompoundDocumentState? _state;
        readonly string _series;

        internal DocumentObject(ObjectStore store, XElement element, string className, string series = null) : base(store, element, className)
        {
            _series = (string) element?.Attribute("series") ?? series ?? new Id(Guid.NewGuid()).ToString();
        }

        internal static DocumentObject Of(ObjectStore store, XElement element) => element == null ? null : new DocumentObject(store, element, null);

        protected override string Kind => "document";
        bool IsReservation => (bool?) Element?.Attribute("reservation") == true;

        /// <summary>The DocumentTitle property when set, else the name it is filed under.</summary>
        public override string Name =>
            PropertyElement("DocumentTitle")?.Value ?? (string) Store.Root.Elements("containment")
                .FirstOrDefault(c => (string) c.Attribute("series") == _series)?.Attribute("name") ?? Id.ToString();

        public IContentElementList ContentElements
        {
            get => _content ?? new EngineList(Element?.Elements("content").Select(c => new ContentTransferObject(Store, c)) ?? Enumerable.Empty<object>());
            set => _content = value;
        }

        public CompoundDocumentState CompoundDocumentState
        {
            get => _state ?? (CompoundDocumentState) Enum.Parse(typeof(CompoundDocumentState), (string) Element?.Attribute("state") ?? "STANDARD_DOCUMENT");
            set => _state = value;
        }

        public IIndependentlyPersistableObject Reservation =>
            _reservation ?? Of(Store, Store.Root.Elements("document").FirstOrDefault(d => (string) d.Attribute("series") == _series && (bool?) d.Attribute("reservation") == true));

        /// <summary>Reserves the current version; the reservation is made with the document's next Save.</summary>
        public void Checkout(ReservationType type, Id reservationId, string reservationClass, IProperties reservationProperties)
        {
            if (Element == null || (bool?) Element.Attribute("current") != true || (bool?) Element.Attribute("checkedout") == true)
                throw new EngineRuntimeException("The document " + Name + " cannot be checked out.");
            _reservation = new DocumentObject(Store, null, (string) Element.Attribute("class"), _series);
            _checkout = true;
        }

        /// <summary>A new document or a reservation becomes a version with its next Save.</summary>
        public void Checkin(AutoClassify autoClassify, CheckinType checkinType)
        {
            if (Element != null && !IsReservation)
                throw new EngineRuntimeException("The document " + Name + " is not a reservation.");
            _checkin = checkinType;
        }

        protected override void OnSave(bool created)
        {
            if (created)
                Element.Add(new XAttribute("series", _series), new XAttribute("major", 0), new XAttribute("minor", 0));
            if (_state != null)
                Element.SetAttributeValue("state", _state);
            if (_content != null)
                WriteContent();
            if (_checkout)
            {
                _reservation.Element = new XElement("document", new XAttribute("id", _reservation.Id), Element.Attribute("class"),
                    new XAttribute("series", _series), Element.Attribute("major"), Element.Attribute("minor"), new XAttribute("reservation", true));
                CopyPropertiesTo(_reservation);
                Store.Root.Add(_reservation.Element);
                Element.SetAttributeValue("checkedout", true);
                _checkout = false;
            }
            if (_checkin != null)
            {
                XElement previous = Store.CurrentVersion(_series);
                int major = (int?) previous?.Attribute("major") ?? 0, minor = (int?) previous?.Attribute("minor") ?? 0;
                bool isMajor = _checkin == CheckinType.MAJOR_VERSION;
                Element.SetAttributeValue("major", isMajor ? major + 1 : major);
                Element.SetAttributeValue("minor", isMajor ? 0 : minor + 1);
                Element.SetAttributeValue("reservation", null);
                previous?.SetAttributeValue("current", null);
                previous?.SetAttributeValue("checkedout", null);
                Element.SetAttributeValue("current", true);
                _checkin = null;
            }
            else if (created && !IsReservation)
                Element.SetAttributeValue("current", true);
        }

        void WriteContent()
        {
            foreach (XElement old in Element.Elements("content").ToList())
            {
                File.Delete(Path.Combine(Store.ContentFolder, (string) old.Attribute("file")));
                old.Remove();
            }
            Directory.CreateDirectory(Store.ContentFolder);
            int index = 0;
            foreach (ContentTransferObject transfer in _content)
            {
                string file = Id.ToString().Trim('{', '}') + "-" + index++ + Path.GetExtension(transfer.RetrievalName);
                using (Stream target = File.Create(Path.Combine(Store.ContentFolder, file)))
                    transfer.Source.CopyTo(target);
                Element.Add(new XElement("content", new XAttribute("name", transfer.RetrievalName ?? ""),
                    new XAttribute("type", transfer.ContentType ?? ""), new XAttribute("file", file)));
            }
            _content = null;
        }

        /// <summary>Removes this version; the latest left becomes current, and a series with none left is unfiled.</summary>
        protected override void Remove()
        {
            foreach (XElement content in Element.Elements("content"))
                File.Delete(Path.Combine(Store.ContentFolder, (string) content.Attribute("file")));
            Element.Remove();
            var versions = Store.Root.Elements("document").Where(d => (string) d.Attribute("series") == _series).ToList();
            var released = versions.Where(d => (bool?) d.Attribute("reservation") != true)
                .OrderBy(d => (int) d.Attribute("major")).ThenBy(d => (int) d.Attribute("minor")).LastOrDefault();
            if (IsReservation)
                released?.SetAttributeValue("checkedout", null);
            else if (released == null)
            {
                versions.Remove();
                Store.Root.Elements("containment").Where(c => (string) c.Attribute("series") == _series).Remove();
            }
            else
                released.SetAttributeValue("current", true);
        }

        internal string Series => _series;
    }

    internal class ContentTransferObject : IContentTransfer
    {
        readonly ObjectStore _store;
        readonly XElement _element;

        internal ContentTransferObject(ObjectStore store, XElement element)
        {
            _store = store;
            _element = element;
            RetrievalName = (string) element?.Attribute("name");
            ContentType = (string) element?.Attribute("type");
        }

        internal Stream Source { get; private set; }
        public string RetrievalName { get; set; }
        public string ContentType { get; set; }

        public void SetCaptureSource(Stream source) => Source = source;

        public Stream AccessContentStream()
        {
            if (_element == null)
                throw new EngineRuntimeException("The content element has not been saved.");
            return File.OpenRead(Path.Combine(_store.ContentFolder, (string) _element.Attribute("file")));
        }
    }

    /// <summary>Files a saved document in a folder under a containment name.</summary>
    internal class Containment : IReferentialContainmentRelationship
    {
        readonly ObjectStore _store;
        readonly FolderObject _folder;
        readonly DocumentObject _document;
        readonly AutoUniqueName _autoUniqueName;
        readonly string _name;

        internal Containment(ObjectStore store, FolderObject folder, DocumentObject document, AutoUniqueName autoUniqueName, string name)
        {
            _store = store;
            _folder = folder;
            _document = document;
            _autoUniqueName = autoUniqueName;
            _name = name;
        }

        public void Save(RefreshMode refreshMode)
        {
            if (_document.Element == null)
                throw new EngineRuntimeException("Only a saved document can be filed.");
            var names = new HashSet<string>(_store.Containments(_folder.Element).Select(c => (string) c.Attribute("name")), StringComparer.OrdinalIgnoreCase);
            string name = _name;
            if (names.Contains(name) && _autoUniqueName == AutoUniqueName.NOT_AUTO_UNIQUE)
                throw new EngineRuntimeException("A document named " + name + " is already filed in " + _folder.PathName + ".");
            for (int n = 1; names.Contains(name); n++)
                name = Path.GetFileNameWithoutExtension(_name) + " (" + n + ")" + Path.GetExtension(_name);
            _store.Root.Add(new XElement("containment", new XAttribute("folder", _folder.Id), new XAttribute("series", _document.Series), new XAttribute("name", name)));
            _store.Write();
        }
    }
}
