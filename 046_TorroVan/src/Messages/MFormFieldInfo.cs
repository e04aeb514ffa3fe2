using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using TorroVan.LowLevel;

namespace TorroVan.Messages
{
    #region public class MFormFieldInfo : IMessage

    /// <summary>
    /// Message representing a form field info
    /// </summary>
    [Serializable]
    public class MFormFieldInfo : IMessage
    {
        #region constants

        /// <summary>
        /// Standard
        /// </summary>
        public static readonly string DEFAULTVALUETYPE_STANDARD = "STD";

        /// <summary>
        /// Expression
        /// </summary>
        public static readonly string DEFAULTVALUETYPE_EXPRESSION = "EXP";

        /// <summary>
        /// Field from ext table list
        /// </summary>
        public static readonly string DEFAULTVALUETYPE_EXTFIELD = "EXT";

        /// <summary>
        /// All defaultvaluetype
        /// </summary>
        public static readonly string[] ALL_DEFAULTVALUETYPE = new string[] { DEFAULTVALUETYPE_STANDARD, DEFAULTVALUETYPE_EXPRESSION, DEFAULTVALUETYPE_EXTFIELD };

        /// <summary>
        /// Start
        /// </summary>
        public static readonly string MATCHMODE_START = "S";

        /// <summary>
        /// Content
        /// </summary>
        public static readonly string MATCHMODE_CONTENT = "C";

        /// <summary>
        /// Content and words
        /// </summary>
        public static readonly string MATCHMODE_CONTENT_WORDS = "W";

        /// <summary>
        /// All matchmode
        /// </summary>
        public static readonly string[] ALL_MATCHMODE = new string[] { MATCHMODE_START, MATCHMODE_CONTENT, MATCHMODE_CONTENT_WORDS };

        /// <summary>
        /// Case insensitive, accent insensitive
        /// </summary>
        public static readonly string PICKERCOMPARISONMODE_CI_AI = "CI_AI";

        /// <summary>
        /// Case insensitive, accent sensitive
        /// </summary>
        public static readonly string PICKERCOMPARISONMODE_CI_AS = "CI_AS";

        /// <summary>
        /// Case sensitive, accent insensitive
        /// </summary>
        public static readonly string PICKERCOMPARISONMODE_CS_AI = "CS_AI";

        /// <summary>
        /// Case sensitive, accent sensitive
        /// </summary>
        public static readonly string PICKERCOMPARISONMODE_CS_AS = "CS_AS";

        /// <summary>
        /// All pickercomparisonmode
        /// </summary>
        public static readonly string[] ALL_PICKERCOMPARISONMODE = new string[] { PICKERCOMPARISONMODE_CI_AI, PICKERCOMPARISONMODE_CI_AS, PICKERCOMPARISONMODE_CS_AI, PICKERCOMPARISONMODE_CS_AS };

        #endregion

        #region fields

        /// <summary>
        /// The code of the form field
        /// </summary>
        [JsonProperty(PropertyName = "code")]
        public MCode Code;

        /// <summary>
        /// label messages
        /// </summary>
        [JsonProperty(PropertyName = "labels")]
        public IList<MLocalizedLabel> Labels = new List<MLocalizedLabel>();

        /// <summary>
        /// description messages
        /// </summary>
        [JsonProperty(PropertyName = "descriptions")]
        public IList<MLocalizedDescription> Descriptions = new List<MLocalizedDescription>();

        /// <summary>
        /// Type (int, stgfile, etc.)
        /// </summary>
        [JsonProperty(PropertyName = "type")]
        public string Type;

        /// <summary>
        /// Maximum length of a string
        /// </summary>
        [JsonProperty(PropertyName = "size")]
        public int? Size;

        /// <summary>
        /// Authority list
        /// </summary>
        [JsonProperty(PropertyName = "authorityList")]
        public MCode AuthorityList;

        /// <summary>
        /// External table list
        /// </summary>
        [JsonProperty(PropertyName = "externalTableList")]
        public MCode ExternalTableList;

        /// <summary>
        /// Filter field
        /// </summary>
        [JsonProperty(PropertyName = "filterField")]
        public MCode FilterField;

        /// <summary>
        /// Filter condition
        /// </summary>
        [JsonProperty(PropertyName = "filterCondition")]
        public string FilterCondition;

