/*
 * Holds the settings of one object type as a serializable message: flags, one-letter mode codes,
 * lists of codes and nested option objects, each mapped to a camelCase JSON key by Newtonsoft
 * attributes. The default constructor and Initialize both run the private InitializeSpecificFields
 * to set defaults, and Initialize is virtual so a subclass can add its own defaults after these.
 * The copy constructor builds fresh lists and clones each non-null nested object through
 * Activator, so the copy keeps the runtime type of each nested value. Static string tables give
 * the allowed codes for the mode fields, grouped per field in ALL_ arrays.
 */
using TorroVan.LowLevel;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace TorroVan.Messages
{
    #region Class MDCObjectTypeData
    /// <summary>
    /// The JsonProperty names, not the C# field names, are the JSON keys, so renaming a field keeps
    /// the wire format while changing a PropertyName changes the key that readers and writers must
    /// use.
    /// </summary>
    [System.Serializable]
    public class MDCObjectTypeData : IMessage
    {
        [JsonProperty(PropertyName="indexCard")]
        public MIndexCard IndexCard;
        [JsonProperty(PropertyName="isRoot")]
        public bool IsRoot;
        [JsonProperty(PropertyName="focusTreeview")]
        public bool FocusTreeview;
        /// <summary>
        /// Expected to hold one of the CANHAVERETENTION_ codes; InitializeSpecificFields does not
        /// set it, so it is null after construction.
        /// </summary>
        [JsonProperty(PropertyName="canHaveRetention")]
        public string CanHaveRetention;
        [JsonProperty(PropertyName="isRetentionChosen")]
        public bool IsRetentionChosen;
        [JsonProperty(PropertyName="defaultRetention")]
        public MCode DefaultRetention;
        [JsonProperty(PropertyName="startRetention")]
        public bool StartRetention;
        [JsonProperty(PropertyName="lifeCycle")]
        public MCode LifeCycle;
        [JsonProperty(PropertyName="simulateDocumentWithSinglePageFiles")]
        public bool SimulateDocumentWithSinglePageFiles;
        /// <summary>
        /// Set to 0 by InitializeSpecificFields; no range is enforced in this class.
        /// </summary>
        [JsonProperty(PropertyName="levelsToDeploy")]
        public int LevelsToDeploy;
        [JsonProperty(PropertyName="appearsInTreeviews")]
        public bool AppearsInTreeviews;
        [JsonProperty(PropertyName="appearsInLists")]
        public bool AppearsInLists;
        [JsonProperty(PropertyName="canBePutInBasket")]
        public bool CanBePutInBasket;
        [JsonProperty(PropertyName="canBeQuicksearched")]
        public bool CanBeQuicksearched;
        [JsonProperty(PropertyName="canGenerateOverview")]
        public bool CanGenerateOverview;
        [JsonProperty(PropertyName="canHaveCrossLinks")]
        public bool CanHaveCrossLinks;
        [JsonProperty(PropertyName="canHaveResponse")]
        public bool CanHaveResponse;
        [JsonProperty(PropertyName="canAskNotifications")]
        public bool CanAskNotifications;
        [JsonProperty(PropertyName="canHaveNotes")]
        public bool CanHaveNotes;
        [JsonProperty(PropertyName="canHaveTasks")]
        public bool CanHaveTasks;
        [JsonProperty(PropertyName="canSeeEventLog")]
        public bool CanSeeEventLog;
        [JsonProperty(PropertyName="canHaveSavedQueryData")]
        public bool CanHaveSavedQueryData;
        /// <summary>
        /// The edit modes default to the MANUAL code "M", while the three compute modes are not set
        /// and stay null after construction.
        /// </summary>
        [JsonProperty(PropertyName="decorationEditMode")]
        public string DecorationEditMode;
        [JsonProperty(PropertyName="decorationComputeMode")]
        public string DecorationComputeMode;
        [JsonProperty(PropertyName="labelEditMode")]
        public string LabelEditMode;
        [JsonProperty(PropertyName="labelComputeMode")]
        public string LabelComputeMode;
        [JsonProperty(PropertyName="aclEditMode")]
        public string AclEditMode;
        [JsonProperty(PropertyName="aclComputeMode")]
        public string AclComputeMode;
        [JsonProperty(PropertyName="aclDefault")]
        public MCode AclDefault;
        /// <summary>
        /// The list fields start as empty lists from their initializers, so a new instance never
        /// has a null list; an explicit null in the JSON can still replace one with null.
        /// </summary>
        [JsonProperty(PropertyName="labels")]
        public IList<MLocalizedLabel> Labels = new List<MLocalizedLabel>(); 
        [JsonProperty(PropertyName="descriptions")]
        public IList<MLocalizedDescription> Descriptions = new List<MLocalizedDescription>(); 
        [JsonProperty(PropertyName="childObjectTypes")]
        public IList<MCode> ChildObjectTypes = new List<MCode>(); 
        [JsonProperty(PropertyName="descendantObjectTypes")]
        public IList<MCode> DescendantObjectTypes = new List<MCode>(); 
        [JsonProperty(PropertyName="indexModels")]
        public IList<MCode> IndexModels = new List<MCode>(); 
        [JsonProperty(PropertyName="computeFullText")]
        public bool ComputeFullText;
        [JsonProperty(PropertyName="hasShortcutData")]
        public bool HasShortcutData;
        [JsonProperty(PropertyName="webdavOptions")]
        public MDCObjectTypeWebDAVOptions WebdavOptions;
        [JsonProperty(PropertyName="versionOptions")]
        public MDCObjectTypeVersionOptions VersionOptions;
        [JsonProperty(PropertyName="displayConfiguration")]
        public MDCObjectTypeDisplayOptions DisplayConfiguration;
        [JsonProperty(PropertyName="generateChildrenForOverview")]
        public bool GenerateChildrenForOverview;
        [JsonProperty(PropertyName="childFieldsToDisplay")]
        public IList<MCode> ChildFieldsToDisplay = new List<MCode>(); 
        [JsonProperty(PropertyName="childSortFields")]
        public IList<MDCObjectSortOption> ChildSortFields = new List<MDCObjectSortOption>(); 
        [JsonProperty(PropertyName="popupFields")]
        public IList<MCode> PopupFields = new List<MCode>(); 
        [JsonProperty(PropertyName="childCustomOrdered")]
        public bool ChildCustomOrdered;
        [JsonProperty(PropertyName="scripting")]
        public MDCObjectTypeScriptingOptions Scripting;
        [JsonProperty(PropertyName="icon")]
        public string Icon;
        [JsonProperty(PropertyName="labelIndexFields")]
        public IList<MCode> LabelIndexFields = new List<MCode>(); 
        /// <summary>
        /// Not given a default, so it is null after construction.
        /// </summary>
        [JsonProperty(PropertyName="labelIndexFieldSeparator")]
        public string LabelIndexFieldSeparator;
        [JsonProperty(PropertyName="aclIndexFields")]
        public IList<MCode> AclIndexFields = new List<MCode>(); 
        [JsonProperty(PropertyName="thumbnailSettings")]
        public MCode ThumbnailSettings;
        [JsonProperty(PropertyName="renditionSettings")]
        public MCode RenditionSettings;


        /// <summary>
        /// default constructor
        /// </summary>
        public MDCObjectTypeData()
        {
            InitializeSpecificFields();
        }


        /// <summary>
        /// deep copy constructor
        /// </summary>
        public MDCObjectTypeData(MDCObjectTypeData toCopy)
        {
            // Each new List copies the element references, so adding to or removing from the
            // copy's list leaves the source's list unchanged, but both lists point to the same
            // element objects. A null list in toCopy makes the List constructor throw
            // ArgumentNullException, and a null toCopy fails here with a NullReferenceException.
            Labels = new List<MLocalizedLabel>(toCopy.Labels);
            Descriptions = new List<MLocalizedDescription>(toCopy.Descriptions);
            ChildObjectTypes = new List<MCode>(toCopy.ChildObjectTypes);
            DescendantObjectTypes = new List<MCode>(toCopy.DescendantObjectTypes);
            IndexModels = new List<MCode>(toCopy.IndexModels);
            // Activator calls the constructor of the value's runtime type that takes one argument,
            // passing the source value. A subclass of MIndexCard is therefore copied as that
            // subclass through its own copy constructor. A type with no matching public
            // constructor makes Activator throw MissingMethodException.
            IndexCard = (toCopy.IndexCard != null) ? (MIndexCard)System.Activator.CreateInstance(toCopy.IndexCard.GetType(), new object[] { toCopy.IndexCard }) : null;
            // Bools, ints and strings are assigned directly; strings cannot be changed in place,
            // so the copy needs no clone of them.
            SimulateDocumentWithSinglePageFiles = toCopy.SimulateDocumentWithSinglePageFiles;
            AppearsInTreeviews = toCopy.AppearsInTreeviews;
            AppearsInLists = toCopy.AppearsInLists;
            CanBePutInBasket = toCopy.CanBePutInBasket;
            CanBeQuicksearched = toCopy.CanBeQuicksearched;
            CanGenerateOverview = toCopy.CanGenerateOverview;
            CanHaveCrossLinks = toCopy.CanHaveCrossLinks;
            CanHaveResponse = toCopy.CanHaveResponse;
            CanAskNotifications = toCopy.CanAskNotifications;
            CanHaveNotes = toCopy.CanHaveNotes;
            CanHaveTasks = toCopy.CanHaveTasks;
            CanSeeEventLog = toCopy.CanSeeEventLog;
            CanHaveSavedQueryData = toCopy.CanHaveSavedQueryData;
            ComputeFullText = toCopy.ComputeFullText;
            HasShortcutData = toCopy.HasShortcutData;
            WebdavOptions = (toCopy.WebdavOptions != null) ? (MDCObjectTypeWebDAVOptions)System.Activator.CreateInstance(toCopy.WebdavOptions.GetType(), new object[] { toCopy.WebdavOptions }) : null;
            VersionOptions = (toCopy.VersionOptions != null) ? (MDCObjectTypeVersionOptions)System.Activator.CreateInstance(toCopy.VersionOptions.GetType(), new object[] { toCopy.VersionOptions }) : null;
            DisplayConfiguration = (toCopy.DisplayConfiguration != null) ? (MDCObjectTypeDisplayOptions)System.Activator.CreateInstance(toCopy.DisplayConfiguration.GetType(), new object[] { toCopy.DisplayConfiguration }) : null;
            GenerateChildrenForOverview = toCopy.GenerateChildrenForOverview;
            ChildFieldsToDisplay = new List<MCode>(toCopy.ChildFieldsToDisplay);
            ChildSortFields = new List<MDCObjectSortOption>(toCopy.ChildSortFields);
            PopupFields = new List<MCode>(toCopy.PopupFields);
            ChildCustomOrdered = toCopy.ChildCustomOrdered;
            Scripting = (toCopy.Scripting != null) ? (MDCObjectTypeScriptingOptions)System.Activator.CreateInstance(toCopy.Scripting.GetType(), new object[] { toCopy.Scripting }) : null;
            Icon = toCopy.Icon;
            IsRoot = toCopy.IsRoot;
            FocusTreeview = toCopy.FocusTreeview;
            CanHaveRetention = toCopy.CanHaveRetention;
            IsRetentionChosen = toCopy.IsRetentionChosen;
            // MCode values are cloned the same way, so editing the copy's code object does not
            // touch the source's.
            DefaultRetention = (toCopy.DefaultRetention != null) ? (MCode)System.Activator.CreateInstance(toCopy.DefaultRetention.GetType(), new object[] { toCopy.DefaultRetention }) : null;
            StartRetention = toCopy.StartRetention;
            LifeCycle = (toCopy.LifeCycle != null) ? (MCode)System.Activator.CreateInstance(toCopy.LifeCycle.GetType(), new object[] { toCopy.LifeCycle }) : null;
            LevelsToDeploy = toCopy.LevelsToDeploy;
            DecorationEditMode = toCopy.DecorationEditMode;
            DecorationComputeMode = toCopy.DecorationComputeMode;
            LabelEditMode = toCopy.LabelEditMode;
            LabelComputeMode = toCopy.LabelComputeMode;
            LabelIndexFields = new List<MCode>(toCopy.LabelIndexFields);
            LabelIndexFieldSeparator = toCopy.LabelIndexFieldSeparator;
            AclEditMode = toCopy.AclEditMode;
            AclComputeMode = toCopy.AclComputeMode;
            AclIndexFields = new List<MCode>(toCopy.AclIndexFields);
            AclDefault = (toCopy.AclDefault != null) ? (MCode)System.Activator.CreateInstance(toCopy.AclDefault.GetType(), new object[] { toCopy.AclDefault }) : null;
            ThumbnailSettings = (toCopy.ThumbnailSettings != null) ? (MCode)System.Activator.CreateInstance(toCopy.ThumbnailSettings.GetType(), new object[] { toCopy.ThumbnailSettings }) : null;
            RenditionSettings = (toCopy.RenditionSettings != null) ? (MCode)System.Activator.CreateInstance(toCopy.RenditionSettings.GetType(), new object[] { toCopy.RenditionSettings }) : null;
        }

        /// <summary>
        /// Returns this object to the same state as when it was first instantiated using a default public constructor.
        /// </summary>
        public virtual void Initialize()
        {
            // Reassigns only the fields set in InitializeSpecificFields; lists, nested options,
            // CanHaveRetention, the compute modes, Icon and the other unset fields keep their
            // current values.
            InitializeSpecificFields();
        }

        /// <summary>
        /// Private and non-virtual, so each class in the hierarchy has its own version: a derived
        /// constructor first runs this one through the base constructor, then its own.
        /// </summary>
        private void InitializeSpecificFields()
        {
            #region Init of fields having non-null default values
            SimulateDocumentWithSinglePageFiles = false;
            // Five settings default to true (AppearsInTreeviews, AppearsInLists,
            // CanGenerateOverview, ComputeFullText, IsRetentionChosen); the other flags here
            // default to false.
            AppearsInTreeviews = true;
            AppearsInLists = true;
            CanBePutInBasket = false;
            CanBeQuicksearched = false;
            CanGenerateOverview = true;
            CanHaveCrossLinks = false;
            CanHaveResponse = false;
            CanAskNotifications = false;
            CanHaveNotes = false;
            CanHaveTasks = false;
            CanSeeEventLog = false;
            CanHaveSavedQueryData = false;
            ComputeFullText = true;
            HasShortcutData = false;
            GenerateChildrenForOverview = false;
            ChildCustomOrdered = false;
            IsRoot = false;
            FocusTreeview = false;
            IsRetentionChosen = true;
            StartRetention = false;
            LevelsToDeploy = 0;
            // The static readonly codes are initialized before the first instance constructor
            // runs, so these assignments receive "M" and not null.
            DecorationEditMode = DECORATIONEDITMODE_MANUAL;
            LabelEditMode = LABELEDITMODE_MANUAL;
            AclEditMode = ACLEDITMODE_MANUAL;
            #endregion

            #region Initialisation of lists of messages and nullable fields
            #endregion
        }


        /// <summary>
        /// A code letter means something only within its group: "M" is MANDATORY here but MANUAL in
        /// the edit-mode groups, and "F" is FORBIDDEN here but INDEX_FIELDS in the label and ACL
        /// compute modes.
        /// </summary>
        public static readonly string CANHAVERETENTION_FORBIDDEN = "F";
        public static readonly string CANHAVERETENTION_OPTIONAL = "O";
        public static readonly string CANHAVERETENTION_MANDATORY = "M";

        /// <summary>
        /// Static initializers run in textual order, so each ALL_ array must stay below the
        /// constants it lists; declared above them, it would hold nulls.
        /// </summary>
        public static readonly string[] ALL_CANHAVERETENTION =
            new string[]
            {
                CANHAVERETENTION_FORBIDDEN,
                CANHAVERETENTION_OPTIONAL,
                CANHAVERETENTION_MANDATORY
            };

        /// <summary>
        /// Same three letters as the label and ACL edit modes: manual, computed at creation only,
        /// computed always.
        /// </summary>
        public static readonly string DECORATIONEDITMODE_MANUAL = "M";
        public static readonly string DECORATIONEDITMODE_COMPUTED_CREATION_ONLY = "C";
        public static readonly string DECORATIONEDITMODE_COMPUTED_ALWAYS = "A";

        public static readonly string[] ALL_DECORATIONEDITMODE =
            new string[]
            {
                DECORATIONEDITMODE_MANUAL,
                DECORATIONEDITMODE_COMPUTED_CREATION_ONLY,
                DECORATIONEDITMODE_COMPUTED_ALWAYS
            };

        /// <summary>
        /// Decoration has two compute modes, script and binary content; labels add index fields,
        /// and ACLs add inherit, default and index fields instead of binary content.
        /// </summary>
        public static readonly string DECORATIONCOMPUTEMODE_SCRIPT = "S";
        public static readonly string DECORATIONCOMPUTEMODE_BINARY_CONTENT = "B";

        public static readonly string[] ALL_DECORATIONCOMPUTEMODE =
            new string[]
            {
                DECORATIONCOMPUTEMODE_SCRIPT,
                DECORATIONCOMPUTEMODE_BINARY_CONTENT
            };

        public static readonly string LABELEDITMODE_MANUAL = "M";
        public static readonly string LABELEDITMODE_COMPUTED_CREATION_ONLY = "C";
        public static readonly string LABELEDITMODE_COMPUTED_ALWAYS = "A";

        public static readonly string[] ALL_LABELEDITMODE =
            new string[]
            {
                LABELEDITMODE_MANUAL,
                LABELEDITMODE_COMPUTED_CREATION_ONLY,
                LABELEDITMODE_COMPUTED_ALWAYS
            };

        public static readonly string LABELCOMPUTEMODE_SCRIPT = "S";
        public static readonly string LABELCOMPUTEMODE_INDEX_FIELDS = "F";
        public static readonly string LABELCOMPUTEMODE_BINARY_CONTENT = "B";

        public static readonly string[] ALL_LABELCOMPUTEMODE =
            new string[]
            {
                LABELCOMPUTEMODE_SCRIPT,
                LABELCOMPUTEMODE_INDEX_FIELDS,
                LABELCOMPUTEMODE_BINARY_CONTENT
            };

        public static readonly string ACLEDITMODE_MANUAL = "M";
        public static readonly string ACLEDITMODE_COMPUTED_CREATION_ONLY = "C";
        public static readonly string ACLEDITMODE_COMPUTED_ALWAYS = "A";

        public static readonly string[] ALL_ACLEDITMODE =
            new string[]
            {
                ACLEDITMODE_MANUAL,
                ACLEDITMODE_COMPUTED_CREATION_ONLY,
                ACLEDITMODE_COMPUTED_ALWAYS
            };

        /// <summary>
        /// AclDefault and AclIndexFields sit beside these codes; the default and index-field modes
        /// name the values those fields hold.
        /// </summary>
        public static readonly string ACLCOMPUTEMODE_SCRIPT = "S";
        public static readonly string ACLCOMPUTEMODE_INHERIT = "I";
        public static readonly string ACLCOMPUTEMODE_DEFAULT = "D";
        public static readonly string ACLCOMPUTEMODE_INDEX_FIELDS = "F";

        /// <summary>
        /// Lists all four ACL compute codes in declaration order: "S", "I", "D", "F".
        /// </summary>
        public static readonly string[] ALL_ACLCOMPUTEMODE =
            new string[]
            {
                ACLCOMPUTEMODE_SCRIPT,
                ACLCOMPUTEMODE_INHERIT,
                ACLCOMPUTEMODE_DEFAULT,
                ACLCOMPUTEMODE_INDEX_FIELDS
            };

    }
    #endregion

}
