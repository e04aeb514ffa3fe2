/*
 * Holds the program's reserved codes as shared static values, and does nothing else. Object types,
 * link categories, users, access lists, index models, field names and storage engines are wrapped
 * in `MCode`. Field types and panel states are plain strings. Callers compare against these values
 * or pass them on; for example, `SavedQueryTools` uses `RESERVED_OBJECT_FIELD_ORDER_IN_PARENT` as
 * a sort field. Every member is static and initialized in textual order when the class is first
 * touched, so the aggregate arrays must stay below the fields they collect.
 */
using System;
using TorroVan.Messages;
namespace TorroVan.Tools
{
    public class ReservedObjects
    {
        /// <summary>
        /// The private constructor keeps the class from being instantiated, so its members are
        /// reached only through the type name.
        /// </summary>
        private ReservedObjects()
        {
        }

        /// <summary>
        /// Each `MCode` field holds one instance built at type initialization, so every caller
        /// reading a field such as `RESERVED_OBJECT_TYPE_FAVORITE` gets that same object. These
        /// `MCode` fields are not readonly, so assigning one changes what every later reader sees.
        /// </summary>
        public static MCode RESERVED_OBJECT_TYPE_TREEVIEW_ROOT = new MCode("TR");
        public static MCode RESERVED_OBJECT_TYPE_HOME_DIRECTORY_ROOT = new MCode("HDR");
        public static MCode RESERVED_OBJECT_TYPE_HOME_DIRECTORY = new MCode("HD");
        public static MCode RESERVED_OBJECT_TYPE_FAVORITE_ROOT_FOLDER = new MCode("FRF");
        public static MCode RESERVED_OBJECT_TYPE_FAVORITE_FOLDER = new MCode("FF");
        public static MCode RESERVED_OBJECT_TYPE_FAVORITE = new MCode("FAVORITE");
        public static MCode RESERVED_OBJECT_TYPE_PREDEFINED_QUERIES_ROOT = new MCode("PQR");
        public static MCode RESERVED_OBJECT_TYPE_SIB_CONTAINER = new MCode("SIB_CONTAINER");
        public static MCode RESERVED_OBJECT_TYPE_SIB_BATCH = new MCode("SIB_BATCH");
        public static MCode RESERVED_OBJECT_TYPE_SIB_UNIT = new MCode("SIB_UNIT");
        public static MCode RESERVED_OBJECT_TYPE_SIB_DOCUMENT = new MCode("SIB_DOCUMENT");
        public static MCode RESERVED_OBJECT_TYPE_SIB_PAGE = new MCode("SIB_PAGE");
        /// <summary>
        /// Callers must use these field names exactly as spelled here, including `HIERACHICAL`,
        /// while the code strings carry their own spelling.
        /// </summary>
        public static MCode RESERVED_LINK_CATEGORY_HIERACHICAL = new MCode("DCHierarchical");
        public static MCode RESERVED_LINK_CATEGORY_HIERARCHICAL_SHORTCUT = new MCode("DCHierarchicalShortcut");
        /// <summary>
        /// The user and group code strings are stored exactly as written, including their case, so
        /// "ADMIN" and "sa" keep different cases.
        /// </summary>
        public static MCode RESERVED_USER_GROUP_ADMINISTRATOR = new MCode("ADMIN");
        public static MCode RESERVED_USER_SYSTEM_ADMINISTRATOR = new MCode("sa");
        public static MCode RESERVED_USER_DATABASES_SYSTEM_ADMINISTRATOR = new MCode("dbsa");
        public static MCode RESERVED_ACCESS_CONTROL_LIST_NONE = new MCode("NONE");
        /// <summary>
        /// Field type codes are static readonly strings rather than `MCode`, so they cannot be
        /// reassigned and compare by string value.
        /// </summary>
        public static readonly string RESERVED_FIELD_TYPE_CHAR = "CHAR";
        public static readonly string RESERVED_FIELD_TYPE_I18N_VARCHAR = "NCHAR";
        public static readonly string RESERVED_FIELD_TYPE_VARCHAR = "VCHAR";
        public static readonly string RESERVED_FIELD_TYPE_TEXT = "TEXT";
        public static readonly string RESERVED_FIELD_TYPE_SMALL_INTEGER = "SINT";
        public static readonly string RESERVED_FIELD_TYPE_LARGE_INTEGER = "LINT";
        public static readonly string RESERVED_FIELD_TYPE_DOUBLE = "DOUBLE";
        public static readonly string RESERVED_FIELD_TYPE_BOOLEAN = "BOOL";
        public static readonly string RESERVED_FIELD_TYPE_DATETIME = "DATETIME";
        public static readonly string RESERVED_FIELD_TYPE_DATE = "DATE";
        public static readonly string RESERVED_FIELD_TYPE_TIME = "TIME";
        public static readonly string RESERVED_FIELD_TYPE_AUTHORITY_LIST = "AUTH";
        public static readonly string RESERVED_FIELD_TYPE_USER = "USER";
        public static readonly string RESERVED_FIELD_TYPE_USER_GROUP = "UGRP";
        public static readonly string RESERVED_FIELD_TYPE_THESAURUS = "THES";
        public static readonly string RESERVED_FIELD_TYPE_HYPERLINK = "URL";
        public static readonly string RESERVED_FIELD_TYPE_EMAIL = "MAIL";
        public static readonly string RESERVED_FIELD_TYPE_OBJECT_TYPE = "OTY";
        public static readonly string RESERVED_FIELD_TYPE_EXTERNAL_TABLE_LIST = "EXT";
        public static readonly string RESERVED_FIELD_TYPE_BIGDECIMAL = "BIGDECIMAL";
        public static readonly string RESERVED_FIELD_TYPE_OBJECT_REFERENCE = "OREF";
        public static readonly string RESERVED_FIELD_TYPE_PASSWORD = "PSWD";
        public static readonly string RESERVED_FIELD_TYPE_COLOR = "COLOR";
        public static readonly string RESERVED_FIELD_TYPE_RICHTEXT = "RICHTEXT";
        public static readonly string RESERVED_FIELD_TYPE_JSON = "JSON";

