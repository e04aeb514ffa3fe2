using LanvaLio.Messages;

namespace LanvaLio.Tools
{
    /// <summary>
    /// #ADMIN -> ReservedObjects : Reserved object class should not depend of application technologies information
    /// This class is temporary, resources will gather in the right DC Object classes
    /// </summary>
    public class ReservedObjects
    {
        /// <summary>
        /// This class only holds static reserved codes, field names and field type strings, so the
        /// private constructor stops instances from being created. These values are compared as
        /// exact strings, so changing a literal changes which objects, fields or types match it.
        /// ReservedFieldTypeAllTypes and ReservedTaskFieldAllFields are built from the fields
        /// declared above them. Static initializers run in text order, so those arrays must stay
        /// below the fields they list; otherwise they would pick up null entries. The two panel
        /// "COLLAPSED" keys share the same literal, so one stored value matches both panels.
        /// Neither "COLLAPSED" key is part of the matching "All" state arrays. DefaultUserPageSize
        /// is 25 entries per result page.
        /// </summary>
        private ReservedObjects()
        {
        }

        #region Authentication methods

        /// <summary>
        /// Authentication method keycloak.
        /// </summary>
        public static readonly MCode AuthenticationMethodKeycloak = new MCode("keycloak");

        /// <summary>
        /// Authentication method pulse.
        /// </summary>
        public static readonly MCode AuthenticationMethodPulse = new MCode("pulse");

        /// <summary>
        /// Authentication method LDAP.
        /// </summary>
        public static readonly MCode AuthenticationMethodLdap = new MCode("ldap");
        #endregion Authentication methods

        #region Object types
        /// <summary>
        /// Object type code for type treeview root (a dummy type that represents the root of the 2-classes treeview).
        /// </summary>
        public static readonly MCode ReservedObjectTypeTreeviewRoot = new MCode("TR");

        /// <summary>
        /// Object type code for type homedirectoryroot (a dummy type that represents the root of the 2-classes home directory).
        /// </summary>
        public static readonly MCode ReservedObjectTypeHomeDirectoryRoot = new MCode("HDR");

        /// <summary>
        /// Object type code for type homedirectory (a dummy type that represents a folder in the context of the 2-classes home directory).
        /// </summary>
        public static readonly MCode ReservedObjectTypeHomeDirectory = new MCode("HD");

        /// <summary>
        /// Object type code for type favoriterootfolder (a dummy type that represents root of user favorite).
        /// </summary>
        public static readonly MCode ReservedObjectTypeFavoriteRootFolder = new MCode("FRF");

        /// <summary>
        /// Object type code for type favoritefolder (a dummy type that represents a folder in the context of user favorite).
        /// </summary>
        public static readonly MCode ReservedObjectTypeFavoriteFolder = new MCode("FF");

        /// <summary>
        /// Object type code for type favorite (for virtual link of a favorite, child of a user).
        /// </summary>
        public static readonly MCode ReservedObjectTypeFavorite = new MCode("FAVORITE");


        /// <summary>
        /// Object type code for dummy type that represents root of the PredefinedQueries folder.
        /// </summary>
        public static readonly MCode ReservedObjectTypePredefinedQueriesRoot = new MCode("PQR");

        /// <summary>
        /// Reserved MCode for object type SIB container.
        /// </summary>
        public static readonly MCode ReservedObjectTypeSIBContainer = new MCode("SIB_CONTAINER");

        /// <summary>
        /// Reserved MCode for object type SIB batch.
        /// </summary>
        public static readonly MCode ReservedObjectTypeSIBBatch = new MCode("SIB_BATCH");

        /// <summary>
        /// Reserved MCode for object type SIB record unit.
        /// </summary>
        public static readonly MCode ReservedObjectTypeSIBUnit = new MCode("SIB_UNIT");

        /// <summary>
        /// Reserved MCode for object type SIB document.
        /// </summary>
        public static readonly MCode ReservedObjectTypeSIBDocument = new MCode("SIB_DOCUMENT");

