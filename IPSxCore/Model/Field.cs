using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;
using IPSx.Api;
using IPSxCore.Expression;

namespace IPSxCore
{
    public enum BaseType
    {
        WideString,
        Boolean,
        Integer,
        LongInteger,
        FloatingPoint,
        Double,
        LongReal,
        Currency,
        Date,
        Time,
        DateTime,
        DateTimeTz,
        Table,
    }

    /// <summary>The value type of a field.</summary>
    public class FieldType
    {
        public FieldType(BaseType baseType)
        {
            BaseType = baseType;
        }

        public BaseType BaseType { get; }

        public bool IsNumber => BaseType == BaseType.Integer || BaseType == BaseType.LongInteger || BaseType == BaseType.FloatingPoint
            || BaseType == BaseType.Double || BaseType == BaseType.LongReal || BaseType == BaseType.Currency;

        public bool IsDate => BaseType == BaseType.Date || BaseType == BaseType.Time || BaseType == BaseType.DateTime || BaseType == BaseType.DateTimeTz;

        /// <summary>Whether value (typed, or text in culture) is of this type.</summary>
        public bool Accepts(object value, CultureInfo culture)
        {
            if (value == null) return true;
            var text = value as string;
            switch (BaseType)
            {
                case BaseType.Boolean:
                    return value is bool || (text != null && ParseBool(text) != null);
                case BaseType.Integer:
                case BaseType.LongInteger:
                    return value is int || value is long || (text != null && long.TryParse(text, NumberStyles.Integer | NumberStyles.AllowThousands, culture, out _));
                case BaseType.FloatingPoint:
                case BaseType.Double:
                case BaseType.LongReal:
                case BaseType.Currency:
                    return value is double || value is decimal || value is int || value is long
                        || (text != null && double.TryParse(text, NumberStyles.Number | NumberStyles.AllowCurrencySymbol, culture, out _));
                case BaseType.Date:
                case BaseType.Time:
                case BaseType.DateTime:
                case BaseType.DateTimeTz:
                    return value is DateTime || (text != null && DateTime.TryParse(text, culture, DateTimeStyles.None, out _));
                default:
                    return true;
            }
        }

        internal static bool? ParseBool(string text)
        {
            switch (text.Trim().ToLowerInvariant())
            {
                case "true": case "1": case "yes": case "on": return true;
                case "false": case "0": case "no": case "off": return false;
                default: return null;
            }
        }

        public override string ToString() => BaseType.ToString();
    }

    /// <summary>The field types a descriptor is made with.</summary>
    public static class Types
    {
        public static FieldType Text { get; } = new FieldType(BaseType.WideString);
        public static FieldType Number { get; } = new FieldType(BaseType.FloatingPoint);
        public static FieldType Integer { get; } = new FieldType(BaseType.Integer);
        public static FieldType Currency { get; } = new FieldType(BaseType.Currency);
        public static FieldType DateTime { get; } = new FieldType(BaseType.DateTime);
        public static FieldType Boolean { get; } = new FieldType(BaseType.Boolean);
        public static FieldType Table { get; } = new FieldType(BaseType.Table);
    }

    /// <summary>
    /// The definition of a field of a batch, document or page type: name and label, value type,
    /// mask, validity condition, default and formula, and how it is shown.
    /// </summary>
    public class FieldDescriptor : HierarchicalData, IEnumerable<FieldDescriptor>
    {
        private FieldType type = Types.Text;
        private string name;
        private string label;

        public FieldDescriptor(string name) : this(name, null)
        {
        }

        /// <summary>A descriptor named name; context is its collection, its type or its culture.</summary>
        public FieldDescriptor(string name, object context)
        {
            this.name = name;
            switch (context)
            {
                case FieldDescriptorCollection collection:
                    Parent = collection;
                    break;
                case FieldType fieldType:
                    type = fieldType;
                    break;
                case Culture culture:
                    Culture = culture;
                    break;
            }
        }