        /// <summary>
        /// Static initializers run in textual order, so this array must stay below the strings it
        /// references; moved above one, that slot would hold null. Its order is not the declaration
        /// order: `TEXT` comes before `VCHAR`.
        /// </summary>
        public static readonly String[] RESERVED_FIELD_TYPEALL_TYPE = new string[] { RESERVED_FIELD_TYPE_CHAR, RESERVED_FIELD_TYPE_I18N_VARCHAR, 
            RESERVED_FIELD_TYPE_TEXT,RESERVED_FIELD_TYPE_VARCHAR, RESERVED_FIELD_TYPE_SMALL_INTEGER,RESERVED_FIELD_TYPE_LARGE_INTEGER,
            RESERVED_FIELD_TYPE_DOUBLE, RESERVED_FIELD_TYPE_BOOLEAN, RESERVED_FIELD_TYPE_DATETIME, RESERVED_FIELD_TYPE_AUTHORITY_LIST, 
            RESERVED_FIELD_TYPE_USER,RESERVED_FIELD_TYPE_USER_GROUP,RESERVED_FIELD_TYPE_THESAURUS, RESERVED_FIELD_TYPE_HYPERLINK,
            RESERVED_FIELD_TYPE_EMAIL, RESERVED_FIELD_TYPE_OBJECT_TYPE, RESERVED_FIELD_TYPE_EXTERNAL_TABLE_LIST, RESERVED_FIELD_TYPE_BIGDECIMAL, RESERVED_FIELD_TYPE_OBJECT_REFERENCE, 
            RESERVED_FIELD_TYPE_PASSWORD, RESERVED_FIELD_TYPE_COLOR, RESERVED_FIELD_TYPE_RICHTEXT , RESERVED_FIELD_TYPE_JSON};