        /// <summary>
        /// thesaurus
        /// </summary>
        [JsonProperty(PropertyName = "thesaurus")]
        public MCode Thesaurus;

        /// <summary>
        /// Thesaurus concept type filter
        /// </summary>
        [JsonProperty(PropertyName = "thesaurusConceptTypeFilter")]
        public MCode ThesaurusConceptTypeFilter;

        /// <summary>
        /// Thesaurus microthesaurus filter
        /// </summary>
        [JsonProperty(PropertyName = "thesaurusMicrothesaurusFilter")]
        public MCode ThesaurusMicrothesaurusFilter;

        /// <summary>
        /// User group type filter
        /// </summary>
        [JsonProperty(PropertyName = "userGroupFilter")]
        public MCode UserGroupFilter;

        /// <summary>
        /// User card type filter
        /// </summary>
        [JsonProperty(PropertyName = "userCardFilter")]
        public MDCObjectSearchFilterGroup UserCardFilter;

        /// <summary>
        /// Object type type filter
        /// </summary>
        [JsonProperty(PropertyName = "objectTypeFilter")]
        public MCode ObjectTypeFilter;

        /// <summary>
        /// Minimum cardinality
        /// </summary>
        [JsonProperty(PropertyName = "minimumCardinality")]
        public int MinimumCardinality;

        /// <summary>
        /// Maximum cardinality
        /// </summary>
        [JsonProperty(PropertyName = "maximumCardinality")]
        public int MaximumCardinality;

        /// <summary>
        /// Hidden
        /// </summary>
        [JsonProperty(PropertyName = "hidden")]
        public bool Hidden;

        /// <summary>
        /// Force the reload of the form after a value has been filled
        /// </summary>
        [JsonProperty(PropertyName = "triggerUpdateFormDefinition")]
        public bool TriggerUpdateFormDefinition;

        /// <summary>
        /// Standard value or expression depending on DefaultValueType
        /// </summary>
        [JsonProperty(PropertyName = "defaultValue")]
        public string DefaultValue;

        /// <summary>
        /// Type of default value
        /// </summary>
        [JsonProperty(PropertyName = "defaultValueType")]
        public string DefaultValueType;

        /// <summary>
        /// User interface control
        /// </summary>
        [JsonProperty(PropertyName = "userInterfaceControl")]
        public string UserInterfaceControl;

        /// <summary>
        /// Minimum Length (only for string)
        /// </summary>
        [JsonProperty(PropertyName = "minLength")]
        public long? MinLength;

        /// <summary>
        /// Maximum Length (only for string)
        /// </summary>
        [JsonProperty(PropertyName = "maxLength")]
        public long? MaxLength;

        /// <summary>
        /// Minimum value (only for numeric values, date and time)
        /// </summary>
        [JsonProperty(PropertyName = "minValue")]
        public string MinValue;

        /// <summary>
        /// Maximum value (only for numeric values, date and time)
        /// </summary>
        [JsonProperty(PropertyName = "maxValue")]
        public string MaxValue;

        /// <summary>
        /// Regular expression the value has to match (only for string)
        /// </summary>
        [JsonProperty(PropertyName = "regexp")]
        public string Regexp;

        /// <summary>
        /// List of allowed values
        /// </summary>
        [JsonProperty(PropertyName = "allowedValues")]
        public IList<string> AllowedValues = new List<string>();

        /// <summary>
        /// Displays the code when true
        /// </summary>
        [JsonProperty(PropertyName = "displayCode")]
        public bool DisplayCode;

        /// <summary>
        /// Displays the label when true
        /// </summary>
        [JsonProperty(PropertyName = "displayLabel")]
        public bool DisplayLabel;

        /// <summary>
        /// Displays the description when true
        /// </summary>
        [JsonProperty(PropertyName = "displayDescription")]
        public bool DisplayDescription;

        /// <summary>
        /// Use the code in the picker search when true
        /// </summary>
        [JsonProperty(PropertyName = "matchCode")]
        public bool MatchCode;

        /// <summary>
        /// Use the label in the picker search when true
        /// </summary>
        [JsonProperty(PropertyName = "matchLabel")]
        public bool MatchLabel;