        /// <summary>
        /// Reserved MCode for object type SIB page.
        /// </summary>
        public static readonly MCode ReservedObjectTypeSIBPage = new MCode("SIB_PAGE");
        #endregion Object types

        #region DCObjectLinksCategories

        /// <summary>
        /// Hierarchical  link category.
        /// </summary>
        public static readonly MCode ReservedLinkCategoryHierarchical = new MCode("DCHierarchical");

        /// <summary>
        /// Hierarchical shortcut link category.
        /// </summary>
        public static readonly MCode ReservedLinkCategoryHierarchicalShortcut = new MCode("DCHierarchicalShortcut");
        #endregion

        #region Access rights

        /// <summary>
        /// DCUserGroup administrator.
        /// </summary>
        public static readonly MCode ReservedUserGroupAdministrator = new MCode("ADMIN");

        /// <summary>
        /// Reserved access control list none.
        /// </summary>
        public static readonly MCode ReservedAccessControlListNone = new MCode("NONE");

        #endregion Access rights

        #region Field Types
        /// <summary>
        /// CHAR
        /// </summary>
        public static readonly string ReservedFieldTypeChar = "CHAR";

        /// <summary>
        /// NCHAR type for a I18NVarchar
        /// </summary>
        public static readonly string ReservedFieldTypeI18NVarchar = "NCHAR";

        /// <summary>
        /// VCHAR
        /// </summary>
        public static readonly string ReservedFieldTypeVarchar = "VCHAR";

        /// <summary>
        /// TEXT
        /// </summary>
        public static readonly string ReservedFieldTypeText = "TEXT";

        /// <summary>
        /// Small Integer
        /// </summary>
        public static readonly string ReservedFieldTypeSmallInteger = "SINT";

        /// <summary>
        /// LINT
        /// </summary>
        public static readonly string ReservedFieldTypeLargeInteger = "LINT";

        /// <summary>
        /// DOUBLE
        /// </summary>
        public static readonly string ReservedFieldTypeDouble = "DOUBLE";

        /// <summary>
        /// Boolean
        /// </summary>
        public static readonly string ReservedFieldTypeBoolean = "BOOL";

        /// <summary>
        /// Datetime
        /// </summary>
        public static readonly string ReservedFieldTypeDatetime = "DATETIME";

        /// <summary>
        /// Date
        /// </summary>
        public static readonly string ReservedFieldTypeDate = "DATE";

        /// <summary>
        /// Time
        /// </summary>
        public static readonly string ReservedFieldTypeTime = "TIME";

        /// <summary>
        /// Authority list
        /// </summary>
        public static readonly string ReservedFieldTypeAuthorityList = "AUTH";

        /// <summary>
        /// User
        /// </summary>
        public static readonly string ReservedFieldTypeUser = "USER";

        /// <summary>
        /// User group
        /// </summary>
        public static readonly string ReservedFieldTypeUserGroup = "UGRP";

        /// <summary>
        /// Thesaurus field type
        /// </summary>
        public static readonly string ReservedFieldTypeThesaurus = "THES";

        /// <summary>
        /// Hyperlink field type
        /// </summary>
        public static readonly string ReservedFieldTypeHyperlink = "URL";

        /// <summary>
        /// EMAIL
        /// </summary>
        public static readonly string ReservedFieldTypeEmail = "MAIL";

        /// <summary>
        /// OTY
        /// </summary>
        public static readonly string ReservedFieldTypeObjectType = "OTY";

        /// <summary>
        /// EXT
        /// </summary>
        public static readonly string ReservedFieldTypeExternalTableList = "EXT";

        /// <summary>
        /// BIGDECIMAL
        /// </summary>
        public static readonly string ReservedFieldTypeBigDecimal = "BIGDECIMAL";

        /// <summary>
        /// OREF
        /// </summary>
        public static readonly string ReservedFieldTypeObjectReference = "OREF";