        /// <summary>
        /// Index model codes, kept separate from the object type codes above.
        /// </summary>
        public static MCode RESERVED_INDEX_MODEL_OBJECT = new MCode("OBJECT");
        public static MCode RESERVED_INDEX_MODEL_OBJECT_TYPE = new MCode("OBJECT_TYPE");

        /// <summary>
        /// Reserved object field codes, each wrapped in double underscores. `SavedQueryTools` sorts
        /// by `RESERVED_OBJECT_FIELD_ORDER_IN_PARENT` from this group.
        /// </summary>
        public static MCode RESERVED_OBJECT_FIELD_ID = new MCode("__ID__");
        public static MCode RESERVED_OBJECT_FIELD_STATE = new MCode("__STATE__");
        public static MCode RESERVED_OBJECT_FIELD_TYPE = new MCode("__TYPE__");
        public static MCode RESERVED_OBJECT_FIELD_DECORATION = new MCode("__DECORATION__");
        public static MCode RESERVED_OBJECT_FIELD_DESCRIPTION = new MCode("__DESCRIPTION__");
        public static MCode RESERVED_OBJECT_FIELD_CREATION_DATE = new MCode("__CREATION_DATE__");
        public static MCode RESERVED_OBJECT_FIELD_CREATION_USER = new MCode("__CREATION_USER__");
        public static MCode RESERVED_OBJECT_FIELD_LAST_UPDATE_DATE = new MCode("__LAST_UPDATE_DATE__");
        public static MCode RESERVED_OBJECT_FIELD_LAST_UPDATE_USER = new MCode("__LAST_UPDATE_USER__");
        public static MCode RESERVED_OBJECT_FIELD_RESERVATION_DATE = new MCode("__RESERVATION_DATE__");
        public static MCode RESERVED_OBJECT_FIELD_RESERVATION_USER = new MCode("__RESERVATION_USER__");
        public static MCode RESERVED_OBJECT_FIELD_DELETION_DATE = new MCode("__DELETION_DATE__");
        public static MCode RESERVED_OBJECT_FIELD_DELETION_USER = new MCode("__DELETION_USER__");
        public static MCode RESERVED_OBJECT_FIELD_UNREAD = new MCode("__UNREAD__");
        public static MCode RESERVED_OBJECT_FIELD_ORDER_IN_PARENT = new MCode("__ORDER_IN_PARENT__");
        public static MCode RESERVED_OBJECT_FIELD_FULLTEXT_RANKING = new MCode("__FT_RANKING__");
        public static MCode RESERVED_OBJECT_FIELD_FULLTEXT_HTML_SNIPPET = new MCode("__FT_HTML__");
        public static MCode RESERVED_OBJECT_FIELD_ANCESTORS = new MCode("__ANCESTORS__");
        public static MCode RESERVED_OBJECT_FIELD_INDEXATION_MODEL = new MCode("__INDEXATION_MODEL__");
        public static MCode RESERVED_OBJECT_FIELD_SIZE = new MCode("__SIZE__");  
        public static MCode RESERVED_OBJECT_FIELD_RET_DEF = new MCode("__RET_DEF__");
        public static MCode RESERVED_OBJECT_FIELD_RETMIN_END = new MCode("__RETMIN_END__");
        public static MCode RESERVED_OBJECT_FIELD_RETVER_END = new MCode("__RETVER_END__");
        public static MCode RESERVED_OBJECT_FIELD_RET_HOLD = new MCode("__RET_HOLD__");
        public static MCode RESERVED_OBJECT_FIELD_THUMBNAIL = new MCode("__THUMBNAIL__");