        /// <summary>The collection the descriptor is in (its owner is that collection's parent).</summary>
        public new FieldDescriptorCollection Parent
        {
            get => base.Parent as FieldDescriptorCollection;
            set => base.Parent = value;
        }

        public string Name
        {
            get => name;
            set
            {
                name = value;
                OnPropertyChanged("Name");
                OnPropertyChanged("DisplayName");
            }
        }

        public string Label
        {
            get => label;
            set
            {
                label = value;
                OnPropertyChanged("Label");
                OnPropertyChanged("DisplayName");
            }
        }

        public override string DisplayName
        {
            get => string.IsNullOrEmpty(label) ? name : label;
            set => Label = value;
        }

        public string Description { get; set; }

        public bool HasDescription => !string.IsNullOrEmpty(Description);

        /// <summary>The page (from 0) the field is shown on when its own image gives none; -1: none.</summary>
        public int TargetPageIndexAsInt { get; set; } = -1;

        public FieldType Type
        {
            get => type;
            set
            {
                type = value ?? Types.Text;
                OnPropertyChanged("Type");
            }
        }

        /// <summary>The format of the field's numbers and dates (the thread's culture when not set).</summary>
        public Culture Culture { get; set; }

        internal CultureInfo FormatCulture => Culture?.Info;

        /// <summary>An input mask ("9[3]-A[2]"), turned into a regular expression by IPSxGlobal.ToRegex.</summary>
        public string Mask { get; set; }

        /// <summary>A value the field must have.</summary>
        public bool IsRequired { get; set; }

        /// <summary>The field is asked for before a scan (the window's batch dialog).</summary>
        public bool IsRequiredBeforeScan { get; set; }

        /// <summary>A condition the value must meet; it sees the item's fields by name and the value as "Value".</summary>
        public BooleanExpression Condition { get; set; }

        /// <summary>The value a new field starts with.</summary>
        public object Default { get; set; }

        /// <summary>Computes the value; with Overwrite, also over a value already there.</summary>
        public StringExpression Formula { get; set; }

        public bool HasFormula => Formula != null && !string.IsNullOrEmpty(Formula.Expression);

        public bool Overwrite { get; set; }

        public bool IsReadOnly { get; set; }

        public bool IsHidden { get; set; }

        public bool IsMultiLines { get; set; }

        public int VisibleLines { get; set; } = 1;

        public bool IsMultiValues { get; set; }

        public bool IsReadOnlyValues { get; set; }

        public bool IsNegativeInRed { get; set; }

        public bool IsRightAligned => Type.IsNumber;

        public bool IsFormatted => Type.IsNumber || Type.IsDate;

        public bool IsEditExternalData { get; set; }

        public bool HasHistory { get; set; }

        /// <summary>The values offered in the field's list (multi-values).</summary>
        public ObservableCollection<string> Values { get; } = new ObservableCollection<string>();

        public bool HasDataSource => !string.IsNullOrEmpty(ValuesProviderParameter) || Values.Count > 0;

        public bool HasKeyValuePairs => Values.Any(v => v.Contains("="));

        /// <summary>The data source (and column) the values come from.</summary>
        public string ValuesProviderParameter { get; set; }

        /// <summary>The values offered: key and value pairs when they are written "key=value", else the texts.</summary>
        public System.Collections.IList GetValues() => HasKeyValuePairs
            ? Values.Select(v => v.Split(new[] { '=' }, 2)).Select(p => new KeyValuePair<string, string>(p[0], p.Length > 1 ? p[1] : p[0])).ToList()
            : Values.ToList();

        /// <summary>The variable name of the field in expressions ("Document.Total").</summary>
        public string Variable
        {
            get
            {
                var owner = Parent?.Parent as IndexingType;
                return owner == null ? Name : owner.Kind + "." + Name;
            }
        }

        /// <summary>The columns of a table field.</summary>
        public FieldDescriptorCollection Fields { get; } = new FieldDescriptorCollection(null);

        public int Count => Fields.Count;

