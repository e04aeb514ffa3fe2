// Stand-in for the M-Files COM API (MFilesAPI interop): a vault kept in a folder. vault.xml holds
//   <vault guid name> <user name password|windows="true"/>
//     <objtype id singular plural real files adding owner ownerdef acl/>   (every one is a value list; real ones hold objects)
//     <propertydef id name type list owner acl/>                            (type: Text, Lookup, ... as in MFDataType)
//     <class id name type nameprop workflow><property id required/></class>
//     <workflow id name><state id name/></workflow>
//     <item list id name owner/>
//     <object type id version checkedout deleted><property id type>value</property><file id version title ext/></object>
// and files/<file id>-<version>.<ext> the contents of the object files. Every change is written back at once.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace MFilesAPI
{
    public class Vault
    {
        internal const string FileName = "vault.xml";
        internal readonly string Folder;
        internal readonly XDocument Document;
        internal readonly Dictionary<string, XElement> CheckedOut = new Dictionary<string, XElement>();

        internal Vault(string folder, string user)
        {
            Folder = folder;
            Document = XDocument.Load(Path.Combine(folder, FileName));
            SessionInfo = new SessionInfo { UserName = user };
            ObjectTypeOperations = new VaultObjectTypeOperations(this);
            ValueListOperations = new VaultValueListOperations(this);
            ValueListItemOperations = new VaultValueListItemOperations(this);
            PropertyDefOperations = new VaultPropertyDefOperations(this);
            ClassOperations = new VaultClassOperations(this);
            ObjectSearchOperations = new VaultObjectSearchOperations(this);
            ObjectOperations = new VaultObjectOperations(this);
            ObjectPropertyOperations = new VaultObjectPropertyOperations(this);
            ObjectFileOperations = new VaultObjectFileOperations(this);
            WorkflowOperations = new VaultWorkflowOperations(this);
        }

        public string Name => (string) Root.Attribute("name");
        public string GetGUID() => (string) Root.Attribute("guid");
        public SessionInfo SessionInfo { get; }
        public VaultObjectTypeOperations ObjectTypeOperations { get; }
        public VaultValueListOperations ValueListOperations { get; }
        public VaultValueListItemOperations ValueListItemOperations { get; }
        public VaultPropertyDefOperations PropertyDefOperations { get; }
        public VaultClassOperations ClassOperations { get; }
        public VaultObjectSearchOperations ObjectSearchOperations { get; }
        public VaultObjectOperations ObjectOperations { get; }
        public VaultObjectPropertyOperations ObjectPropertyOperations { get; }
        public VaultObjectFileOperations ObjectFileOperations { get; }
        public VaultWorkflowOperations WorkflowOperations { get; }

        public void TestConnectionToVault()
        {
            if (!File.Exists(Path.Combine(Folder, FileName)))
                throw new InvalidOperationException("The vault " + Name + " is no longer available");
        }

        internal XElement Root => Document.Root;
        internal void Save() => Document.Save(Path.Combine(Folder, FileName));

        internal static int Int(XElement e, string name, int otherwise = -1) => (int?) e.Attribute(name) ?? otherwise;
        internal static bool Flag(XElement e, string name) => (bool?) e.Attribute(name) ?? false;

        internal XElement Find(string element, int id, string what) =>
            Root.Elements(element).FirstOrDefault(e => Int(e, "id") == id) ?? throw new ArgumentException(what + " " + id + " not found");

        internal XElement FindObject(ObjID id) =>
            Root.Elements("object").FirstOrDefault(o => Int(o, "type") == id.Type && Int(o, "id") == id.ID)
            ?? throw new ArgumentException("Object " + id.Type + "-" + id.ID + " not found");

        internal XElement FindCheckedOut(ObjVer objVer)
        {
            var obj = FindObject(objVer.ObjID);
            if (!Flag(obj, "checkedout"))
                throw new InvalidOperationException("Object " + objVer.Type + "-" + objVer.ID + " is not checked out");
            return obj;
        }

        internal static ObjID IdOf(XElement obj) => new ObjID { Type = Int(obj, "type"), ID = Int(obj, "id") };
        internal static ObjectVersion VersionOf(XElement obj) => new ObjectVersion { ObjVer = new ObjVer { ObjID = IdOf(obj), Version = Int(obj, "version") } };

        internal static AccessControlList Acl(XElement e) =>
            new AccessControlList { Users = ((string) e.Attribute("acl") ?? "").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries) };

        internal static MFDataType DataType(string name) => (MFDataType) Enum.Parse(typeof(MFDataType), "MFDatatype" + name, true);

        internal static string Property(XElement obj, int def) =>
            (string) obj.Elements("property").FirstOrDefault(p => Int(p, "id") == def) ?? "";

        internal static PropertyValue PropertyValueOf(XElement obj, int def)
        {
            var p = obj.Elements("property").FirstOrDefault(e => Int(e, "id") == def);
            return new PropertyValue
            {
                PropertyDef = def,
                TypedValue = TypedValue.FromText(p == null ? MFDataType.MFDatatypeLookup : DataType((string) p.Attribute("type")), (string) p ?? "")
            };
        }

        internal static void SetProperty(XElement obj, PropertyValue value)
        {
            obj.Elements("property").Where(p => Int(p, "id") == value.PropertyDef).Remove();
            var text = value.TypedValue.Text;
            if (text.Length > 0)
                obj.Add(new XElement("property", new XAttribute("id", value.PropertyDef),
                    new XAttribute("type", value.TypedValue.DataType.ToString().Substring("MFDatatype".Length)), text));
        }

        /// <summary>The name an object shows: the value of its class's name property.</summary>
        internal string ObjectName(XElement obj)
        {
            var cls = Root.Elements("class").FirstOrDefault(c => Int(c, "id") == Int32(Property(obj, (int) MFBuiltInPropertyDef.MFBuiltInPropertyDefClass)));
            return cls == null ? "" : Property(obj, Int(cls, "nameprop"));
        }

        internal static int Int32(object value) =>
            value == null || value as string == "" ? -1 : Convert.ToInt32(value, CultureInfo.InvariantCulture);

        internal static bool Same(TypedValue condition, string text) =>
            string.Equals(condition.Text, text ?? "", StringComparison.OrdinalIgnoreCase);

        /// <summary>Copies a file into the vault's files/ folder as the given file version.</summary>
        internal void Store(int fileId, int version, string extension, string source)
        {
            var files = Path.Combine(Folder, "files");
            Directory.CreateDirectory(files);
            File.Copy(source, Path.Combine(files, fileId + "-" + version + "." + extension), true);
        }

        internal int NextFileId() =>
            Root.Elements("object").Elements("file").Select(f => Int(f, "id")).DefaultIfEmpty(0).Max() + 1;
    }

    public class SessionInfo
    {
        public string UserName { get; internal set; }
        public bool CheckObjectTypeAccess(AccessControlList acl, MFObjectTypeAccess access) => acl.Allows(UserName);
        public bool CheckPropertyDefAccess(AccessControlList acl, MFPropertyDefAccess access) => acl.Allows(UserName);
        public bool CheckObjectAccess(AccessControlList acl, MFObjectAccess access) => acl.Allows(UserName);
    }

    public class VaultObjectTypeOperations
    {
        readonly Vault _vault;
        internal VaultObjectTypeOperations(Vault vault) { _vault = vault; }

        internal static ObjType Read(XElement e) => new ObjType
        {
            ID = Vault.Int(e, "id"),
            NameSingular = (string) e.Attribute("singular"),
            NamePlural = (string) e.Attribute("plural") ?? (string) e.Attribute("singular"),
            RealObjectType = Vault.Flag(e, "real"),
            CanHaveFiles = Vault.Flag(e, "files"),
            AllowAdding = Vault.Flag(e, "adding"),
            OwnerType = Vault.Int(e, "owner"),
            OwnerPropertyDef = Vault.Int(e, "ownerdef"),
            AccessControlList = Vault.Acl(e)
        };

        public ObjTypes GetObjectTypes() =>
            new ObjTypes(_vault.Root.Elements("objtype").Where(e => Vault.Flag(e, "real")).Select(Read));

        public ObjType GetObjectType(int id) => Read(_vault.Find("objtype", id, "Object type"));
    }

    public class VaultValueListOperations
    {
        readonly Vault _vault;
        internal VaultValueListOperations(Vault vault) { _vault = vault; }

        public ObjTypes GetValueLists() => new ObjTypes(_vault.Root.Elements("objtype").Select(VaultObjectTypeOperations.Read));
        public ObjType GetValueList(int id) => VaultObjectTypeOperations.Read(_vault.Find("objtype", id, "Value list"));
    }

    public class VaultValueListItemOperations
    {
        readonly Vault _vault;
        internal VaultValueListItemOperations(Vault vault) { _vault = vault; }

        /// <summary>A plain list's items; for a real object type, its objects (not deleted) by name.</summary>
        IEnumerable<ValueListItem> Items(int list)
        {
            var type = _vault.Find("objtype", list, "Value list");
            if (!Vault.Flag(type, "real"))
                return _vault.Root.Elements("item").Where(i => Vault.Int(i, "list") == list)
                    .Select(i => new ValueListItem { ID = Vault.Int(i, "id"), Name = (string) i.Attribute("name"), OwnerID = Vault.Int(i, "owner", 0) });
            return _vault.Root.Elements("object").Where(o => Vault.Int(o, "type") == list && !Vault.Flag(o, "deleted"))
                .Select(o => new ValueListItem { ID = Vault.Int(o, "id"), Name = _vault.ObjectName(o) });
        }

        public ValueListItems GetValueListItems(int list, bool updateFromServer, MFExternalDBRefreshType refresh) =>
            new ValueListItems(Items(list));

        public ValueListItemSearchResults SearchForValueListItemsEx2(int list, SearchConditions conditions, bool unfiltered,
            MFExternalDBRefreshType refresh, bool replaceCurrentUser, int parentValueListItem, int maxResults)
        {
            var found = Items(list).Where(item => conditions.All(c =>
            {
                if (c.ConditionType != MFConditionType.MFConditionTypeEqual || c.Expression.ItemProperty == null)
                    throw new NotSupportedException("Only equality on a value list item's name or id is searched");
                return c.Expression.ItemProperty == MFValueListItemPropertyDef.MFValueListItemPropertyDefName
                    ? Vault.Same(c.TypedValue, item.Name)
                    : Vault.Int32(c.TypedValue.Value) == item.ID;
            }));
            return new ValueListItemSearchResults(maxResults > 0 ? found.Take(maxResults) : found);
        }

        public ValueListItem AddValueListItem(int list, ValueListItem item, bool administrative)
        {
            if (Vault.Flag(_vault.Find("objtype", list, "Value list"), "real"))
                throw new InvalidOperationException("Items of the object type " + list + " are objects, not list items");
            item.ID = _vault.Root.Elements("item").Where(i => Vault.Int(i, "list") == list).Select(i => Vault.Int(i, "id")).DefaultIfEmpty(0).Max() + 1;
            _vault.Root.Add(new XElement("item", new XAttribute("list", list), new XAttribute("id", item.ID), new XAttribute("name", item.Name ?? "")));
            _vault.Save();
            return item;
        }
    }

    public class VaultPropertyDefOperations
    {
        readonly Vault _vault;
        internal VaultPropertyDefOperations(Vault vault) { _vault = vault; }

        public PropertyDefs GetPropertyDefs() => new PropertyDefs(_vault.Root.Elements("propertydef").Select(e => new PropertyDef
        {
            ID = Vault.Int(e, "id"),
            Name = (string) e.Attribute("name"),
            DataType = Vault.DataType((string) e.Attribute("type")),
            ValueList = Vault.Int(e, "list"),
            OwnerPropertyDef = new OwnerPropertyDef { ID = Vault.Int(e, "owner") },
            DependencyRelation = e.Attribute("owner") == null
                ? MFPropertyTypeDependencyRelation.MFPropertyTypeDependencyRelationNone
                : MFPropertyTypeDependencyRelation.MFPropertyTypeDependencyRelationOwner,
            AccessControlList = Vault.Acl(e)
        }));
    }

    public class VaultClassOperations
    {
        readonly Vault _vault;
        internal VaultClassOperations(Vault vault) { _vault = vault; }

        static ObjectClass Read(XElement e) => new ObjectClass
        {
            ID = Vault.Int(e, "id"),
            Name = (string) e.Attribute("name"),
            ObjectType = Vault.Int(e, "type"),
            NamePropertyDef = Vault.Int(e, "nameprop"),
            Workflow = Vault.Int(e, "workflow", 0),
            AssociatedPropertyDefs = new AssociatedPropertyDefs(e.Elements("property")
                .Select(p => new AssociatedPropertyDef { PropertyDef = Vault.Int(p, "id"), Required = Vault.Flag(p, "required") }))
        };

        public ObjectClasses GetAllObjectClasses() => new ObjectClasses(_vault.Root.Elements("class").Select(Read));

        public ObjectClasses GetObjectClasses(int objectType) =>
            new ObjectClasses(_vault.Root.Elements("class").Where(c => Vault.Int(c, "type") == objectType).Select(Read));

        public ObjectClass GetObjectClass(int id) => Read(_vault.Find("class", id, "Class"));
    }

    public class VaultObjectSearchOperations
    {
        readonly Vault _vault;
        internal VaultObjectSearchOperations(Vault vault) { _vault = vault; }

        /// <summary>Objects meeting every condition: equality on the object type, the deleted flag or a property.</summary>
        public ObjectSearchResults SearchForObjectsByConditionsEx(SearchConditions conditions, MFSearchFlags flags,
            bool sortResults, int maxResults, int searchTimeoutInSeconds)
        {
            var found = _vault.Root.Elements("object").Where(o => conditions.All(c =>
            {
                if (c.ConditionType != MFConditionType.MFConditionTypeEqual)
                    throw new NotSupportedException("Only equality is searched");
                switch (c.Expression.StatusType)
                {
                    case MFStatusType.MFStatusTypeObjectTypeID: return Vault.Int32(c.TypedValue.Value) == Vault.Int(o, "type");
                    case MFStatusType.MFStatusTypeDeleted: return Convert.ToBoolean(c.TypedValue.Value) == Vault.Flag(o, "deleted");
                }
                if (c.Expression.DataPropertyValuePropertyDef == int.MinValue)
                    throw new NotSupportedException("Only the object type, the deleted flag and properties are searched");
                return Vault.Same(c.TypedValue, Vault.Property(o, c.Expression.DataPropertyValuePropertyDef));
            })).Select(Vault.VersionOf);
            return new ObjectSearchResults(maxResults > 0 ? found.Take(maxResults) : found);
        }
    }

    public class VaultObjectOperations
    {
        readonly Vault _vault;
        internal VaultObjectOperations(Vault vault) { _vault = vault; }

        public ObjectVersionAndProperties CreateNewObjectEx(int objectType, PropertyValues properties, SourceObjectFiles sourceFiles,
            bool singleFileDocument, bool checkIn, AccessControlList accessControlList)
        {
            var type = _vault.Find("objtype", objectType, "Object type");
            if (!Vault.Flag(type, "real"))
                throw new ArgumentException("Value list " + objectType + " holds no objects");
            var classValue = properties.FirstOrDefault(p => p.PropertyDef == (int) MFBuiltInPropertyDef.MFBuiltInPropertyDefClass);
            var cls = _vault.Find("class", classValue == null ? -1 : Vault.Int32(classValue.TypedValue.Value), "Class");
            if (Vault.Int(cls, "type") != objectType)
                throw new ArgumentException("Class " + Vault.Int(cls, "id") + " is not of object type " + objectType);
            foreach (var required in cls.Elements("property").Where(p => Vault.Flag(p, "required")))
                if (properties.All(p => p.PropertyDef != Vault.Int(required, "id") || p.TypedValue.IsNULL()))
                    throw new ArgumentException("Required property " + Vault.Int(required, "id") + " is missing");
            var files = sourceFiles?.ToList() ?? new List<SourceObjectFile>();
            if (files.Count > 0 && !Vault.Flag(type, "files"))
                throw new ArgumentException("Objects of type " + objectType + " cannot have files");
            if (singleFileDocument && files.Count != 1)
                throw new ArgumentException("A single-file document needs exactly one file");

            var id = _vault.Root.Elements("object").Where(o => Vault.Int(o, "type") == objectType)
                .Select(o => Vault.Int(o, "id")).DefaultIfEmpty(0).Max() + 1;
            var obj = new XElement("object", new XAttribute("type", objectType), new XAttribute("id", id), new XAttribute("version", 1),
                new XAttribute("checkedout", !checkIn), new XAttribute("singlefile", singleFileDocument));
            foreach (var value in properties)
                Vault.SetProperty(obj, value);
            foreach (var file in files)
            {
                var fileId = _vault.NextFileId() + obj.Elements("file").Count();
                _vault.Store(fileId, 1, file.Extension, file.SourceFilePath);
                obj.Add(new XElement("file", new XAttribute("id", fileId), new XAttribute("version", 1),
                    new XAttribute("title", file.Title ?? ""), new XAttribute("ext", file.Extension ?? "")));
            }
            _vault.Root.Add(obj);
            _vault.Save();
            return Read(obj);
        }

        static ObjectVersionAndProperties Read(XElement obj) => new ObjectVersionAndProperties { VersionData = Vault.VersionOf(obj) };

        public ObjectVersionAndProperties GetLatestObjectVersionAndProperties(ObjID objID, bool allowCheckedOut, bool updateFromServer) =>
            Read(_vault.FindObject(objID));

        public bool IsObjectCheckedOut(ObjID objID, bool updateFromServer) => Vault.Flag(_vault.FindObject(objID), "checkedout");

        /// <summary>Opens a new version for changes; UndoCheckout puts back the object as it was.</summary>
        public ObjectVersion CheckOut(ObjID objID)
        {
            var obj = _vault.FindObject(objID);
            if (Vault.Flag(obj, "checkedout"))
                throw new InvalidOperationException("Object " + objID.Type + "-" + objID.ID + " is already checked out");
            _vault.CheckedOut[objID.Type + "-" + objID.ID] = new XElement(obj);
            obj.SetAttributeValue("checkedout", true);
            obj.SetAttributeValue("version", Vault.Int(obj, "version") + 1);
            _vault.Save();
            return Vault.VersionOf(obj);
        }

        public ObjectVersion CheckIn(ObjVer objVer)
        {
            var obj = _vault.FindCheckedOut(objVer);
            obj.SetAttributeValue("checkedout", false);
            _vault.CheckedOut.Remove(objVer.Type + "-" + objVer.ID);
            _vault.Save();
            return Vault.VersionOf(obj);
        }

        public ObjectVersion UndoCheckout(ObjVer objVer)
        {
            var obj = _vault.FindCheckedOut(objVer);
            var key = objVer.Type + "-" + objVer.ID;
            if (_vault.CheckedOut.TryGetValue(key, out var before))
            {
                obj.ReplaceWith(before);
                obj = before;
                _vault.CheckedOut.Remove(key);
            }
            obj.SetAttributeValue("checkedout", false);
            _vault.Save();
            return Vault.VersionOf(obj);
        }
    }

    public class VaultObjectPropertyOperations
    {
        readonly Vault _vault;
        internal VaultObjectPropertyOperations(Vault vault) { _vault = vault; }

        public void SetProperties(ObjVer objVer, PropertyValues properties)
        {
            var obj = _vault.FindCheckedOut(objVer);
            foreach (var value in properties)
                Vault.SetProperty(obj, value);
            _vault.Save();
        }

        public ObjectVersionWorkflowState GetWorkflowState(ObjVer objVer, bool updateFromServer)
        {
            var obj = _vault.FindObject(objVer.ObjID);
            return new ObjectVersionWorkflowState
            {
                Workflow = Vault.PropertyValueOf(obj, (int) MFBuiltInPropertyDef.MFBuiltInPropertyDefWorkflow),
                State = Vault.PropertyValueOf(obj, (int) MFBuiltInPropertyDef.MFBuiltInPropertyDefState),
                VersionComment = Vault.PropertyValueOf(obj, (int) MFBuiltInPropertyDef.MFBuiltInPropertyDefVersionComment)
            };
        }

        /// <summary>Moves the object into a state of its workflow, as a new version.</summary>
        public ObjectVersion SetWorkflowState(ObjVer objVer, ObjectVersionWorkflowState state)
        {
            var obj = _vault.FindObject(objVer.ObjID);
            var workflow = _vault.Find("workflow", Vault.Int32(state.Workflow.TypedValue.Value), "Workflow");
            if (!state.State.TypedValue.IsNULL() && workflow.Elements("state").All(s => Vault.Int(s, "id") != Vault.Int32(state.State.TypedValue.Value)))
                throw new ArgumentException("State " + state.State.TypedValue.Text + " is not in workflow " + Vault.Int(workflow, "id"));
            foreach (var value in new[] { state.Workflow, state.State, state.VersionComment }.Where(v => v != null))
                Vault.SetProperty(obj, value);
            obj.SetAttributeValue("version", Vault.Int(obj, "version") + 1);
            _vault.Save();
            return Vault.VersionOf(obj);
        }
    }

    public class VaultWorkflowOperations
    {
        readonly Vault _vault;
        internal VaultWorkflowOperations(Vault vault) { _vault = vault; }

        /// <summary>The states of the workflow the object can move to: all but its current one, in the workflow's order.</summary>
        public States GetWorkflowStatesEx(int workflow, TypedValue currentState, ObjVer objVer)
        {
            var current = currentState == null || currentState.IsNULL() ? -1 : Vault.Int32(currentState.Value);
            return new States(_vault.Find("workflow", workflow, "Workflow").Elements("state")
                .Where(s => Vault.Int(s, "id") != current)
                .Select(s => new State { ID = Vault.Int(s, "id") }));
        }
    }

    public class VaultObjectFileOperations
    {
        readonly Vault _vault;
        internal VaultObjectFileOperations(Vault vault) { _vault = vault; }

        public ObjectFiles GetFiles(ObjVer objVer) => new ObjectFiles(_vault.FindObject(objVer.ObjID).Elements("file").Select(f => new ObjectFile
        {
            Title = (string) f.Attribute("title"),
            FileVer = new FileVer { ID = Vault.Int(f, "id"), Version = Vault.Int(f, "version") }
        }));

        /// <summary>Replaces the content of a file of a checked-out object; the older content stays as the older file version.</summary>
        public void UploadFile(int fileId, int fileVersion, string sourcePath)
        {
            var file = _vault.Root.Elements("object").Elements("file").FirstOrDefault(f => Vault.Int(f, "id") == fileId)
                       ?? throw new ArgumentException("File " + fileId + " not found");
            if (!Vault.Flag(file.Parent, "checkedout"))
                throw new InvalidOperationException("The object of file " + fileId + " is not checked out");
            if (Vault.Int(file, "version") != fileVersion)
                throw new InvalidOperationException("File " + fileId + " is at version " + Vault.Int(file, "version") + ", not " + fileVersion);
            _vault.Store(fileId, fileVersion + 1, (string) file.Attribute("ext"), sourcePath);
            file.SetAttributeValue("version", fileVersion + 1);
            _vault.Save();
        }

        public ObjectFile AddFile(ObjVer objVer, string title, string extension, string sourcePath)
        {
            var obj = _vault.FindCheckedOut(objVer);
            var fileId = _vault.NextFileId();
            _vault.Store(fileId, 1, extension, sourcePath);
            obj.Add(new XElement("file", new XAttribute("id", fileId), new XAttribute("version", 1),
                new XAttribute("title", title ?? ""), new XAttribute("ext", extension ?? "")));
            _vault.Save();
            return new ObjectFile { Title = title, FileVer = new FileVer { ID = fileId, Version = 1 } };
        }
    }
}