        /// <summary>
        /// Task field codes use the `__TF_` prefix, which keeps them apart from the object field
        /// codes above.
        /// </summary>
        public static MCode RESERVED_TASK_FIELD_ID = new MCode("__TF_ID__");
        public static MCode RESERVED_TASK_FIELD_STATE = new MCode("__TF_STATE__");
        public static MCode RESERVED_TASK_FIELD_CREATION_DATE = new MCode("__TF_CREATION_DATE__");
        public static MCode RESERVED_TASK_FIELD_CREATION_USER = new MCode("__TF_CREATION_USER__");
        public static MCode RESERVED_TASK_FIELD_OPERATOR = new MCode("__TF_OPERATOR__");
        public static MCode RESERVED_TASK_FIELD_PRIORITY = new MCode("__TF_PRIORITY__");
        public static MCode RESERVED_TASK_FIELD_WORKBASKET = new MCode("__TF_WORKBASKET__");
        public static MCode RESERVED_TASK_FIELD_OPPORTUN_DATE = new MCode("__TF_OPPORTUN_DATE__");
        public static MCode RESERVED_TASK_FIELD_PROGRESSION = new MCode("__TF_PROGRESSION__");
        public static MCode RESERVED_TASK_FIELD_LIMIT1_DATE = new MCode("__TF_LIMIT1_DATE__");
        public static MCode RESERVED_TASK_FIELD_LIMIT2_DATE = new MCode("__TF_LIMIT2_DATE__");
        public static MCode RESERVED_TASK_FIELD_BEGIN_DATE = new MCode("__TF_BEGIN_DATE__");
        public static MCode RESERVED_TASK_FIELD_END_DATE = new MCode("__TF_END_DATE__");

        /// <summary>
        /// Collects all 13 task field codes in their declaration order and, like the other arrays,
        /// must stay below them. The array is shared and mutable, so writing an element changes it
        /// for every reader.
        /// </summary>
        public static MCode[] ALL_TASK_FIELDS = new MCode[] {RESERVED_TASK_FIELD_ID, RESERVED_TASK_FIELD_STATE, RESERVED_TASK_FIELD_CREATION_DATE,
            RESERVED_TASK_FIELD_CREATION_USER, RESERVED_TASK_FIELD_OPERATOR, RESERVED_TASK_FIELD_PRIORITY, RESERVED_TASK_FIELD_WORKBASKET,
            RESERVED_TASK_FIELD_OPPORTUN_DATE, RESERVED_TASK_FIELD_PROGRESSION, RESERVED_TASK_FIELD_LIMIT1_DATE, RESERVED_TASK_FIELD_LIMIT2_DATE,
            RESERVED_TASK_FIELD_BEGIN_DATE, RESERVED_TASK_FIELD_END_DATE};

        /// <summary>
        /// Object type field codes use the `__TYPE_` prefix.
        /// </summary>
        public static MCode RESERVED_OBJECTTYPE_FIELD_CODE = new MCode("__TYPE_CODE__");
        public static MCode RESERVED_OBJECTTYPE_FIELD_STATE = new MCode("__TYPE_STATE__");
        public static MCode RESERVED_OBJECTTYPE_FIELD_LABEL = new MCode("__TYPE_LABEL__");
        public static MCode RESERVED_OBJECTTYPE_FIELD_DESCRIPTION = new MCode("__TYPE_DESCRIPTION__");
        public static MCode RESERVED_OBJECTTYPE_FIELD_OBJECT_CLASS = new MCode("__TYPE_CLASS__");
        public static MCode RESERVED_OBJECTTYPE_FIELD_INDEXATION_MODEL = new MCode("__TYPE_INDEX_MODEL__");

        public static MCode OBJECT_CLASS_DEFAULT = new MCode("DEFAULT");


        /// <summary>
        /// A plain static int set to 25 for every user; it is not const or readonly, so any
        /// assignment applies program-wide.
        /// </summary>
        public static int DEFAULT_USER_PAGE_SIZE = 25;

        public static MCode DCOBJECT_PANEL_VIEWER = new MCode("viewer");