        /// <summary>Adds a column to the (table) field.</summary>
        public void Add(FieldDescriptor column) => Fields.Add(column);

        public IEnumerator<FieldDescriptor> GetEnumerator() => Fields.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        /// <summary>
        /// Checks value against the descriptor: required, type (in the field's culture), mask and
        /// condition. Gives null when valid, else the reason.
        /// </summary>
        public string Check(object value, VariableCollection variables)
        {
            var text = value == null ? string.Empty : Convert.ToString(value, FormatCulture ?? CultureInfo.CurrentCulture);
            if (text.Length == 0)
                return IsRequired ? "A value is required" : null;
            if (!Type.Accepts(value, FormatCulture ?? CultureInfo.CurrentCulture))
                return "The value is not a valid " + Type.BaseType.ToString().ToLowerInvariant();
            // A mask IPSxGlobal can't convert (null) is not checked.
            var pattern = string.IsNullOrEmpty(Mask) ? null : IPSxGlobal.ToRegex(Mask);
            if (pattern != null && !Regex.IsMatch(text, pattern))
                return "The value does not match the mask " + Mask;
            if (Condition != null && !string.IsNullOrEmpty(Condition.Expression))
            {
                var vars = variables ?? new VariableCollection();
                vars["Value"] = value;
                var result = Condition.Evaluate(vars, true);
                if (Condition.HasError)
                    return Condition.ErrorMessage;
                if (!(result is bool ok) || !ok)
                    return "The value does not meet the condition " + Condition.Expression;
            }
            return null;
        }

        public override object Clone()
        {
            var copy = (FieldDescriptor)base.Clone();
            copy.Id = Guid.NewGuid();
            return copy;
        }

        public override string ToString() => DisplayName;
    }

    /// <summary>The field descriptors of a type, in order, with unique names; the tree node of the type's fields.</summary>
    public class FieldDescriptorCollection : ObservableCollection<FieldDescriptor>, IHierarchicalData
    {
        private string displayName;
        private bool isSelected;

        public FieldDescriptorCollection(IHierarchicalData parent)
        {
            Parent = parent;
        }

        public IHierarchicalData Parent { get; set; }

        public ObservableCollection<FieldDescriptor> Children => this;

        IList IHierarchicalData.Children => this;

        public string DisplayName
        {
            get => displayName ?? Parent?.DisplayName;
            set
            {
                displayName = value;
                OnPropertyChanged(new PropertyChangedEventArgs("DisplayName"));
            }
        }

        public bool IsSelected
        {
            get => isSelected;
            set
            {
                isSelected = value;
                OnPropertyChanged(new PropertyChangedEventArgs("IsSelected"));
            }
        }

        /// <summary>One of the fields has an error.</summary>
        public bool HasError => this.Any(descriptor => descriptor.HasError);

        public bool IsMovable => false;

        public bool IsRemovable => false;

        public bool IsMultiSelectAllowed { get; set; }

        public object Clone()
        {
            var copy = new FieldDescriptorCollection(Parent) { displayName = displayName };
            foreach (var descriptor in this)
                copy.Add((FieldDescriptor)descriptor.Clone());
            return copy;
        }

        public T FindAncestorOfType<T>() where T : class => HierarchicalData.FindAncestorOfType<T>(this);

        public void GenerateName() => GenerateName(DisplayName, Parent);

        public void GenerateName(string name, IHierarchicalData parent) => DisplayName = HierarchicalData.UniqueName(name, parent?.Children, this);

        public Image GetCurrentImage() => null;

        public IHierarchicalData GetProject() => Parent?.GetProject() ?? this;

        protected override void InsertItem(int index, FieldDescriptor item)
        {
            base.InsertItem(index, item);
            item.Parent = this;
        }

        /// <summary>"Field n" with the first n no descriptor uses.</summary>
        public string GetDefaultName() => ModelCollections.FreeName("Field", Count + 1, n => this.Any(f => string.Equals(f.Name, n, StringComparison.OrdinalIgnoreCase)));