        /// <summary>
        /// Use the description in the picker search when true
        /// </summary>
        [JsonProperty(PropertyName = "matchDescription")]
        public bool MatchDescription;

        /// <summary>
        /// Match mode of the picker 
        /// </summary>
        [JsonProperty(PropertyName = "matchMode")]
        public string MatchMode;

        /// <summary>
        /// Picker comparison Mode
        /// </summary>
        [JsonProperty(PropertyName = "pickerComparisonMode")]
        public string PickerComparisonMode;

        /// <summary>
        /// This flag is used on shortstring fields to display stars instead of characters
        /// </summary>
        [JsonProperty(PropertyName = "password")]
        public bool? Password;

        /// <summary>
        /// Maximum number of significant digits (only for double)
        /// </summary>
        [JsonProperty(PropertyName = "precision")]
        public int? Precision;

        /// <summary>
        /// Maximum number of significant digits on the right side of the decimal separator (only for double)
        /// </summary>
        [JsonProperty(PropertyName = "scale")]
        public int? Scale;

        /// <summary>
        /// Name of the column in the database where the value should be stored (the actual name may differ according to the connector being used)
        /// </summary>
        [JsonProperty(PropertyName = "valueColumn")]
        public MCode ValueColumn;

        /// <summary>
        /// Delete old values or not
        /// </summary>
        [JsonProperty(PropertyName = "deleteOldValue")]
        public bool DeleteOldValue;

        #endregion

        #region constructors

