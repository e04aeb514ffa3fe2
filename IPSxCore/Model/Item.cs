using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

namespace IPSxCore
{
    /// <summary>The content of a node: a folder (batch, document), a page or an image side.</summary>
    public abstract partial class Item : INotifyPropertyChanged
    {
        /// <summary>What Storage writes and reads of each item.</summary>
        public static Serialization Serialization { get; set; } = Serialization.All;

        private string name;
        private bool isSelected;
        private bool isExpanded;

        public event PropertyChangedEventHandler PropertyChanged;

        protected Item(ItemType type, string name)
        {
            Type = type;
            this.name = name;
        }

        public Guid Guid { get; set; } = Guid.NewGuid();

        public ItemType Type { get; set; }

        public string Name
        {
            get => name;
            set
            {
                if (name == value) return;
                name = value;
                if (Node != null && Node.Name != value) Node.Name = value;
                OnPropertyChanged("Name");
            }
        }

        public Node Node { get; internal set; }

        /// <summary>The capture session the item was made in (its cache folder), null for an item read from storage.</summary>
        public ScanningContext ScanningContext { get; set; }

        /// <summary>The node above this item's node.</summary>
        public Node Parent => Node?.Parent;

        public bool IsSelected
        {
            get => isSelected;
            set
            {
                isSelected = value;
                OnPropertyChanged("IsSelected");
            }
        }

        /// <summary>The page was attached to a stored batch by a later scan (the list's Attached filter, the condition Page.IsAttached).</summary>
        /// <summary>A field of the item is not valid.</summary>
        public bool HasError => this is ItemWithFields withFields && withFields.HasInvalidFields;

        public bool IsAttached
        {
            get => isAttached;
            set
            {
                isAttached = value;
                OnPropertyChanged("IsAttached");
            }
        }

        private bool isAttached;

        public bool IsExpanded
        {
            get => isExpanded;
            set
            {
                isExpanded = value;
                OnPropertyChanged("IsExpanded");
            }
        }

        public bool IsRenaming => Node?.IsRenaming ?? false;

        /// <summary>True while a flow writes the item (between BeginEdit and EndEdit).</summary>
        public bool IsEditing { get; private set; }

        public void BeginEdit() => IsEditing = true;

        public void EndEdit() => IsEditing = false;

        /// <summary>Checks the item; items without fields are always valid.</summary>
        public virtual bool Validate(bool ignoreReadOnly) => true;

        /// <summary>A copy with a new guid, not attached to a node.</summary>
        public virtual Item Clone()
        {
            var copy = (Item)MemberwiseClone();
            copy.Guid = Guid.NewGuid();
            copy.Node = null;
            copy.PropertyChanged = null;
            return copy;
        }

        /// <summary>A new empty item of the same kind (the second half of a split).</summary>
        internal virtual Item CreateSibling() => null;

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public override string ToString() => Name;
    }

    /// <summary>The fields of an item (sender) or their definitions changed.</summary>
    public delegate void FieldsChangedEventHandler(object sender);

    /// <summary>An item with typed fields: a batch, a document or a page, typed by its IndexingType.</summary>
    public class ItemWithFields : Item
    {
        private IndexingType indexingType;

        public event FieldsChangedEventHandler FieldsChangedEvent;

        public event FieldsChangedEventHandler FieldsDefinitionChangedEvent;

        public ItemWithFields(ItemType type, string name) : base(type, name)
        {
        }

        public Guid Id => Guid;

        public FieldCollection Fields { get; private set; }

        /// <summary>The type (batch, document or page definition) giving the fields.</summary>
        public IndexingType IndexingType
        {
            get => indexingType;
            set
            {
                indexingType = value;
                Kind = value?.Name;
                CreateFields();
                FieldsDefinitionChangedEvent?.Invoke(this);
                OnPropertyChanged("IndexingType");
            }
        }

        /// <summary>The name of the item's type (kept even when the type is not known).</summary>
        public string Kind { get; private set; }

        /// <summary>The folder where the item's variables are kept between sessions.</summary>
        public string VariablesOnDisk { get; set; }

        public void SetKind(IndexingType type) => IndexingType = type;

        /// <summary>Sets the type by name, from the project's types (TypesContext) when it is known there.</summary>
        public void SetKind(string kind)
        {
            var type = TypesContext.Find(Type, kind);
            if (type != null)
                IndexingType = type;
            else
                Kind = kind;
        }

        /// <summary>
        /// Builds one field per descriptor of the type, keeping the values of fields of the same
        /// name and setting the descriptors' defaults on new ones.
        /// </summary>
        public void CreateFields()
        {
            var old = Fields;
            Fields = new FieldCollection();
            if (indexingType != null)
            {
                foreach (var descriptor in indexingType.Fields)
                {
                    var field = new Field(this, descriptor);
                    var previous = old?.FirstOrDefault(f => string.Equals(f.Name, descriptor.Name, StringComparison.OrdinalIgnoreCase));
                    if (previous != null)
                        field.Value = previous.Value;
                    else if (descriptor.Default != null)
                        field.Value = descriptor.Default;
                    field.PropertyChanged += OnFieldChanged;
                    Fields.Add(field);
                }
            }
            UpdateValidity();
            FieldsChangedEvent?.Invoke(this);
            OnPropertyChanged("Fields");
        }

        public Field this[string fieldName] => Fields?.FirstOrDefault(f => string.Equals(f.Name, fieldName, StringComparison.OrdinalIgnoreCase));

        public bool HasInvalidFields => Fields != null && Fields.Any(f => !f.IsDeleted && !f.IsValid);

