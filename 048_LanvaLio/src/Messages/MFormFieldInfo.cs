/*
 * Describes one field of a form: its code and type, localized labels and descriptions, value
 * sources such as authority lists, external tables and thesauri with their filters, cardinality,
 * defaults, validation limits, and display and matching flags. The default constructor and
 * Initialize both apply the same defaults through InitializeSpecificFields, while the copy
 * constructor copies each member from the source. GetRequired works out whether a value must be
 * given from the minimum cardinality alone.
 */
using LanvaLio.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace LanvaLio.Messages
{
    [Serializable()]
    public class MFormFieldInfo : IMessage
    {
        /// <summary>
        /// The three lists start empty rather than null on a new object; the copy constructor
        /// replaces them with new lists.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "labels")]
        public IList<MLocalizedLabel> Labels { get; set; } = new List<MLocalizedLabel>();

        [Newtonsoft.Json.JsonProperty(PropertyName = "descriptions")]
        public IList<MLocalizedDescription> Descriptions { get; set; } = new List<MLocalizedDescription>();

        [Newtonsoft.Json.JsonProperty(PropertyName = "allowedValues")]
        public IList<string> AllowedValues { get; set; } = new List<string>();

        public MFormFieldInfo()
        {
            InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        public MFormFieldInfo(MFormFieldInfo toCopy)
        {
            // Code-typed members are rebuilt through the one-argument constructor of their runtime
            // type, so the copy owns separate instances and subclasses are kept; null members stay
            // null.
            Code = toCopy.Code == null ? null : (MCode)Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code);
            // New lists, but the label and description objects in them are shared with the source.
            Labels = new List<MLocalizedLabel>(toCopy.Labels);
            Descriptions = new List<MLocalizedDescription>(toCopy.Descriptions);
            Type = toCopy.Type;
            Size = toCopy.Size;
            AuthorityList = toCopy.AuthorityList == null ? null : (MCode)Activator.CreateInstance(toCopy.AuthorityList.GetType(), toCopy.AuthorityList);
            ExternalTableList = toCopy.ExternalTableList == null ? null : (MCode)Activator.CreateInstance(toCopy.ExternalTableList.GetType(), toCopy.ExternalTableList);
            FilterField = toCopy.FilterField == null ? null : (MCode)Activator.CreateInstance(toCopy.FilterField.GetType(), toCopy.FilterField);
            FilterCondition = toCopy.FilterCondition;
            Thesaurus = toCopy.Thesaurus == null ? null : (MCode)Activator.CreateInstance(toCopy.Thesaurus.GetType(), toCopy.Thesaurus);
            ThesaurusConceptTypeFilter = toCopy.ThesaurusConceptTypeFilter == null ? null : (MCode)Activator.CreateInstance(toCopy.ThesaurusConceptTypeFilter.GetType(), toCopy.ThesaurusConceptTypeFilter);
            ThesaurusMicrothesaurusFilter = toCopy.ThesaurusMicrothesaurusFilter == null ? null : (MCode)Activator.CreateInstance(toCopy.ThesaurusMicrothesaurusFilter.GetType(), toCopy.ThesaurusMicrothesaurusFilter);
            UserGroupFilter = toCopy.UserGroupFilter == null ? null : (MCode)Activator.CreateInstance(toCopy.UserGroupFilter.GetType(), toCopy.UserGroupFilter);
            // UserCardFilter is cloned the same way, but as a search filter group rather than a
            // code.
            UserCardFilter = toCopy.UserCardFilter == null ? null : (MDCObjectSearchFilterGroup)Activator.CreateInstance(toCopy.UserCardFilter.GetType(), toCopy.UserCardFilter);
            ObjectTypeFilter = toCopy.ObjectTypeFilter == null ? null : (MCode)Activator.CreateInstance(toCopy.ObjectTypeFilter.GetType(), toCopy.ObjectTypeFilter);
            // Numbers, flags, enums and strings are plain assignments; strings cannot be changed
            // in place, so sharing them links nothing between the two objects.
            MinimumCardinality = toCopy.MinimumCardinality;
            MaximumCardinality = toCopy.MaximumCardinality;
            Hidden = toCopy.Hidden;
            TriggerUpdateFormDefinition = toCopy.TriggerUpdateFormDefinition;
            DefaultValue = toCopy.DefaultValue;
            DefaultValueType = toCopy.DefaultValueType;
            UserInterfaceControl = toCopy.UserInterfaceControl;
            MinLength = toCopy.MinLength;
            MaxLength = toCopy.MaxLength;
            MinValue = toCopy.MinValue;
            MaxValue = toCopy.MaxValue;
            Regexp = toCopy.Regexp;
            // AllowedValues gets its own list that holds the same strings.
            AllowedValues = new List<string>(toCopy.AllowedValues);
            DisplayCode = toCopy.DisplayCode;
            DisplayLabel = toCopy.DisplayLabel;
            DisplayDescription = toCopy.DisplayDescription;
            MatchCode = toCopy.MatchCode;
            MatchLabel = toCopy.MatchLabel;
            MatchDescription = toCopy.MatchDescription;
            MatchMode = toCopy.MatchMode;
            PickerComparisonMode = toCopy.PickerComparisonMode;
            Password = toCopy.Password;
            Precision = toCopy.Precision;
            Scale = toCopy.Scale;
            ValueColumn = toCopy.ValueColumn == null ? null : (MCode)Activator.CreateInstance(toCopy.ValueColumn.GetType(), toCopy.ValueColumn);
            DeleteOldValue = toCopy.DeleteOldValue;
        }

        /// <summary>
        /// Null until set, since the defaults do not touch it.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "code")]
        public MCode Code { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "type")]
        public string Type { get; set; }

        /// <summary>
        /// Null means no size was given; the defaults leave it null.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "size")]
        public int? Size { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "authorityList")]
        public MCode AuthorityList { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "externalTableList")]
        public MCode ExternalTableList { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "filterField")]
        public MCode FilterField { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "filterCondition")]
        public string FilterCondition { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "thesaurus")]
        public MCode Thesaurus { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "thesaurusConceptTypeFilter")]
        public MCode ThesaurusConceptTypeFilter { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "thesaurusMicrothesaurusFilter")]
        public MCode ThesaurusMicrothesaurusFilter { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "userGroupFilter")]
        public MCode UserGroupFilter { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "userCardFilter")]
        public MDCObjectSearchFilterGroup UserCardFilter { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "objectTypeFilter")]
        public MCode ObjectTypeFilter { get; set; }

        /// <summary>
        /// Defaults to 0, which makes the field optional; GetRequired returns true once this is
        /// above 0.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "minimumCardinality")]
        public int MinimumCardinality { get; set; }

        /// <summary>
        /// Defaults to 1, so a new field takes at most one value.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "maximumCardinality")]
        public int MaximumCardinality { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "hidden")]
        public bool Hidden { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "triggerUpdateFormDefinition")]
        public bool TriggerUpdateFormDefinition { get; set; }

        /// <summary>
        /// DefaultValue stays null after the defaults; only DefaultValueType is set, to Standard.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "defaultValue")]
        public string DefaultValue { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "defaultValueType")]
        public EFormFieldDefaultValueType DefaultValueType { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "userInterfaceControl")]
        public string UserInterfaceControl { get; set; }

        /// <summary>
        /// MinLength and MaxLength are nullable and left null by the defaults, so no length bound
        /// is recorded unless one is set.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "minLength")]
        public long? MinLength { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "maxLength")]
        public long? MaxLength { get; set; }

        /// <summary>
        /// The value bounds are kept as strings, not numbers, and are null by default.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "minValue")]
        public string MinValue { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "maxValue")]
        public string MaxValue { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "regexp")]
        public string Regexp { get; set; }

        /// <summary>
        /// By default only the label is displayed and only the label is matched; code and
        /// description are off for both.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "displayCode")]
        public bool DisplayCode { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "displayLabel")]
        public bool DisplayLabel { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "displayDescription")]
        public bool DisplayDescription { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "matchCode")]
        public bool MatchCode { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "matchLabel")]
        public bool MatchLabel { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "matchDescription")]
        public bool MatchDescription { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "matchMode")]
        public EFormFieldMatchMode MatchMode { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "pickerComparisonMode")]
        public EFormFieldPickerComparisonMode PickerComparisonMode { get; set; }

        /// <summary>
        /// Nullable even though the defaults set it to false, so a null can still arrive through
        /// deserialization or assignment.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "password")]
        public bool? Password { get; set; }

        /// <summary>
        /// Precision and Scale stay null unless set.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "precision")]
        public int? Precision { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "scale")]
        public int? Scale { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "valueColumn")]
        public MCode ValueColumn { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "deleteOldValue")]
        public bool DeleteOldValue { get; set; }

        public virtual void Initialize()
        {
            // Reapplies only the defaults in InitializeSpecificFields; lists, codes, filters and
            // other members keep their current values.
            InitializeSpecificFields();
        }

        /// <summary>
        /// Returns if a field is required.
        /// </summary>
        public bool GetRequired()
        {
            // Example: MinimumCardinality 0, the default, gives false; 1 or more gives true; a
            // negative value also gives false.
            return MinimumCardinality > 0;
        }

        private void InitializeSpecificFields()
        {
            // Called from both the default constructor and Initialize; sets a 0..1 cardinality, a
            // visible field, Content matching, CiAi picker comparison, no password and no deletion
            // of old values.
            MinimumCardinality = 0;
            MaximumCardinality = 1;
            Hidden = false;
            TriggerUpdateFormDefinition = false;
            DefaultValueType = EFormFieldDefaultValueType.Standard;
            DisplayCode = false;
            DisplayLabel = true;
            DisplayDescription = false;
            MatchCode = false;
            MatchLabel = true;
            MatchDescription = false;
            MatchMode = EFormFieldMatchMode.Content;
            PickerComparisonMode = EFormFieldPickerComparisonMode.CiAi;
            Password = false;
            DeleteOldValue = false;
        }
    }
}