        public void AddAfter(FieldDescriptor item, FieldDescriptor after) => Insert(ModelCollections.IndexAfter(this, after), item);

        /// <summary>Gives descriptor a name no other descriptor of the collection has.</summary>
        public void SetUniqueName(FieldDescriptor descriptor)
        {
            var stem = string.IsNullOrEmpty(descriptor.Name) ? "Field" : descriptor.Name;
            var candidate = stem;
            for (var i = 2; this.Any(f => f != descriptor && string.Equals(f.Name, candidate, StringComparison.OrdinalIgnoreCase)); i++)
                candidate = stem + i;
            descriptor.Name = candidate;
        }

        public void Update()
        {
            OnCollectionChanged(new System.Collections.Specialized.NotifyCollectionChangedEventArgs(System.Collections.Specialized.NotifyCollectionChangedAction.Reset));
        }
    }

    /// <summary>The value of one field of an item, checked against its descriptor.</summary>
    public class Field : INotifyPropertyChanged
    {
        private object value;
        private bool isValid = true;
        private string errorMessage;
        private bool isOverruled;
        private int fieldIndex;

        public event PropertyChangedEventHandler PropertyChanged;

        public Field(ItemWithFields item, FieldDescriptor descriptor)
        {
            Item = item;
            Descriptor = descriptor;
        }

        public Field(FieldDescriptor descriptor, ItemWithFields item) : this(item, descriptor)
        {
        }

        public ItemWithFields Item { get; }

        public FieldDescriptor Descriptor { get; }

        public string Name => Descriptor.Name;

        public object Value
        {
            get => value;
            set
            {
                this.value = value;
                isOverruled = false;
                OnPropertyChanged("Value");
                UpdateValidity();
            }
        }

        public string GetValue() => ValueAsString;

        public string ValueAsString => value == null ? string.Empty : Convert.ToString(value, Descriptor.FormatCulture ?? CultureInfo.CurrentCulture);

        public bool ValueAsBool => value is bool b ? b : (value is string s && FieldType.ParseBool(s) == true);

        public bool IsNegative => Descriptor.Type.IsNumber && double.TryParse(ValueAsString, NumberStyles.Any, Descriptor.FormatCulture ?? CultureInfo.CurrentCulture, out var d) && d < 0;

        public bool HasValue => ValueAsString.Length > 0;

        public bool IsEditable => !Descriptor.IsReadOnly && !Descriptor.IsHidden && !IsDeleted;

        public bool IsDeleted { get; set; }

        public bool IsSelected { get; set; }

        /// <summary>When set, the field counts as valid whatever its value.</summary>
        /// <summary>While set (a run fills fields), no field is checked.</summary>
        public static bool IsIgnoringValidation { get; set; }

        public bool IsValid => isValid;

        internal bool IsOverruled => isOverruled;

        public string ErrorMessage => errorMessage;

        /// <summary>Where the value was read on the page image.</summary>
        public IpsRect Location { get; private set; }

        /// <summary>The image (node) the value was read on.</summary>
        public Node Image { get; private set; }

        public void SetLocation(IpsRect location) => Location = location;

        /// <summary>A value typed by the user; overrule accepts it whatever the checks say.</summary>
        public void SetUserValue(object newValue, bool overrule)
        {
            Value = newValue;
            if (overrule) OverruleValidation();
        }

        public void SetUserValue(object newValue, bool overrule, IpsRect location, Node image)
        {
            Location = location;
            Image = image;
            SetUserValue(newValue, overrule);
        }

        /// <summary>A value the user gave the field of node (undoable), checked.</summary>
        public void SetUserValue(Node node, object newValue) => SetUserValue(node, newValue, false, ValueAsString);

        /// <summary>
        /// A value the user gave the field of node: recorded for undo (oldValue the value it
        /// had), accepted without the checks when withoutValidation.
        /// </summary>
        public void SetUserValue(Node node, object newValue, bool withoutValidation, string oldValue)
        {
            if (node != null)
                UndoManager.Add(new NodePropertyChange(node, this, oldValue, newValue));
            SetUserValue(newValue, withoutValidation);
        }