        /// <summary>
        /// PSWD
        /// </summary>
        public static readonly string ReservedFieldTypePassword = "PSWD";

        /// <summary>
        /// COLOR
        /// </summary>
        public static readonly string ReservedFieldTypeColor = "COLOR";

        /// <summary>
        /// RICHTEXT
        /// </summary>
        public static readonly string ReservedFieldTypeRichtext = "RICHTEXT";

        /// <summary>
        /// JSON
        /// </summary>
        public static readonly string ReservedFieldTypeJson = "JSON";

        /// <summary>
        /// All types
        /// </summary>
        public static readonly string[] ReservedFieldTypeAllTypes = { ReservedFieldTypeChar, ReservedFieldTypeVarchar, ReservedFieldTypeText, ReservedFieldTypeI18NVarchar,
        ReservedFieldTypeSmallInteger, ReservedFieldTypeLargeInteger, ReservedFieldTypeDouble, ReservedFieldTypeBoolean,
        ReservedFieldTypeDatetime, ReservedFieldTypeAuthorityList, ReservedFieldTypeUser,
        ReservedFieldTypeUserGroup, ReservedFieldTypeThesaurus, ReservedFieldTypeHyperlink, ReservedFieldTypeEmail, ReservedFieldTypeObjectType,
        ReservedFieldTypeExternalTableList, ReservedFieldTypeBigDecimal,
        ReservedFieldTypeObjectReference, ReservedFieldTypePassword, ReservedFieldTypeColor, ReservedFieldTypeRichtext, ReservedFieldTypeJson};


        #endregion Field Types

        #region Data model name

        /// <summary>
        /// OBJECT index model
        /// </summary>
        public static readonly MCode ReservedIndexModelObject = new MCode("OBJECT");

        /// <summary>
        /// OBJECT_TYPE index model
        /// </summary>
        public static readonly MCode ReservedIndexModelObjectType = new MCode("OBJECT_TYPE");
        #endregion Data model name

        #region Object fields (ie data model) name

        /// <summary>
        /// Object's id field
        /// </summary>
        public static readonly MCode ReservedObjectFieldId = new MCode("__ID__");

        /// <summary>
        /// Object's state field
        /// </summary>
        public static readonly MCode ReservedObjectFieldState = new MCode("__STATE__");

        /// <summary>
        /// Object's type field
        /// </summary>
        public static readonly MCode ReservedObjectFieldType = new MCode("__TYPE__");

        /// <summary>
        /// Object's decoration field
        /// </summary>
        public static readonly MCode ReservedObjectFieldDecoration = new MCode("__DECORATION__");

        /// <summary>
        /// Object's description field
        /// </summary>
        public static readonly MCode ReservedObjectFieldDescription = new MCode("__DESCRIPTION__");

        /// <summary>
        /// Object's creation date field
        /// </summary>
        public static readonly MCode ReservedObjectFieldCreationDate = new MCode("__CREATION_DATE__");

        /// <summary>
        /// Object's creation user field
        /// </summary>
        public static readonly MCode ReservedObjectFieldCreationUser = new MCode("__CREATION_USER__");

        /// <summary>
        /// Object's last update date field
        /// </summary>
        public static readonly MCode ReservedObjectFieldLastUpdateDate = new MCode("__LAST_UPDATE_DATE__");

        /// <summary>
        /// Object's last update user field
        /// </summary>
        public static readonly MCode ReservedObjectFieldLastUpdateUser = new MCode("__LAST_UPDATE_USER__");

        /// <summary>
        /// Object's reservation date field
        /// </summary>
        public static readonly MCode ReservedObjectFieldReservationDate = new MCode("__RESERVATION_DATE__");

        /// <summary>
        /// Object's reservation user field
        /// </summary>
        public static readonly MCode ReservedObjectFieldReservationUser = new MCode("__RESERVATION_USER__");

        /// <summary>
        /// Object's deletion date field
        /// </summary>
        public static readonly MCode ReservedObjectFieldDeletionDate = new MCode("__DELETION_DATE__");