        public void UpdateValidity()
        {
            if (Fields == null) return;
            foreach (var field in Fields) field.UpdateValidity();
            OnPropertyChanged("HasInvalidFields");
        }

        /// <summary>Recomputes the formula fields (those with a formula that may overwrite).</summary>
        public void UpdateValues()
        {
            if (Fields == null) return;
            foreach (var field in Fields) field.UpdateValues();
        }

        /// <summary>The values of the fields by name, as expressions read them.</summary>
        public VariableCollection GetVariables()
        {
            var variables = new VariableCollection();
            if (Fields != null)
                foreach (var field in Fields)
                {
                    variables[field.Name] = field.Value;
                    variables[field.Descriptor.Variable] = field.Value;
                }
            return variables;
        }

        public override bool Validate(bool ignoreReadOnly)
        {
            UpdateValidity();
            return !HasInvalidFields;
        }

        public override Item Clone()
        {
            var copy = (ItemWithFields)base.Clone();
            copy.FieldsChangedEvent = null;
            copy.FieldsDefinitionChangedEvent = null;
            var values = Fields?.ToDictionary(f => f.Name, f => f.Value, StringComparer.OrdinalIgnoreCase);
            copy.Fields = null;
            copy.CreateFields();
            if (values != null)
                foreach (var field in copy.Fields)
                    if (values.TryGetValue(field.Name, out var value)) field.Value = value;
            return copy;
        }

        internal void SetFields(ObservableCollection<Field> fields) => Fields = fields as FieldCollection ?? new FieldCollection(fields);

        private void OnFieldChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Value")
            {
                UpdateValidity();
                FieldsChangedEvent?.Invoke(this);
            }
        }
    }

    /// <summary>A batch, a folder or a document.</summary>
    public class Folder : ItemWithFields
    {
        public Folder(ItemType type, string name) : base(type, name)
        {
        }

        public int Index => Node?.Index ?? -1;

        public string TypeName => Node?.TypeName ?? Kind;

        /// <summary>
        /// A new folder node under parent: a batch (its default batch type) or a document (its
        /// default document type), named after the kind and the count of siblings.
        /// </summary>
        public static Node Create(Node parent, ItemType type, bool isDocument)
        {
            var kind = isDocument && type != ItemType.Batch ? ItemType.Document : type;
            var folder = kind == ItemType.Document ? new Document(kind.ToString()) : kind == ItemType.Batch ? new Batch(kind.ToString()) : new Folder(kind, kind.ToString());
            folder.IndexingType = kind == ItemType.Batch ? TypesContext.DefaultBatchType : TypesContext.DefaultDocumentType;
            var count = parent?.Children.Count(c => c.Type == kind) ?? 0;
            folder.Name = kind + " " + (count + 1);
            var node = new Node(kind, folder.Name) { Item = folder };
            return node;
        }

        internal override Item CreateSibling()
        {
            var sibling = Type == ItemType.Document ? new Document(Name) : new Folder(Type, Name);
            sibling.IndexingType = IndexingType;
            return sibling;
        }
    }

    public class Document : Folder
    {
        public Document(string name) : base(ItemType.Document, name)
        {
        }

        /// <summary>A document made with its own node (stealth: out of sight).</summary>
        public Document(string name, bool stealth) : this(name)
        {
            new Node(this) { Stealth = stealth };
        }

        /// <summary>Writes the document's tree (its pages and images) to a cache file.</summary>
        public void Save(string path)
        {
            Storage.Save(Node, path);
        }
    }

    /// <summary>A page: its fields and its image sides (the child nodes of its node).</summary>
    public class Page : ItemWithFields
    {
        public static ImageType DefaultDisplayImageType { get; set; } = ImageType.Color;

        /// <summary>The page's image changed: its views draw its thumbnail again.</summary>
        public void InvalidateThumbnail() => OnPropertyChanged("Thumbnail");

        public Page(string name) : base(ItemType.Page, name)
        {
        }

        public Image[] Images => Node?.Children.Select(c => c.Item).OfType<Image>().ToArray() ?? new Image[0];

        /// <summary>The image to show: one of the default display kind, else the node's best.</summary>
        public override Image GetBestImage()
        {
            return Images.FirstOrDefault(i => i.ImageType == DefaultDisplayImageType) ?? Node?.GetBestImage();
        }

        /// <summary>Turns every side of the page by the given quarter turns (clockwise).</summary>
        public void Rotate(int degrees)
        {
            foreach (var image in Images)
                image.Rotate(degrees);
        }

        internal override Item CreateSibling() => new Page(Name) { IndexingType = IndexingType };
    }

    /// <summary>A batch: the folder at the top of a capture, made with its own node.</summary>
    public class Batch : Folder
    {
        public Batch(string name) : this(name, false)
        {
        }

        /// <summary>A stealth batch is scanned out of sight (Node.StealthMaster).</summary>
        public Batch(string name, bool stealth) : base(ItemType.Batch, name)
        {
            new Node(this) { Stealth = stealth };
        }

        internal override Item CreateSibling() => new Batch(Name) { IndexingType = IndexingType };
    }

    /// <summary>The root of a document tree (the item of its root node), made with its node.</summary>
    public class RootFolder : Folder
    {
        public RootFolder(string name) : this(name, false)
        {
        }

        public RootFolder(string name, bool stealth) : base(ItemType.Root, name)
        {
            new Node(this) { Stealth = stealth };
        }
    }

    public abstract partial class Item
    {
        /// <summary>The input file the item was made from, and its page there.</summary>
        public string InputPath { get; private set; }

        public int InputPage { get; private set; }

        public void SetInput(string path, int page)
        {
            InputPath = path;
            InputPage = page;
        }
    }
}
