/*
 * Defines one field of an index model: a ColumnName string, flags for querying, full text,
 * sorting, indexing, uniqueness and notification, an edit mode and a comparison mode taken from
 * the code constants, and an optional MIndexModelFieldMapping. The parameterless constructor and
 * Initialize apply defaults, while the copy constructor takes every value from its source.
 */
using Newtonsoft.Json;
using System;

namespace TorroVan.Messages
{
    [Serializable]
    public class MIndexModelFieldInfo : MFormFieldInfo
    {

        public static readonly string EDITMODE_COMPUTED = "C";

        public static readonly string EDITMODE_UNMODIFIABLE = "U";

        public static readonly string EDITMODE_CREATION_ONLY = "O";

        public static readonly string EDITMODE_FREE = "F";

        /// <summary>
        /// Lists the edit mode codes in declaration order. The array must stay after the four
        /// constants it reads, since static fields initialize top to bottom.
        /// </summary>
        public static readonly string[] ALL_EDITMODE = new[] {
            EDITMODE_COMPUTED,
            EDITMODE_UNMODIFIABLE,
            EDITMODE_CREATION_ONLY,
            EDITMODE_FREE
        };

        public static readonly string COMPARISONMODE_DB_DEFAULT = "DB";

        public static readonly string COMPARISONMODE_CASE_INSENSITIVE = "CI";

        public static readonly string COMPARISONMODE_ACCENT_INSENSITIVE = "AI";

        public static readonly string[] ALL_COMPARISONMODE = new[] {
            COMPARISONMODE_DB_DEFAULT,
            COMPARISONMODE_CASE_INSENSITIVE,
            COMPARISONMODE_ACCENT_INSENSITIVE
        };

        [JsonProperty(PropertyName = "columnName")]
        public string ColumnName;

        [JsonProperty(PropertyName = "canBeQueried")]
        public bool CanBeQueried;

        [JsonProperty(PropertyName = "fulltext")]
        public bool Fulltext;

        [JsonProperty(PropertyName = "sortable")]
        public bool Sortable;

        [JsonProperty(PropertyName = "indexed")]
        public bool Indexed;

        [JsonProperty(PropertyName = "unique")]
        public bool Unique;

        /// <summary>
        /// Defaults to EDITMODE_FREE; nothing in this class checks that the value is in
        /// ALL_EDITMODE.
        /// </summary>
        [JsonProperty(PropertyName = "editMode")]
        public string EditMode;

        [JsonProperty(PropertyName = "comparisonMode")]
        public string ComparisonMode;

        [JsonProperty(PropertyName = "triggerNotification")]
        public bool TriggerNotification;

        [JsonProperty(PropertyName = "mapping")]
        public MIndexModelFieldMapping Mapping;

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
            // Mapping is rebuilt through Activator on its runtime type. The other fields are
            // strings and booleans and are assigned directly.
            Mapping = (toCopy.Mapping != null ? (MIndexModelFieldMapping)Activator.CreateInstance(toCopy.Mapping.GetType(), toCopy.Mapping) : null);
        }

        public override void Initialize()
        {
            // Calling Initialize after fields were set resets the flags, EditMode and
            // ComparisonMode to their defaults, but leaves ColumnName and Mapping as they were.
            base.Initialize();
            InitializeSpecificFields(); // client fields initializations
        }

        private void InitializeSpecificFields()
        {
            // CanBeQueried is the only flag that defaults to true; EditMode becomes "F" and
            // ComparisonMode becomes "DB". The copy constructor does not apply these defaults.
            CanBeQueried = true;
            Fulltext = false;
            Sortable = false;
            Indexed = false;
            Unique = false;
            EditMode = EDITMODE_FREE;
            ComparisonMode = COMPARISONMODE_DB_DEFAULT;
            TriggerNotification = false;
        }
    } // class MIndexModelFieldInfo
} // namespace TorroVan.Messages