        /// <summary>
        /// Object's deletion user field
        /// </summary>
        public static readonly MCode ReservedObjectFieldDeletionUser = new MCode("__DELETION_USER__");

        /// <summary>
        /// Object's unread field
        /// </summary>
        public static readonly MCode ReservedObjectFieldUnread = new MCode("__UNREAD__");

        /// <summary>
        /// Order in parent field.
        /// </summary>
        public static readonly MCode ReservedObjectFieldOrderInParent = new MCode("__ORDER_IN_PARENT__");

        /// <summary>
        /// Fulltext ranking field.
        /// </summary>
        public static readonly MCode ReservedObjectFieldFulltextRanking = new MCode("__FT_RANKING__");

        /// <summary>
        /// Fulltext html snippet field.
        /// </summary>
        public static readonly MCode ReservedObjectFieldFulltextHtmlSnippet = new MCode("__FT_HTML__");

        /// <summary>
        /// 2-classes ancestors field.
        /// </summary>
        public static readonly MCode ReservedObjectFieldAncestors = new MCode("__ANCESTORS__");

        /// <summary>
        /// Indexation model field.
        /// </summary>
        public static readonly MCode ReservedObjectFieldIndexationModel = new MCode("__INDEXATION_MODEL__");

        /// <summary>
        /// Object's size field.
        /// </summary>
        public static readonly MCode ReservedObjectFieldSize = new MCode("__SIZE__");

        /// <summary>
        /// Object's retention rule definition field.
        /// </summary>
        public static readonly MCode ReservedObjectFieldRetDef = new MCode("__RET_DEF__");

        /// <summary>
        /// Object's minimum retention end field.
        /// </summary>
        public static readonly MCode ReservedObjectFieldRetMinEnd = new MCode("__RETMIN_END__");

        /// <summary>
        /// Object's versioning retention end field.
        /// </summary>
        public static readonly MCode ReservedObjectFieldRetVerEnd = new MCode("__RETVER_END__");

        /// <summary>
        /// Object's retention hold field.
        /// </summary>
        public static readonly MCode ReservedObjectFieldRetHold = new MCode("__RET_HOLD__");

        /// <summary>
        /// Object's thumbnail field.
        /// </summary>
        public static readonly MCode ReservedObjectFieldThumbnail = new MCode("__THUMBNAIL__");

        #endregion Object fields name

        #region Task field name

        /// <summary>
        /// Task's ID field
        /// </summary>
        public static readonly MCode ReservedTaskFieldId = new MCode("__TF_ID__");

        /// <summary>
        /// Task's State field
        /// </summary>
        public static readonly MCode ReservedTaskFieldState = new MCode("__TF_STATE__");

        /// <summary>
        /// Task's creation date field
        /// </summary>
        public static readonly MCode ReservedTaskFieldCreationDate = new MCode("__TF_CREATION_DATE__");

        /// <summary>
        /// Task's creation user field
        /// </summary>
        public static readonly MCode ReservedTaskFieldCreationUser = new MCode("__TF_CREATION_USER__");

        /// <summary>
        /// Task's operator field
        /// </summary>
        public static readonly MCode ReservedTaskFieldOperator = new MCode("__TF_OPERATOR__");

        /// <summary>
        /// Task's priority field
        /// </summary>
        public static readonly MCode ReservedTaskFieldPriority = new MCode("__TF_PRIORITY__");

        /// <summary>
        /// Task's work basket field
        /// </summary>
        public static readonly MCode ReservedTaskFieldWorkBasket = new MCode("__TF_WORKBASKET__");

        /// <summary>
        /// Task's opportun date field
        /// </summary>
        public static readonly MCode ReservedTaskFieldOpportunDate = new MCode("__TF_OPPORTUN_DATE__");

        /// <summary>
        /// Task's progression field
        /// </summary>
        public static readonly MCode ReservedTaskFieldProgression = new MCode("__TF_PROGRESSION__");