        /// <summary>
        /// The field's value changed: the fields whose formula names it are computed again (with
        /// variables as they are). Whether one of them changed.
        /// </summary>
        public bool SetDependencies(VariableCollection variables, FieldCollection fields, bool overwrite)
        {
            bool changed = false;
            foreach (var field in fields ?? Enumerable.Empty<Field>())
            {
                if (field == this || !field.Descriptor.HasFormula || !field.Descriptor.Formula.DependsOn(Descriptor.Variable))
                    continue;
                var old = field.Value;
                var result = field.Descriptor.Formula.Evaluate(variables, true);
                if (!field.Descriptor.Formula.HasError && (overwrite || !field.HasValue))
                    field.Value = result;
                changed |= !Equals(old, field.Value);
            }
            return changed;
        }

        /// <summary>Accepts the present value as valid until it changes.</summary>
        public void OverruleValidation()
        {
            isOverruled = true;
            UpdateValidity();
        }

        /// <summary>Checks the value against the descriptor, with the item's other fields as variables.</summary>
        public void UpdateValidity()
        {
            var wasValid = isValid;
            errorMessage = IsIgnoringValidation || isOverruled ? null : Descriptor.Check(value, Item?.GetVariables());
            isValid = errorMessage == null;
            if (wasValid != isValid) OnPropertyChanged("IsValid");
            OnPropertyChanged("ErrorMessage");
        }

        /// <summary>Computes the formula into the value, when there is no value or the formula overwrites.</summary>
        public void UpdateValues()
        {
            if (!Descriptor.HasFormula || (HasValue && !Descriptor.Overwrite)) return;
            var result = Descriptor.Formula.Evaluate(Item?.GetVariables() ?? new VariableCollection(), true);
            if (!Descriptor.Formula.HasError) Value = result;
        }

        /// <summary>The page the value was read on, in its document; -1 when not read on a page.</summary>
        public int GetPageIndex() => Image?.GetPageIndex() ?? -1;

        public void Clear() => Value = null;

        public void SetDependencies(Field parentField, int index, int count)
        {
            ParentField = parentField;
            fieldIndex = index;
            FieldCount = count;
        }

        #region Table rows

        /// <summary>The field holding this one (a column of a table row).</summary>
        public Field ParentField { get; private set; }

        /// <summary>The rows of a table field (its value), each a list of column fields.</summary>
        private List<List<Field>> Rows => value as List<List<Field>>;

        /// <summary>The column fields of the table's current row (null without rows).</summary>
        public FieldCollection Fields => CurrentFields == null ? null : new FieldCollection(CurrentFields);

        public int FieldCount { get; private set; }

        /// <summary>The current row of a table field.</summary>
        public int FieldIndex
        {
            get => fieldIndex;
            set
            {
                fieldIndex = value;
                OnPropertyChanged("FieldIndex");
                OnPropertyChanged("CurrentFields");
            }
        }

        public List<Field> CurrentFields => Rows != null && fieldIndex >= 0 && fieldIndex < Rows.Count ? Rows[fieldIndex] : null;

        /// <summary>Appends a row of empty column fields, which becomes the current one.</summary>
        public void AddFields()
        {
            var rows = Rows ?? new List<List<Field>>();
            var row = Descriptor.Fields.Select(d => new Field(Item, d)).ToList();
            rows.Add(row);
            var index = rows.Count - 1;
            value = rows;
            FieldCount = rows.Count;
            foreach (var column in row) column.SetDependencies(this, index, FieldCount);
            FieldIndex = index;
        }

        /// <summary>Removes the current row.</summary>
        public void DeleteFields()
        {
            if (CurrentFields == null) return;
            Rows.RemoveAt(fieldIndex);
            FieldCount = Rows.Count;
            FieldIndex = Math.Min(fieldIndex, FieldCount - 1);
        }

