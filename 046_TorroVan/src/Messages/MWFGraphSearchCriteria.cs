/*
 * Carries the filter and sort options for a workflow-graph search as a JSON message, with static
 * arrays listing the accepted language codes and sort-column codes. The copy constructor first
 * lets MSearchCriteria copy its part. It then assigns strings and nullable values directly, clones
 * each MCode field through its runtime type's one-argument constructor, and gives ObjectTypes a
 * new list. Initialize runs base.Initialize before this class's own setup, which sets no fields,
 * so its effect comes from the base class.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace TorroVan.Messages {
    [Serializable]
    public class MWFGraphSearchCriteria : MSearchCriteria {

        /// <summary>
        /// The JSON name in each attribute, not the C# field name, is what is written, so renaming
        /// a field leaves the message format unchanged.
        /// </summary>
        [JsonProperty(PropertyName = "nameContaining")]
        public string NameContaining;

        [JsonProperty(PropertyName = "labelContaining")]
        public string LabelContaining;

        [JsonProperty(PropertyName = "descriptionContaining")]
        public string DescriptionContaining;

        [JsonProperty(PropertyName = "name")]
        public string Name;

        /// <summary>
        /// Nullable, so an unset version (null) stays distinct from version 0; the same holds for
        /// UniqueForObject and ObjectMandatory, where null differs from false.
        /// </summary>
        [JsonProperty(PropertyName = "version")]
        public int? Version;

        [JsonProperty(PropertyName = "language")]
        public string Language;

        [JsonProperty(PropertyName = "nodesContaining")]
        public MCode NodesContaining;

        [JsonProperty(PropertyName = "arcsContaining")]
        public MCode ArcsContaining;

        [JsonProperty(PropertyName = "objectType")]
        public MCode ObjectType;

        /// <summary>
        /// A newly constructed instance holds an empty list here rather than null, which the copy
        /// constructor needs because new List&lt;MCode&gt;(null) throws ArgumentNullException.
        /// </summary>
        [JsonProperty(PropertyName = "objectTypes")]
        public IList<MCode> ObjectTypes = new List<MCode>();

        [JsonProperty(PropertyName = "uniqueForObject")]
        public bool? UniqueForObject;

        [JsonProperty(PropertyName = "canBeStartedBy")]
        public MCode CanBeStartedBy;

        [JsonProperty(PropertyName = "canBeSupervisedBy")]
        public MCode CanBeSupervisedBy;

        [JsonProperty(PropertyName = "canBeDoneBy")]
        public MCode CanBeDoneBy;

        [JsonProperty(PropertyName = "supervisedBy")]
        public MCode SupervisedBy;

        [JsonProperty(PropertyName = "objectMandatory")]
        public bool? ObjectMandatory;


        /// <summary>
        /// Static readonly fields get their values in textual order, so these codes must stay above
        /// ALL_LANGUAGE; if they were moved below it, the array would hold nulls.
        /// </summary>
        public static readonly string LANGUAGE_ENGLISH = "EN";
        public static readonly string LANGUAGE_FRENCH = "FR";
        public static readonly string LANGUAGE_DUTCH = "NL";
        public static readonly string LANGUAGE_GERMAN = "DE";
        public static readonly string LANGUAGE_SPANISH = "ES";
        public static readonly string LANGUAGE_ITALIAN = "IT";
        public static readonly string LANGUAGE_PORTUGUESE = "PT";
        public static readonly string LANGUAGE_FINNISH = "FI";
        public static readonly string LANGUAGE_SWEDISH = "SV";
        public static readonly string LANGUAGE_DANISH = "DA";
        public static readonly string LANGUAGE_NORWEGIAN = "NO";
        public static readonly string LANGUAGE_RUSSIAN = "RU";
        public static readonly string LANGUAGE_JAPANESE = "JA";
        public static readonly string LANGUAGE_ARABIC = "AR";
        /// <summary>
        /// Lists all 14 language codes in declaration order; the Language field is a plain string
        /// and nothing in this class checks it against this array.
        /// </summary>
        public static readonly string[] ALL_LANGUAGE = {
            LANGUAGE_ENGLISH,
            LANGUAGE_FRENCH,
            LANGUAGE_DUTCH,
            LANGUAGE_GERMAN,
            LANGUAGE_SPANISH,
            LANGUAGE_ITALIAN,
            LANGUAGE_PORTUGUESE,
            LANGUAGE_FINNISH,
            LANGUAGE_SWEDISH,
            LANGUAGE_DANISH,
            LANGUAGE_NORWEGIAN,
            LANGUAGE_RUSSIAN,
            LANGUAGE_JAPANESE,
            LANGUAGE_ARABIC
        };

        /// <summary>
        /// Sort-column codes, with creation date written as "CRDATE"; like the language codes, they
        /// must be declared before ALL_SORTING_SORTCOLUMN, which gathers the five of them.
        /// </summary>
        public static readonly string SORTING_SORTCOLUMN_CODE = "CODE";
        public static readonly string SORTING_SORTCOLUMN_LABEL = "LABEL";
        public static readonly string SORTING_SORTCOLUMN_DESCRIPTION = "DESCRIPTION";
        public static readonly string SORTING_SORTCOLUMN_CREATION_DATE = "CRDATE";
        public static readonly string SORTING_SORTCOLUMN_VERSION = "VERSION";
        public static readonly string[] ALL_SORTING_SORTCOLUMN = {
            SORTING_SORTCOLUMN_CODE,
            SORTING_SORTCOLUMN_LABEL,
            SORTING_SORTCOLUMN_DESCRIPTION,
            SORTING_SORTCOLUMN_CREATION_DATE,
            SORTING_SORTCOLUMN_VERSION
        };


        /// <summary>
        ///   <para>Creates a new instance of type 'WfGraphSearchCriteria'.</para>
        /// </summary>
        public MWFGraphSearchCriteria() {
            // The helper sets nothing here, so a new instance keeps the field initializers'
            // values: null strings, codes and nullables, and an empty ObjectTypes list.
            InitializeSpecificFields();
        }


        /// <summary>
        ///   <para>Creates a new instance of type 'WfGraphSearchCriteria', initializing its fields with default values:</para>
        ///   <list type="bullet">
        ///   </list>
        ///   <para>Field 'NameContaining' must be initialized separately.</para>
        ///   <para>Field 'LabelContaining' must be initialized separately.</para>
        ///   <para>Field 'DescriptionContaining' must be initialized separately.</para>
        ///   <para>Field 'Name' must be initialized separately.</para>
        ///   <para>Field 'Version' must be initialized separately.</para>
        ///   <para>Field 'Language' must be initialized separately.</para>
        ///   <para>Field 'NodesContaining' must be initialized separately.</para>
        ///   <para>Field 'ArcsContaining' must be initialized separately.</para>
        ///   <para>Field 'ObjectType' must be initialized separately.</para>
        ///   <para>Field 'ObjectTypeS' must be initialized separately.</para>
        ///   <para>Field 'UniqueForObject' must be initialized separately.</para>
        ///   <para>Field 'CanBeStartedBy' must be initialized separately.</para>
        ///   <para>Field 'CanBeSupervisedBy' must be initialized separately.</para>
        ///   <para>Field 'CanBeDoneBy' must be initialized separately.</para>
        ///   <para>Field 'SupervisedBy' must be initialized separately.</para>
        ///   <para>Field 'ObjectMandatory' must be initialized separately.</para>
        /// </summary>
        public MWFGraphSearchCriteria(MWFGraphSearchCriteria toCopy) : base(toCopy) {
            this.NameContaining = toCopy.NameContaining;
            this.LabelContaining = toCopy.LabelContaining;
            this.DescriptionContaining = toCopy.DescriptionContaining;
            this.Name = toCopy.Name;
            this.Version = toCopy.Version;
            this.Language = toCopy.Language;
            // Each MCode is cloned by Activator.CreateInstance on its runtime type, with the
            // source as the single argument, so a subclass instance stays a subclass. That type
            // needs a public constructor accepting it, or MissingMethodException is thrown; a null
            // source field stays null.
            this.NodesContaining = toCopy.NodesContaining != null ? (MCode) Activator.CreateInstance(toCopy.NodesContaining.GetType(), new object[] { toCopy.NodesContaining }) : null;
            this.ArcsContaining = toCopy.ArcsContaining != null ? (MCode) Activator.CreateInstance(toCopy.ArcsContaining.GetType(), new object[] { toCopy.ArcsContaining }) : null;
            this.ObjectType = toCopy.ObjectType != null ? (MCode) Activator.CreateInstance(toCopy.ObjectType.GetType(), new object[] { toCopy.ObjectType }) : null;
            // The list is new, so adding or removing entries on the copy leaves the source's list
            // alone. Its MCode elements are shared, unlike the single MCode fields above, which
            // are cloned.
            this.ObjectTypes = new System.Collections.Generic.List<MCode>(toCopy.ObjectTypes);
            this.UniqueForObject = toCopy.UniqueForObject;
            this.CanBeStartedBy = toCopy.CanBeStartedBy != null ? (MCode) Activator.CreateInstance(toCopy.CanBeStartedBy.GetType(), new object[] { toCopy.CanBeStartedBy }) : null;
            this.CanBeSupervisedBy = toCopy.CanBeSupervisedBy != null ? (MCode) Activator.CreateInstance(toCopy.CanBeSupervisedBy.GetType(), new object[] { toCopy.CanBeSupervisedBy }) : null;
            this.CanBeDoneBy = toCopy.CanBeDoneBy != null ? (MCode) Activator.CreateInstance(toCopy.CanBeDoneBy.GetType(), new object[] { toCopy.CanBeDoneBy }) : null;
            this.SupervisedBy = toCopy.SupervisedBy != null ? (MCode) Activator.CreateInstance(toCopy.SupervisedBy.GetType(), new object[] { toCopy.SupervisedBy }) : null;
            this.ObjectMandatory = toCopy.ObjectMandatory;
        }

            
        /// <summary>
        /// Resets the base class's part first, then this class's; since this class sets no fields
        /// of its own, search values already set here keep their values.
        /// </summary>
        public override void Initialize() {
            // Initialize parent's fields
            base.Initialize();

            // Initialize this instance's fields
            InitializeSpecificFields();
        }


        /// <summary>
        /// Private rather than virtual, so the constructor's call always reaches this class's
        /// version and never a subclass's.
        /// </summary>
        private void InitializeSpecificFields() {
        }

    }
}