        /// <summary>
        /// Task's limit 1 field
        /// </summary>
        public static readonly MCode ReservedTaskFieldLimit1Date = new MCode("__TF_LIMIT1_DATE__");

        /// <summary>
        /// Task's limit 2 field
        /// </summary>
        public static readonly MCode ReservedTaskFieldLimit2Date = new MCode("__TF_LIMIT2_DATE__");

        /// <summary>
        /// Task's begin date field
        /// </summary>
        public static readonly MCode ReservedTaskFieldBeginDate = new MCode("__TF_BEGIN_DATE__");

        /// <summary>
        /// Task's end date field
        /// </summary>
        public static readonly MCode ReservedTaskFieldEndDate = new MCode("__TF_END_DATE__");

        /// <summary>
        /// All reserved fields.
        /// </summary>
        public static readonly MCode[] ReservedTaskFieldAllFields = {ReservedTaskFieldId, ReservedTaskFieldState, ReservedTaskFieldCreationDate, ReservedTaskFieldCreationUser,
        ReservedTaskFieldOperator, ReservedTaskFieldPriority, ReservedTaskFieldWorkBasket, ReservedTaskFieldOpportunDate,
        ReservedTaskFieldProgression, ReservedTaskFieldLimit1Date,
        ReservedTaskFieldLimit2Date, ReservedTaskFieldBeginDate, ReservedTaskFieldEndDate                                                            };

        #endregion Task fields name

        #region ObjectType fields name

        /// <summary>
        /// Type's code field name
        /// </summary>
        public static readonly MCode ReservedObjectTypeFieldCode = new MCode("__TYPE_CODE__");

        /// <summary>
        /// Type's state field name
        /// </summary>
        public static readonly MCode ReservedObjectTypeFieldState = new MCode("__TYPE_STATE__");

        /// <summary>
        /// Type's label field name
        /// </summary>
        public static readonly MCode ReservedObjectTypeFieldLabel = new MCode("__TYPE_LABEL__");

        /// <summary>
        /// Type's description field name
        /// </summary>
        public static readonly MCode ReservedObjectTypeFieldDescription = new MCode("__TYPE_DESCRIPTION__");

        /// <summary>
        /// Type's object class field name
        /// </summary>
        public static readonly MCode ReservedObjectTypeFieldObjectClass = new MCode("__TYPE_CLASS__");

        /// <summary>
        /// Type's indexation model field name
        /// </summary>
        public static readonly MCode ReservedObjectTypeFieldIndexationModel = new MCode("__TYPE_INDEX_MODEL__");

        #endregion ObjectType fields name

        #region ObjectClasses

        /// <summary>
        /// Default object class (configured via object_types_coll at main load).
        /// </summary>
        public static readonly MCode ObjectClassDefault = new MCode("DEFAULT");
        #endregion ObjectClasses

        #region User preferences and settings

        /// <summary>
        /// Default size of a search result page.
        /// </summary>
        public static readonly int DefaultUserPageSize = 25;
        #endregion User preferences and settings

        #region Panels

        /// <summary>
        /// Name of the object viewer panel (IRIS 2 panels).
        /// </summary>
        public static readonly MCode DCObjectPanelViewer = new MCode("viewer");
        #endregion Panels

        #region SearchPanel state

        /// <summary>
        /// 'SearchPanel closed' value
        /// </summary>
        public static readonly string ReservedSearchPanelStateClosed = "SP_CLOSED";

        /// <summary>
        /// 'SearchPanel closed after searching' value
        /// </summary>
        public static readonly string ReservedSearchPanelStateAfterSearch = "SP_CLOSE_AFTER_SEARCH";

        /// <summary>
        /// 'SearchPanel open' value
        /// </summary>
        public static readonly string ReservedSearchPanelStateOpen = "SP_OPEN";

        /// <summary>
        /// 'SearchPanel save' value
        /// </summary>
        public static readonly string ReservedSearchPanelStateSave = "SP_SAVE";