        #endregion

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public override string ToString() => Name + "=" + ValueAsString;
    }

    /// <summary>A batch, document or page type: a name and its field descriptors (the project server is sent its name and id).</summary>
    [DataContract(IsReference = true)]
    public partial class IndexingType : HierarchicalData
    {
        private string name;

        public IndexingType(ItemType kind, string name)
        {
            Kind = kind;
            this.name = name;
            Fields = new FieldDescriptorCollection(this);
        }

        /// <summary>Which items the type is for: Batch, Document or Page.</summary>
        public ItemType Kind { get; }

        [DataMember]
        public string Name
        {
            get => name;
            set
            {
                name = value;
                OnPropertyChanged("Name");
            }
        }

        public override string DisplayName
        {
            get => base.DisplayName ?? name;
            set => base.DisplayName = value;
        }

        public Guid Guid => Id;

        /// <summary>The id sent to the project server (counters of a type are kept under it).</summary>
        [DataMember(Name = "Guid")]
        private Guid SentGuid { get => Id; set => Id = value; }

        public FieldDescriptorCollection Fields { get; }

        /// <summary>Names the items of the type ("Invoice " + Document.Index...).</summary>
        public StringExpression Naming { get; set; }

        public override IList Children => Fields;

        public FieldDescriptor this[string fieldName] => Fields.FirstOrDefault(f => string.Equals(f.Name, fieldName, StringComparison.OrdinalIgnoreCase));
    }

    public class IndexingTypeCollection : ObservableCollection<IndexingType>
    {
        public static IndexingType DefaultBatchType { get; set; }

        public static IndexingType DefaultDocumentType { get; set; }

        public static void ClearDefault()
        {
            DefaultBatchType = null;
            DefaultDocumentType = null;
        }

        public IndexingType Find(string name) => this.FirstOrDefault(t => string.Equals(t.Name, name, StringComparison.OrdinalIgnoreCase));

        /// <summary>The type of that name among the project's own (compared as asked).</summary>
        public IndexingType LocalFind(string name, StringComparison comparison) => this.FirstOrDefault(t => string.Equals(t.Name, name, comparison));
    }

    /// <summary>The batch, document and page types of the open project.</summary>
    public class TypesContext
    {
        public static IndexingTypeCollection BatchTypes { get; private set; } = new IndexingTypeCollection();

        public static IndexingTypeCollection DocumentTypes { get; private set; } = new IndexingTypeCollection();

        public static IndexingTypeCollection PageTypes { get; } = new IndexingTypeCollection();

        public static IndexingType DefaultBatchType => IndexingTypeCollection.DefaultBatchType ?? BatchTypes.FirstOrDefault();

        public static IndexingType DefaultDocumentType => IndexingTypeCollection.DefaultDocumentType ?? DocumentTypes.FirstOrDefault();

        public static IndexingType DefaultPageType => PageTypes.FirstOrDefault();

        public static void SetIndexingTypes(IndexingTypeCollection batchTypes, IndexingTypeCollection documentTypes)
        {
            BatchTypes = batchTypes ?? new IndexingTypeCollection();
            DocumentTypes = documentTypes ?? new IndexingTypeCollection();
        }

        /// <summary>Sets the batch or the document types alone.</summary>
        public static void SetIndexingTypes(ItemType kind, IEnumerable<IndexingType> types)
        {
            var collection = new IndexingTypeCollection();
            foreach (var type in types ?? Enumerable.Empty<IndexingType>())
                collection.Add(type);
            if (kind == ItemType.Batch)
                BatchTypes = collection;
            else if (kind == ItemType.Document)
                DocumentTypes = collection;
        }

        /// <summary>The type of that name for items of that kind, or null.</summary>
        public static IndexingType Find(ItemType kind, string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            switch (kind)
            {
                case ItemType.Batch:
                    return BatchTypes.Find(name);
                case ItemType.Page:
                    return PageTypes.Find(name);
                default:
                    return DocumentTypes.Find(name);
            }
        }
    }
}