        /// <summary>
        /// Search panel states are assignable static strings, separate from the `MCode` constants.
        /// </summary>
        public static string RESERVED_SEARCH_PANEL_STATE_CLOSED = "SP_CLOSED";
        public static string RESERVED_SEARCH_PANEL_STATE_CLOSE_AFTER_SEARCH = "SP_CLOSE_AFTER_SEARCH";
        public static string RESERVED_SEARCH_PANEL_STATE_OPEN = "SP_OPEN";
        public static string RESERVED_SEARCH_PANEL_STATE_SAVE = "SP_SAVE";
        public static string RESERVED_SEARCH_PANEL_STATE_KEY = "SP_MODE";
        /// <summary>
        /// This holds the same text, "COLLAPSED", as `RESERVED_LEFT_PANEL_STATE_COLLAPSED`, so a
        /// stored value matches both fields.
        /// </summary>
        public static string RESERVED_SEARCH_PANEL_STATE_COLLAPSED = "COLLAPSED";

        /// <summary>
        /// Lists four of the search panel values above; `COLLAPSED` and `KEY` are not among them,
        /// so a membership test against this array returns false for those two.
        /// </summary>
        public static string[] RESERVED_SEARCH_PANEL_STATE_ALL = new string[] { RESERVED_SEARCH_PANEL_STATE_OPEN, RESERVED_SEARCH_PANEL_STATE_CLOSED,
            RESERVED_SEARCH_PANEL_STATE_CLOSE_AFTER_SEARCH, RESERVED_SEARCH_PANEL_STATE_SAVE };



        public static string RESERVED_LEFT_PANEL_STATE_OPEN = "LP_OPEN";
        public static string RESERVED_LEFT_PANEL_STATE_CLOSED = "LP_CLOSED";
        public static string RESERVED_LEFT_PANEL_STATE_SAVE = "LP_SAVE";
        public static string RESERVED_LEFT_PANEL_STATE_COLLAPSED = "COLLAPSED";
        /// <summary>
        /// Lists three left panel states; `COLLAPSED` and `KEY` are not included.
        /// </summary>
        public static string[] RESERVED_LEFT_PANEL_STATE_ALL = new string[] { RESERVED_LEFT_PANEL_STATE_OPEN, RESERVED_LEFT_PANEL_STATE_CLOSED, RESERVED_LEFT_PANEL_STATE_SAVE };
        public static string RESERVED_LEFT_PANEL_STATE_KEY = "LP_MODE";

        /// <summary>
        /// A single key string, defined without a matching value list.
        /// </summary>
        public static string RESERVED_SEARCH_RESULT_DISPLAY_SIZE_KEY = "SR_DISPLAY_SIZE";

        /// <summary>
        /// Engines come in pairs of a plain code and a variant. For `CENTERA` and `TSM` the variant
        /// adds `NORETSIM`; for S3, Azure, VFS and LFS it adds `RET`.
        /// </summary>
        public static MCode STORAGE_ENGINE_CENTERA = new MCode("CENTERA");
        public static MCode STORAGE_ENGINE_CENTERA_NO_RET_SIM = new MCode("CENTERANORETSIM");
        public static MCode STORAGE_ENGINE_TSM = new MCode("TSM");
        public static MCode STORAGE_ENGINE_TSM_NO_RET_SIM = new MCode("TSMNORETSIM");
        public static MCode STORAGE_ENGINE_AMAZON_S3 = new MCode("AMAZONS3");
        public static MCode STORAGE_ENGINE_AMAZON_S3_RET_SIM = new MCode("AMAZONS3RET");
        public static MCode STORAGE_ENGINE_AZURE = new MCode("AZURE");
        public static MCode STORAGE_ENGINE_AZURE_RET_SIM = new MCode("AZURERET");
        public static MCode STORAGE_ENGINE_VFS_RET_SIM = new MCode("VFSRET");
        public static MCode STORAGE_ENGINE_VFS = new MCode("VFS");
        public static MCode STORAGE_ENGINE_LFS_RET_SIM = new MCode("LFSRET");
        public static MCode STORAGE_ENGINE_LFS = new MCode("LFS");


    }
}