        /// <summary>
        /// 'SearchPanel Storage Key' value
        /// </summary>
        public static readonly string ReservedSearchPanelStateKey = "SP_MODE";

        /// <summary>
        /// SearchPanel 'collapsed' state key
        /// </summary>
        public static readonly string ReservedSearchPanelStateCollapsed = "COLLAPSED";

        /// <summary>
        /// All reserved searchpanel states.
        /// </summary>
        public static readonly string[] ReservedSearchPanelStateAll = { ReservedSearchPanelStateOpen, ReservedSearchPanelStateClosed, ReservedSearchPanelStateAfterSearch, ReservedSearchPanelStateSave };
        #endregion SearchPanel state

        #region LeftPanel State

        /// <summary>
        /// 'LeftPanel open' value
        /// </summary>
        public static readonly string ReservedLeftPanelStateOpen = "LP_OPEN";

        /// <summary>
        /// LeftPanel 'closed' state key.
        /// </summary>
        public static readonly string ReservedLeftPanelStateClosed = "LP_CLOSED";

        /// <summary>
        /// 'LeftPanel save' value
        /// </summary>
        public static readonly string ReservedLeftPanelStateSave = "LP_SAVE";

        /// <summary>
        /// LeftPanel 'collapsed' state key
        /// </summary>
        public static readonly string ReservedLeftPanelStateCollapsed = "COLLAPSED";

        /// <summary>
        /// All reserved leftpanel states.
        /// </summary>
        public static readonly string[] ReservedLeftPanelStateAll = { ReservedLeftPanelStateOpen, ReservedLeftPanelStateClosed, ReservedLeftPanelStateSave };

        /// <summary>
        /// 'LeftPanel Storage Key' value
        /// </summary>
        public static readonly string ReservedLeftPanelStateKey = "LP_MODE";
        #endregion LeftPanel State

        #region Result display

        /// <summary>
        /// Key for a localstorage key for search result display size
        /// </summary>
        public static readonly string ReservedSearchResultDisplaySizeKey = "SR_DISPLAY_SIZE";
        #endregion Result display

        #region Storage

        /// <summary>
        /// CENTERA
        /// </summary>
        public static readonly MCode StorageEngineCentera = new MCode("CENTERA");

        /// <summary>
        /// CENTERANORETSIM
        /// </summary>
        public static readonly MCode StorageEngineCenteraNoRetSim = new MCode("CENTERANORETSIM");

        /// <summary>
        /// TSM
        /// </summary>
        public static readonly MCode StorageEngineTSM = new MCode("TSM");

        /// <summary>
        /// TSMNORETSIM
        /// </summary>
        public static readonly MCode StorageEngineTSMNoRetSim = new MCode("TSMNORETSIM");

        /// <summary>
        /// AMAZONS3
        /// </summary>
        public static readonly MCode StorageEngineAmazonS3 = new MCode("AMAZONS3");

        /// <summary>
        /// AMAZONS3RET
        /// </summary>
        public static readonly MCode StorageEngineAmazonS3RetSim = new MCode("AMAZONS3RET");

        /// <summary>
        /// AZURE
        /// </summary>
        public static readonly MCode StorageEngineAzure = new MCode("AZURE");

        /// <summary>
        /// AZURERET
        /// </summary>
        public static readonly MCode StorageEngineAzureRetSim = new MCode("AZURERET");

        /// <summary>
        /// VFSRET
        /// </summary>
        public static readonly MCode StorageEngineVFSRetSim = new MCode("VFSRET");

        /// <summary>
        /// VFS
        /// </summary>
        public static readonly MCode StorageEngineVFS = new MCode("VFS");

        /// <summary>
        /// LFSRET
        /// </summary>
        public static readonly MCode StorageEngineLFSRetSim = new MCode("LFSRET");

        /// <summary>
        /// LFS
        /// </summary>
        public static readonly MCode StorageEngineLFS = new MCode("LFS");

        #endregion Storage
    }
}
