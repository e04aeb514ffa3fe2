/*
 * Defines the JSON message types for index cards and index models: MIndexGroup keeps a card's
 * field values addressed by field code and occurrence, MIndexModelData and its descendants
 * describe a model as groups of field definitions with lookups by code, and the remaining types
 * carry group change logs and search criteria. Every message class has a parameterless constructor
 * that runs its own private initializer, a copy constructor, and an Initialize method; in derived
 * classes Initialize runs the base step first, so base defaults are in place before the subclass's
 * own. Copy constructors give the copy new lists holding the same elements, while MCode, MState
 * and mapping members are rebuilt through Activator on their runtime type.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using LanvaLio.Enums;

namespace LanvaLio.Messages
{
	/// <summary>
	/// Records the fields of a created group under a code string. The copy gets its own list
	/// holding the same MIndexField objects, so adding or removing in one list leaves the other
	/// alone, while edits to a shared field show in both.
	/// </summary>
	[Serializable]
	public class MIndexCardCreatedGroupLogInfo : IMessage
	{
		[JsonProperty(PropertyName = "fields")]
		public IList<MIndexField> Fields { get; set; } = new List<MIndexField>();
        public MIndexCardCreatedGroupLogInfo()
        {
            InitializeSpecificFields();
        }
        public MIndexCardCreatedGroupLogInfo(MIndexCardCreatedGroupLogInfo toCopy)
        {
            Code = toCopy.Code;
            Fields = new List<MIndexField>(toCopy.Fields);
        }
				[JsonProperty(PropertyName = "code")]
		public string Code { get; set; }
		public virtual void Initialize()
		{
			InitializeSpecificFields();
		}
		private void InitializeSpecificFields()
		{
		}
	}
	/// <summary>
	/// Same shape, JSON names and copy rules as the created-group log info, here for a deleted
	/// group.
	/// </summary>
	[Serializable]
	public class MIndexCardDeletedGroupLogInfo : IMessage
	{
		[JsonProperty(PropertyName = "fields")]
		public IList<MIndexField> Fields { get; set; } = new List<MIndexField>();
        public MIndexCardDeletedGroupLogInfo()
        {
            InitializeSpecificFields();
        }
        public MIndexCardDeletedGroupLogInfo(MIndexCardDeletedGroupLogInfo toCopy)
        {
            Code = toCopy.Code;
            Fields = new List<MIndexField>(toCopy.Fields);
        }
				[JsonProperty(PropertyName = "code")]
		public string Code { get; set; }
		public virtual void Initialize()
		{
			InitializeSpecificFields();
		}
		private void InitializeSpecificFields()
		{
		}
	}
	/// <summary>
	/// Describes one group update as two lists, the fields taken out and the fields put in; each
	/// list is copied as its own container over the same field objects.
	/// </summary>
	[Serializable]
	public class MIndexCardUpdatedGroupLogInfo : IMessage
	{
		[JsonProperty(PropertyName = "deletedFields")]
		public IList<MIndexField> DeletedFields { get; set; } = new List<MIndexField>();

		[JsonProperty(PropertyName = "createdFields")]
		public IList<MIndexField> CreatedFields { get; set; } = new List<MIndexField>();
        public MIndexCardUpdatedGroupLogInfo()
        {
            InitializeSpecificFields();
        }
        public MIndexCardUpdatedGroupLogInfo(MIndexCardUpdatedGroupLogInfo toCopy)
        {
            Code = toCopy.Code;
            DeletedFields = new List<MIndexField>(toCopy.DeletedFields);
            CreatedFields = new List<MIndexField>(toCopy.CreatedFields);
        }
				[JsonProperty(PropertyName = "code")]
		public string Code { get; set; }
		public virtual void Initialize()
		{
			InitializeSpecificFields();
		}
		private void InitializeSpecificFields()
		{
		}
	}
	/// <summary>
	/// Adds no state to MFormField: the copy constructor leaves everything to the base copy
	/// constructor, and Initialize runs the base step before an empty local one.
	/// </summary>
	[Serializable]
	public class MIndexField : MFormField
	{
        public MIndexField()
        {
            InitializeSpecificFields();
        }
        public MIndexField(MIndexField toCopy)
            : base(toCopy)
        {
        }
        public override void Initialize()
        {
            base.Initialize();
            InitializeSpecificFields();
        }
        private void InitializeSpecificFields()
        {
        }
    }
    /// <summary>
    /// Holds one group's values as a flat list in which a field code may repeat. The lookups below
    /// address a value by code and a zero-based occurrence number counted in list order, so
    /// reordering Fields changes which value each occurrence index reads.
    /// </summary>
    [Serializable]
	public class MIndexGroup : MFormFieldGroup
	{
		[JsonProperty(PropertyName = "fields")]
		public IList<MIndexField> Fields { get; set; } = new List<MIndexField>();
        public MIndexGroup()
        {
            InitializeSpecificFields();
        }
        public MIndexGroup(MIndexGroup toCopy)
            : base(toCopy)
        {
            Fields = new List<MIndexField>(toCopy.Fields);
        }
        public override void Initialize()
        {
            base.Initialize();
            InitializeSpecificFields();
        }
        /// <summary>
        /// Returns true when no field holds text beyond whitespace; null and values that trim to
        /// nothing both count as empty. Values [null, "  "] give true; for ["", "x"] the loop
        /// returns false at the second field. An empty Fields list gives true.
        /// </summary>
        public bool IsEmpty()
        {
            foreach (MIndexField mIndexField in Fields)
            {
                string text = mIndexField.Value;
                if (text != null && text.Trim().Length > 0)
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Matches on the argument's Code string only and returns the hits in their Fields order;
        /// with no match the result is an empty list rather than null.
        /// </summary>
        public IList<MIndexField> FindFields(MCode field)
        {
            IList<MIndexField> list = new List<MIndexField>();
            foreach (MIndexField mIndexField in Fields)
            {
                if (field.Code == mIndexField.Code.Code)
                {
                    list.Add(mIndexField);
                }
            }
            return list;
        }
        /// <summary>
        /// Returns occurrence fieldNo of fieldName, counting from zero among fields with that code.
        /// Example: codes [A, B, A] and FindField("A", 3, true) sees A at positions 0 and 2 as
        /// occurrences 0 and 1, leaves occurrence at 2, then appends two new A fields as
        /// occurrences 2 and 3 and returns the last. With createIfNotExists false the same call
        /// returns null and leaves Fields unchanged.
        /// </summary>
        public MIndexField FindField(string fieldName, int fieldNo, bool createIfNotExists)
        {
            int occurrence = 0;
            foreach (MIndexField mIndexField in Fields)
            {
                if (fieldName == mIndexField.Code.Code)
                {
                    if (occurrence == fieldNo)
                    {
                        return mIndexField;
                    }
                    occurrence++;
                }
            }
            // When nothing is found, occurrence equals the number of existing occurrences, so the loop
            // below adds exactly the missing ones.
            if (!createIfNotExists)
            {
                return null;
            }
            MIndexField addedField = null;
            // A negative fieldNo never equals an occurrence count, so the scan finds nothing and
            // this loop does not run: the result is null even when creation is asked for.
            while (occurrence <= fieldNo)
            {
                addedField = new MIndexField();
                addedField.Code = new MCode(fieldName);
                Fields.Add(addedField);
                occurrence++;
            }
            return addedField;
        }
        /// <summary>
        /// Looks up with creation on, so missing earlier occurrences are appended too: on a group
        /// with no A fields, SetValueForField("A", 2, "x") adds three A fields and only the third
        /// gets "x"; the other two keep whatever a new MIndexField holds.
        /// </summary>
        public void SetValueForField(string fieldName, int fieldNo, string value)
        {
            FindField(fieldName, fieldNo, true).Value = value;
        }
        /// <summary>
        /// Replaces all values of fieldName: every field with that code is dropped first, then each
        /// value is written as occurrence i. As the old fields are gone, each SetValueForField call
        /// appends exactly one field, so for ["a", "b"] two fields holding "a" then "b" land at the
        /// end of Fields. A null array only removes.
        /// </summary>
        public void SetValuesForField(string fieldName, params string[] values)
        {
            IList<MIndexField> fields = Fields;
            IList<MIndexField> list = new List<MIndexField>();
            foreach (MIndexField mIndexField in fields)
            {
                if (!mIndexField.Code.Code.Equals(fieldName))
                {
                    list.Add(mIndexField);
                }
            }
            // Fields is swapped for the filtered list rather than edited in place, so a reference
            // to the old list taken earlier still holds the removed fields.
            Fields = list;
            if (values == null)
            {
                return;
            }
            for (int i = 0; i < values.Length; i++)
            {
                SetValueForField(fieldName, i, values[i]);
            }
        }
        /// <summary>
        /// Reads without creating; null comes back both when the occurrence is missing and when its
        /// Value is null, so the return value alone cannot tell these apart.
        /// </summary>
        public string GetValueForField(string fieldName, int fieldNo)
        {
            MIndexField mIndexField = FindField(fieldName, fieldNo, false);
            if (mIndexField == null)
            {
                return null;
            }
            return mIndexField.Value;
        }
        /// <summary>
        /// Counts the matching fields, then fetches each occurrence by index in list order; every
        /// index below that count exists, so each entry is that field's Value, which may itself be
        /// null.
        /// </summary>
        public IList<string> GetValuesForField(string fieldName)
        {
            IList<MIndexField> fields = FindFields(new MCode(fieldName));
            IList<string> values = new List<string>(fields.Count);
            for (int i = 0; i < fields.Count; i++)
            {
                values.Add(GetValueForField(fieldName, i));
            }
            return values;
        }
        public void RemoveFields(string fieldName)
        {
            IList<MIndexField> list = new List<MIndexField>();
            foreach (MIndexField mIndexField in Fields)
            {
                if (!mIndexField.Code.Code.Equals(fieldName))
                {
                    list.Add(mIndexField);
                }
            }
            Fields = list;
        }
        private void InitializeSpecificFields()
        {
        }
    }
    [Serializable]
	public class MIndexModelCreateData : MIndexModelData
	{
        public MIndexModelCreateData()
        {
            InitializeSpecificFields();
        }
        public MIndexModelCreateData(MIndexModelCreateData toCopy)
            : base(toCopy)
        {
            // Rebuilds Code through Activator on its runtime type with the source as the single
            // constructor argument, so the copy keeps the exact MCode subtype; that type needs a
            // public constructor accepting the instance or Activator throws
            // MissingMethodException.
            Code = ((toCopy.Code != null) ? ((MCode)Activator.CreateInstance(toCopy.Code.GetType(), new object[] { toCopy.Code })) : null);
        }
				[JsonProperty(PropertyName = "code")]
		public MCode Code { get; set; }
        public override void Initialize()
        {
            base.Initialize();
            InitializeSpecificFields();
        }
        private void InitializeSpecificFields()
        {
        }
    }
    /// <summary>
    /// Describes an index model as an ordered list of field groups plus table names, a script path
    /// and flags. The lookups below walk Groups and their Fields in order, return the first match,
    /// and throw ArgumentException instead of returning null when nothing matches.
    /// </summary>
    [Serializable]
	public class MIndexModelData : MFormInfo
	{
        [JsonProperty(PropertyName = "groups")]
        public IList<MIndexModelFieldGroupInfo> Groups { get; set; } = new List<MIndexModelFieldGroupInfo>();
        public MIndexModelData()
        {
            InitializeSpecificFields();
        }
        public MIndexModelData(MIndexModelData toCopy)
            : base(toCopy)
        {
            Category = toCopy.Category;
            UnivaluedTable = toCopy.UnivaluedTable;
            MultivaluedTable = toCopy.MultivaluedTable;
            Groups = new List<MIndexModelFieldGroupInfo>(toCopy.Groups);
            RelativeScriptPath = toCopy.RelativeScriptPath;
            Managed = toCopy.Managed;
        }
        [JsonProperty(PropertyName = "category")]
		public EIndexModelCategory Category { get; set; }

		[JsonProperty(PropertyName = "univaluedTable")]
		public string UnivaluedTable { get; set; }

		[JsonProperty(PropertyName = "multivaluedTable")]
		public string MultivaluedTable { get; set; }

		[JsonProperty(PropertyName = "relativeScriptPath")]
		public string RelativeScriptPath { get; set; }

		[JsonProperty(PropertyName = "managed")]
		public bool Managed { get; set; }
        public override void Initialize()
        {
            base.Initialize();
            InitializeSpecificFields();
        }
        /// <summary>
        /// Keeps only fields marked Unique whose minimum and maximum cardinality are both exactly
        /// 1; a Unique field with maximum 2 or minimum 0 is left out. The result follows group
        /// order, then field order.
        /// </summary>
        public IList<MIndexModelFieldInfo> ListOfUniqueFields()
        {
            IList<MIndexModelFieldInfo> list = new List<MIndexModelFieldInfo>();
            foreach (MIndexModelFieldGroupInfo mIndexModelFieldGroupInfo in Groups)
            {
                foreach (MIndexModelFieldInfo mIndexModelFieldInfo in mIndexModelFieldGroupInfo.Fields)
                {
                    if (mIndexModelFieldInfo.Unique && mIndexModelFieldInfo.MinimumCardinality == 1 && mIndexModelFieldInfo.MaximumCardinality == 1)
                    {
                        list.Add(mIndexModelFieldInfo);
                    }
                }
            }
            return list;
        }
        /// <summary>
        /// Compares the requested Code with each group's Code and returns the first match; if none
        /// matches, the ArgumentException names the requested code.
        /// </summary>
        public MIndexModelFieldGroupInfo GetGroupDefinition(MCode groupName)
        {
            foreach (MIndexModelFieldGroupInfo mIndexModelFieldGroupInfo in Groups)
            {
                if (groupName.Code.Equals(mIndexModelFieldGroupInfo.Code.Code))
                {
                    return mIndexModelFieldGroupInfo;
                }
            }
            throw new ArgumentException("Unknown group " + ((groupName != null) ? groupName.Code : null) + " specified in index card.");
        }
        /// <summary>
        /// Searches every group in order, so a field code defined in two groups resolves to the
        /// earlier group's definition.
        /// </summary>
        public MIndexModelFieldInfo GetFieldDefinition(MCode fieldName)
        {
            foreach (MIndexModelFieldGroupInfo mIndexModelFieldGroupInfo in Groups)
            {
                foreach (MIndexModelFieldInfo mIndexModelFieldInfo in mIndexModelFieldGroupInfo.Fields)
                {
                    if (fieldName.Code.Equals(mIndexModelFieldInfo.Code.Code))
                    {
                        return mIndexModelFieldInfo;
                    }
                }
            }
            throw new ArgumentException("Unknown field " + ((fieldName != null) ? fieldName.Code : null) + " specified in index card.");
        }
        /// <summary>
        /// Same search as GetFieldDefinition but returns the owning group, so the two agree on
        /// which group a repeated code belongs to.
        /// </summary>
        public MIndexModelFieldGroupInfo GetGroupDefinitionFromField(MCode fieldName)
        {
            foreach (MIndexModelFieldGroupInfo mIndexModelFieldGroupInfo in Groups)
            {
                foreach (MIndexModelFieldInfo mIndexModelFieldInfo in mIndexModelFieldGroupInfo.Fields)
                {
                    if (fieldName.Code.Equals(mIndexModelFieldInfo.Code.Code))
                    {
                        return mIndexModelFieldGroupInfo;
                    }
                }
            }
            throw new ArgumentException("Unknown field " + ((fieldName != null) ? fieldName.Code : null) + " specified in index card.");
        }
        private void InitializeSpecificFields()
        {
        }
    }
    [Serializable]
	public class MIndexModelFieldGroupInfo : MFormFieldGroupInfo
	{
        [JsonProperty(PropertyName = "fields")]
        public IList<MIndexModelFieldInfo> Fields { get; set; } = new List<MIndexModelFieldInfo>();
        public MIndexModelFieldGroupInfo()
        {
            InitializeSpecificFields();
        }
        public MIndexModelFieldGroupInfo(MIndexModelFieldGroupInfo toCopy)
            : base(toCopy)
        {
            Fields = new List<MIndexModelFieldInfo>(toCopy.Fields);
            // Hidden is taken from the source, not reset to false, since only the parameterless
            // constructor and Initialize run the initializer.
            Hidden = toCopy.Hidden;
        }
				[JsonProperty(PropertyName = "hidden")]
		public bool Hidden { get; set; }
        public override void Initialize()
        {
            base.Initialize();
            InitializeSpecificFields();
        }
        /// <summary>
        /// Searches only this group's fields, and its exception carries no field code.
        /// </summary>
        public MIndexModelFieldInfo GetFieldDefinition(MCode fieldName)
        {
            foreach (MIndexModelFieldInfo mIndexModelFieldInfo in Fields)
            {
                if (fieldName.Code == mIndexModelFieldInfo.Code.Code)
                {
                    return mIndexModelFieldInfo;
                }
            }
            throw new ArgumentException("Unknown field");
        }
        private void InitializeSpecificFields()
        {
            Hidden = false;
        }
    }
    [Serializable]
	public class MIndexModelFieldInfo : MFormFieldInfo
	{
        public MIndexModelFieldInfo()
        {
            InitializeSpecificFields();
        }
        public MIndexModelFieldInfo(MIndexModelFieldInfo toCopy)
            : base(toCopy)
        {
            ColumnName = toCopy.ColumnName;
            CanBeQueried = toCopy.CanBeQueried;
            Fulltext = toCopy.Fulltext;
            Sortable = toCopy.Sortable;
            Indexed = toCopy.Indexed;
            Unique = toCopy.Unique;
            EditMode = toCopy.EditMode;
            ComparisonMode = toCopy.ComparisonMode;
            TriggerNotification = toCopy.TriggerNotification;
            // Mapping is rebuilt on its runtime type with the source mapping as argument, so copy
            // and source do not share one mapping object; null stays null.
            Mapping = ((toCopy.Mapping != null) ? ((MIndexModelFieldMapping)Activator.CreateInstance(toCopy.Mapping.GetType(), new object[] { toCopy.Mapping })) : null);
        }
				[JsonProperty(PropertyName = "columnName")]
		public string ColumnName { get; set; }

		[JsonProperty(PropertyName = "canBeQueried")]
		public bool CanBeQueried { get; set; }

		[JsonProperty(PropertyName = "fulltext")]
		public bool Fulltext { get; set; }

		[JsonProperty(PropertyName = "sortable")]
		public bool Sortable { get; set; }

		[JsonProperty(PropertyName = "indexed")]
		public bool Indexed { get; set; }

		[JsonProperty(PropertyName = "unique")]
		public bool Unique { get; set; }

		[JsonProperty(PropertyName = "editMode")]
		public EIndexModelFieldEditMode EditMode { get; set; }

		[JsonProperty(PropertyName = "comparisonMode")]
		public EIndexModelFieldComparisonMode ComparisonMode { get; set; }

		[JsonProperty(PropertyName = "triggerNotification")]
		public bool TriggerNotification { get; set; }

		[JsonProperty(PropertyName = "mapping")]
		public MIndexModelFieldMapping Mapping { get; set; }
        public override void Initialize()
        {
            base.Initialize();
            InitializeSpecificFields();
        }
        /// <summary>
        /// CanBeQueried is the only flag defaulting to true. ColumnName and Mapping are not set
        /// here, so Initialize on a used object leaves them as they were.
        /// </summary>
        private void InitializeSpecificFields()
        {
            CanBeQueried = true;
            Fulltext = false;
            Sortable = false;
            Indexed = false;
            Unique = false;
            EditMode = EIndexModelFieldEditMode.Free;
            ComparisonMode = EIndexModelFieldComparisonMode.DbDefault;
            TriggerNotification = false;
        }
    }
    /// <summary>
    /// The initializer sets nothing, so a new mapping has a null CustomName and Type at the enum's
    /// default value.
    /// </summary>
    [Serializable]
	public class MIndexModelFieldMapping : IMessage
	{
        public MIndexModelFieldMapping()
        {
            InitializeSpecificFields();
        }
        public MIndexModelFieldMapping(MIndexModelFieldMapping toCopy)
        {
            CustomName = toCopy.CustomName;
            Type = toCopy.Type;
        }
				[JsonProperty(PropertyName = "customName")]
		public string CustomName { get; set; }

		[JsonProperty(PropertyName = "type")]
		public EIndexModelMappingType Type { get; set; }
		public virtual void Initialize()
		{
			InitializeSpecificFields();
		}
		private void InitializeSpecificFields()
		{
		}
	}
	[Serializable]
	public class MIndexModelFieldSearchCriteria : MSearchCriteria
	{
        public MIndexModelFieldSearchCriteria()
        {
            InitializeSpecificFields();
        }
        public MIndexModelFieldSearchCriteria(MIndexModelFieldSearchCriteria toCopy)
            : base(toCopy)
        {
            IndexModel = ((toCopy.IndexModel != null) ? ((MCode)Activator.CreateInstance(toCopy.IndexModel.GetType(), new object[] { toCopy.IndexModel })) : null);
            CodeContaining = toCopy.CodeContaining;
            LabelContaining = toCopy.LabelContaining;
            DescriptionContaining = toCopy.DescriptionContaining;
            ModelCategory = toCopy.ModelCategory;
            FilterMultiple = toCopy.FilterMultiple;
        }
				[JsonProperty(PropertyName = "indexModel")]
		public MCode IndexModel { get; set; }
				[JsonProperty(PropertyName = "codeContaining")]
		public string CodeContaining { get; set; }
				[JsonProperty(PropertyName = "labelContaining")]
		public string LabelContaining { get; set; }
				[JsonProperty(PropertyName = "descriptionContaining")]
		public string DescriptionContaining { get; set; }
				[JsonProperty(PropertyName = "modelCategory")]
		public string ModelCategory { get; set; }
				[JsonProperty(PropertyName = "filterMultiple")]
		public bool? FilterMultiple { get; set; }
        public override void Initialize()
        {
            base.Initialize();
            InitializeSpecificFields();
        }
        private void InitializeSpecificFields()
        {
        }
    }
    /// <summary>
    /// The parameterless constructor chains implicitly through MIndexModelCreateData and
    /// MIndexModelData, each running its own initializer, before this level's empty one.
    /// </summary>
    [Serializable]
	public class MIndexModelInfo : MIndexModelCreateData
	{
        public MIndexModelInfo()
        {
            InitializeSpecificFields();
        }
        public MIndexModelInfo(MIndexModelInfo toCopy)
            : base(toCopy)
        {
            State = ((toCopy.State != null) ? ((MState)Activator.CreateInstance(toCopy.State.GetType(), new object[] { toCopy.State })) : null);
        }
				[JsonProperty(PropertyName = "state")]
		public MState State { get; set; }
        public override void Initialize()
        {
            base.Initialize();
            InitializeSpecificFields();
        }
        private void InitializeSpecificFields()
        {
        }
    }
    /// <summary>
    /// Both MCode filters are rebuilt on their runtime type when copied; the text filters and
    /// category are copied directly.
    /// </summary>
    [Serializable]
	public class MIndexModelSearchCriteria : MSearchCriteria
	{
				public static class SortingSortColumn
				{
						public const string Code = "CODE";

						public const string Label = "LABEL";

						public const string Description = "DESCRIPTION";

						public const string CreationDate = "CRDATE";

				}
        public MIndexModelSearchCriteria()
        {
            InitializeSpecificFields();
        }
        public MIndexModelSearchCriteria(MIndexModelSearchCriteria toCopy)
            : base(toCopy)
        {
            CodeContaining = toCopy.CodeContaining;
            LabelContaining = toCopy.LabelContaining;
            DescriptionContaining = toCopy.DescriptionContaining;
            DefiningGroup = ((toCopy.DefiningGroup != null) ? ((MCode)Activator.CreateInstance(toCopy.DefiningGroup.GetType(), new object[] { toCopy.DefiningGroup })) : null);
            DefiningField = ((toCopy.DefiningField != null) ? ((MCode)Activator.CreateInstance(toCopy.DefiningField.GetType(), new object[] { toCopy.DefiningField })) : null);
            OfCategory = toCopy.OfCategory;
        }
				[JsonProperty(PropertyName = "codeContaining")]
		public string CodeContaining { get; set; }
				[JsonProperty(PropertyName = "labelContaining")]
		public string LabelContaining { get; set; }
				[JsonProperty(PropertyName = "descriptionContaining")]
		public string DescriptionContaining { get; set; }
				[JsonProperty(PropertyName = "definingGroup")]
		public MCode DefiningGroup { get; set; }
				[JsonProperty(PropertyName = "definingField")]
		public MCode DefiningField { get; set; }
				/// <summary>
				/// Nullable, so the criteria can leave the category unset instead of holding the
				/// enum's default member.
				/// </summary>
				[JsonProperty(PropertyName = "ofCategory")]
		public EIndexModelCategory? OfCategory { get; set; }
        public override void Initialize()
        {
            base.Initialize();
            InitializeSpecificFields();
        }
        private void InitializeSpecificFields()
        {
        }
    }
}
