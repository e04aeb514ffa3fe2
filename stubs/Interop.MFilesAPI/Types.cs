// Stand-in for the M-Files COM API (MFilesAPI interop): the enums, values and collections the
// connector hands to and reads from a vault. Only the members its callers use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace MFilesAPI
{
    public enum MFAuthType { MFAuthTypeLoggedOnWindowsUser, MFAuthTypeSpecificWindowsUser, MFAuthTypeSpecificMFilesUser }
    public enum MFServerConnection { MFServerConnectionAnonymous, MFServerConnectionAuthenticated }

    public enum MFDataType
    {
        MFDatatypeText, MFDatatypeInteger, MFDatatypeFloating, MFDatatypeDate, MFDatatypeTime, MFDatatypeTimestamp,
        MFDatatypeBoolean, MFDatatypeLookup, MFDatatypeMultiSelectLookup, MFDatatypeMultiLineText
    }

    public enum MFConditionType { MFConditionTypeEqual }
    public enum MFStatusType { MFStatusTypeObjectTypeID, MFStatusTypeDeleted }
    [Flags] public enum MFSearchFlags { MFSearchFlagDisableRelevancyRanking = 1 }
    public enum MFValueListItemPropertyDef { MFValueListItemPropertyDefName, MFValueListItemPropertyDefID }
    public enum MFParentChildBehavior { MFParentChildBehaviorNone }
    public enum MFExternalDBRefreshType { MFExternalDBRefreshTypeNone }
    public enum MFObjectTypeAccess { MFObjectTypeAccessAddNewItems }
    public enum MFPropertyDefAccess { MFPropertyDefAccessEdit }
    public enum MFObjectAccess { MFObjectAccessRead }
    public enum MFPropertyTypeDependencyRelation { MFPropertyTypeDependencyRelationNone, MFPropertyTypeDependencyRelationOwner }
    public enum MFAutomaticValueType { MFAutomaticValueTypeNone }
    public enum MFPropertyDefUpdateType { MFPropertyDefUpdateTypeNone }

    /// <summary>The property definitions every vault of this stand-in holds besides its own (ids below 0 stay clear of them).</summary>
    public enum MFBuiltInPropertyDef
    {
        MFBuiltInPropertyDefClass = -1,
        MFBuiltInPropertyDefWorkflow = -2,
        MFBuiltInPropertyDefState = -3,
        MFBuiltInPropertyDefVersionComment = -4
    }

    /// <summary>A 1-based collection; Add(index, item) inserts at index, or appends when index is past the end or -1.</summary>
    public class Collection<T> : IEnumerable<T>
    {
        readonly List<T> _items = new List<T>();

        public Collection() { }
        internal Collection(IEnumerable<T> items) { _items.AddRange(items); }

        public int Count => _items.Count;
        public T this[int index] => _items[index - 1];

        public void Add(int index, T item)
        {
            if (index < 0 || index >= _items.Count) _items.Add(item);
            else _items.Insert(index, item);
        }

        public IEnumerator<T> GetEnumerator() => _items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => _items.GetEnumerator();
    }

    public class TypedValue
    {
        public MFDataType DataType { get; private set; }
        public object Value { get; private set; }

        public void SetValue(MFDataType dataType, object value) { DataType = dataType; Value = value; }
        public void SetValueToNULL(MFDataType dataType) { DataType = dataType; Value = null; }
        public bool IsNULL() => Value == null || Value as string == "";

        /// <summary>The form the vault file keeps: invariant text, lookups as ids joined by ';'.</summary>
        internal string Text
        {
            get
            {
                switch (Value)
                {
                    case null: return "";
                    case DateTime d: return d.ToString(DataType == MFDataType.MFDatatypeDate ? "yyyy-MM-dd" : "yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture);
                    case bool b: return b ? "true" : "false";
                    case IEnumerable<int> ids: return string.Join(";", ids);
                    case IFormattable f: return f.ToString(null, CultureInfo.InvariantCulture);
                    default: return Value.ToString();
                }
            }
        }

        internal static TypedValue FromText(MFDataType dataType, string text)
        {
            var value = new TypedValue();
            value.SetValue(dataType, string.IsNullOrEmpty(text) ? null : text);
            return value;
        }
    }

    public class PropertyValue
    {
        public int PropertyDef { get; set; }
        public TypedValue TypedValue { get; set; } = new TypedValue();
        public TypedValue Value => TypedValue;
    }

    public class PropertyValues : Collection<PropertyValue> { }

    public class Expression
    {
        internal MFStatusType? StatusType;
        internal MFValueListItemPropertyDef? ItemProperty;
        public int DataPropertyValuePropertyDef { get; set; } = int.MinValue;

        public void SetStatusValueExpression(MFStatusType statusType, object dataFunctionCall) => StatusType = statusType;

        public void SetValueListItemExpression(MFValueListItemPropertyDef property, MFParentChildBehavior behavior, object dataFunctionCall) =>
            ItemProperty = property;
    }

    public class SearchCondition
    {
        public MFConditionType ConditionType { get; set; }
        public Expression Expression { get; } = new Expression();
        public TypedValue TypedValue { get; } = new TypedValue();
    }

    public class SearchConditions : Collection<SearchCondition> { }

    public class SourceObjectFile
    {
        public string SourceFilePath { get; set; }
        public string Title { get; set; }
        public string Extension { get; set; }
    }

    public class SourceObjectFiles : Collection<SourceObjectFile> { }

    public class ObjID
    {
        public int Type { get; internal set; }
        public int ID { get; internal set; }
    }

    public class ObjVer
    {
        public ObjID ObjID { get; internal set; }
        public int Type => ObjID.Type;
        public int ID => ObjID.ID;
        public int Version { get; internal set; }
    }

    public class ObjectVersion
    {
        public ObjVer ObjVer { get; internal set; }
    }

    public class ObjectVersionAndProperties
    {
        public ObjectVersion VersionData { get; internal set; }
        public ObjVer ObjVer => VersionData.ObjVer;
    }

    public class ObjectSearchResults : Collection<ObjectVersion>
    {
        internal ObjectSearchResults(IEnumerable<ObjectVersion> items) : base(items) { }
    }

    public class FileVer
    {
        public int ID { get; internal set; }
        public int Version { get; internal set; }
    }

    public class ObjectFile
    {
        public int ID => FileVer.ID;
        public string Title { get; internal set; }
        public FileVer FileVer { get; internal set; }
    }

    public class ObjectFiles : Collection<ObjectFile>
    {
        internal ObjectFiles(IEnumerable<ObjectFile> items) : base(items) { }
    }

    public class ObjectVersionWorkflowState
    {
        public PropertyValue Workflow { get; set; }
        public PropertyValue State { get; set; }
        public PropertyValue VersionComment { get; set; }
    }

    public class State
    {
        public int ID { get; internal set; }

        public TypedValue GetAsTypedValue()
        {
            var value = new TypedValue();
            value.SetValue(MFDataType.MFDatatypeLookup, ID);
            return value;
        }
    }

    public class States : Collection<State>
    {
        internal States(IEnumerable<State> items) : base(items) { }
    }

    /// <summary>The users allowed; an empty list allows everyone.</summary>
    public class AccessControlList
    {
        internal string[] Users = new string[0];
        internal bool Allows(string user) => Users.Length == 0 || Users.Contains(user, StringComparer.OrdinalIgnoreCase);
    }

    public class ObjType
    {
        public int ID { get; internal set; }
        public string NameSingular { get; internal set; }
        public string NamePlural { get; internal set; }
        public bool RealObjectType { get; internal set; }
        public bool CanHaveFiles { get; internal set; }
        public bool AllowAdding { get; internal set; }
        public bool HasOwnerType => OwnerType >= 0;
        public int OwnerType { get; internal set; } = -1;
        public int OwnerPropertyDef { get; internal set; }
        public AccessControlList AccessControlList { get; internal set; }
    }

    public class ObjTypes : Collection<ObjType>
    {
        internal ObjTypes(IEnumerable<ObjType> items) : base(items) { }
    }

    public class OwnerPropertyDef
    {
        public int ID { get; internal set; } = -1;
    }

    public class PropertyDef
    {
        public int ID { get; internal set; }
        public string Name { get; internal set; }
        public MFDataType DataType { get; internal set; }
        public bool BasedOnValueList => ValueList >= 0;
        public int ValueList { get; internal set; } = -1;
        public OwnerPropertyDef OwnerPropertyDef { get; internal set; } = new OwnerPropertyDef();
        public MFPropertyTypeDependencyRelation DependencyRelation { get; internal set; }
        public MFAutomaticValueType AutomaticValueType { get; internal set; }
        public MFPropertyDefUpdateType UpdateType { get; internal set; }
        public AccessControlList AccessControlList { get; internal set; }
    }

    public class PropertyDefs : Collection<PropertyDef>
    {
        internal PropertyDefs(IEnumerable<PropertyDef> items) : base(items) { }
    }

    public class AssociatedPropertyDef
    {
        public int PropertyDef { get; internal set; }
        public bool Required { get; internal set; }
    }

    public class AssociatedPropertyDefs : Collection<AssociatedPropertyDef>
    {
        internal AssociatedPropertyDefs(IEnumerable<AssociatedPropertyDef> items) : base(items) { }
    }

    public class ObjectClass
    {
        public int ID { get; internal set; }
        public string Name { get; internal set; }
        public int ObjectType { get; internal set; }
        public int NamePropertyDef { get; internal set; }
        public int Workflow { get; internal set; }
        public AssociatedPropertyDefs AssociatedPropertyDefs { get; internal set; }
    }

    public class ObjectClasses : Collection<ObjectClass>
    {
        internal ObjectClasses(IEnumerable<ObjectClass> items) : base(items) { }
    }

    public class ValueListItem
    {
        public int ID { get; internal set; }
        public string Name { get; set; }
        public int OwnerID { get; internal set; }
    }

    public class ValueListItems : Collection<ValueListItem>
    {
        internal ValueListItems(IEnumerable<ValueListItem> items) : base(items) { }
    }

    public class ValueListItemSearchResults : Collection<ValueListItem>
    {
        internal ValueListItemSearchResults(IEnumerable<ValueListItem> items) : base(items) { }
    }
}