        /// <summary>
        /// Default message constructor
        /// </summary>
        public MFormFieldInfo()
        {
            // Applies the picker, display and cardinality defaults. Nullable limits such as Size,
            // Precision and Scale stay null, which means no limit is given.
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        public MFormFieldInfo(MFormFieldInfo toCopy)
        {
            // Each MCode field is cloned through its runtime type, so any subclass survives the
            // copy; a null source field stays null. A null toCopy throws here.
            this.Code = toCopy.Code == null ? null : (MCode)System.Activator.CreateInstance(toCopy.Code.GetType(), new object[] { toCopy.Code });
            // These new lists are independent of the source, but the elements are the same
            // objects. A null source list throws ArgumentNullException.
            this.Labels = new List<MLocalizedLabel>(toCopy.Labels);
            this.Descriptions = new List<MLocalizedDescription>(toCopy.Descriptions);
            this.Type = toCopy.Type;
            this.Size = toCopy.Size;
            this.AuthorityList = toCopy.AuthorityList == null ? null : (MCode)System.Activator.CreateInstance(toCopy.AuthorityList.GetType(), new object[] { toCopy.AuthorityList });
            this.ExternalTableList = toCopy.ExternalTableList == null ? null : (MCode)System.Activator.CreateInstance(toCopy.ExternalTableList.GetType(), new object[] { toCopy.ExternalTableList });
            this.FilterField = toCopy.FilterField == null ? null : (MCode)System.Activator.CreateInstance(toCopy.FilterField.GetType(), new object[] { toCopy.FilterField });
            this.FilterCondition = toCopy.FilterCondition;
            this.Thesaurus = toCopy.Thesaurus == null ? null : (MCode)System.Activator.CreateInstance(toCopy.Thesaurus.GetType(), new object[] { toCopy.Thesaurus });
            this.ThesaurusConceptTypeFilter = toCopy.ThesaurusConceptTypeFilter == null ? null : (MCode)System.Activator.CreateInstance(toCopy.ThesaurusConceptTypeFilter.GetType(), new object[] { toCopy.ThesaurusConceptTypeFilter });
            this.ThesaurusMicrothesaurusFilter = toCopy.ThesaurusMicrothesaurusFilter == null ? null : (MCode)System.Activator.CreateInstance(toCopy.ThesaurusMicrothesaurusFilter.GetType(), new object[] { toCopy.ThesaurusMicrothesaurusFilter });
            this.UserGroupFilter = toCopy.UserGroupFilter == null ? null : (MCode)System.Activator.CreateInstance(toCopy.UserGroupFilter.GetType(), new object[] { toCopy.UserGroupFilter });
            // UserCardFilter follows the same pattern, so MDCObjectSearchFilterGroup needs a
            // constructor that takes an instance of itself.
            this.UserCardFilter = toCopy.UserCardFilter == null ? null : (MDCObjectSearchFilterGroup)System.Activator.CreateInstance(toCopy.UserCardFilter.GetType(), new object[] { toCopy.UserCardFilter });
            this.ObjectTypeFilter = toCopy.ObjectTypeFilter == null ? null : (MCode)System.Activator.CreateInstance(toCopy.ObjectTypeFilter.GetType(), new object[] { toCopy.ObjectTypeFilter });
            this.MinimumCardinality = toCopy.MinimumCardinality;
            this.MaximumCardinality = toCopy.MaximumCardinality;
            this.Hidden = toCopy.Hidden;
            this.TriggerUpdateFormDefinition = toCopy.TriggerUpdateFormDefinition;
            this.DefaultValue = toCopy.DefaultValue;
            this.DefaultValueType = toCopy.DefaultValueType;
            this.UserInterfaceControl = toCopy.UserInterfaceControl;
            this.MinLength = toCopy.MinLength;
            this.MaxLength = toCopy.MaxLength;
            this.MinValue = toCopy.MinValue;
            this.MaxValue = toCopy.MaxValue;
            this.Regexp = toCopy.Regexp;
            // AllowedValues gets its own list, so editing it after the copy leaves the source's
            // allowed values unchanged.
            this.AllowedValues = new List<string>(toCopy.AllowedValues);
            this.DisplayCode = toCopy.DisplayCode;
            this.DisplayLabel = toCopy.DisplayLabel;
            this.DisplayDescription = toCopy.DisplayDescription;
            this.MatchCode = toCopy.MatchCode;
            this.MatchLabel = toCopy.MatchLabel;
            this.MatchDescription = toCopy.MatchDescription;
            // MatchMode and PickerComparisonMode are copied verbatim, with no check against the
            // ALL_ arrays.
            this.MatchMode = toCopy.MatchMode;
            this.PickerComparisonMode = toCopy.PickerComparisonMode;
            // Password is a bool?, so a null in the source stays null here instead of falling back
            // to the false default.
            this.Password = toCopy.Password;
            this.Precision = toCopy.Precision;
            this.Scale = toCopy.Scale;
            this.ValueColumn = toCopy.ValueColumn == null ? null : (MCode)System.Activator.CreateInstance(toCopy.ValueColumn.GetType(), new object[] { toCopy.ValueColumn });
            this.DeleteOldValue = toCopy.DeleteOldValue;
        }

        #endregion

        #region methods

        /// <summary>
        /// Return true if the field is required (ie: its minimum cardinality is greater than 0)
        /// </summary>
        public bool GetRequired()
        {
            // Only the minimum decides this: a minimum of 1 or more means required, and
            // MaximumCardinality plays no part.
            return this.MinimumCardinality > 0;
        }

        /// <Summary Inherited from IMessage />
        public virtual void Initialize()
        {
            // Resets only the fields listed in InitializeSpecificFields; Code, lists, filters and
            // limits keep their values.
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Initializes all fields
        /// </summary>
        private void InitializeSpecificFields()
        {

            // Together with the line below, this makes the field optional and single-valued, so
            // GetRequired() returns false until the minimum is raised.
            this.MinimumCardinality = 0;
            this.MaximumCardinality = 1;
            this.Hidden = false;
            this.TriggerUpdateFormDefinition = false;
            // With the "STD" type, DefaultValue is used as a literal rather than evaluated as an
            // expression or read from an external table field.
            this.DefaultValueType = DEFAULTVALUETYPE_STANDARD;
            this.DisplayCode = false;
            // By default, pickers show only the label; code and description are hidden.
            this.DisplayLabel = true;
            this.DisplayDescription = false;
            this.MatchCode = false;
            // By default, the picker search matches only on the label.
            this.MatchLabel = true;
            this.MatchDescription = false;
            // The default match mode is content matching ("C"), not prefix matching ("S").
            this.MatchMode = MATCHMODE_CONTENT;
            // The default comparison ignores both case and accents.
            this.PickerComparisonMode = PICKERCOMPARISONMODE_CI_AI;
            // Password is explicitly set to false here even though it is nullable; only a copy or
            // deserialization can leave it null.
            this.Password = false;
            this.DeleteOldValue = false;
        }
        #endregion
    }
    #endregion
}
