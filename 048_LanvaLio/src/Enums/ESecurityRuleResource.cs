using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace LanvaLio.Enums
{
    /// <summary>
    /// Identifies a functional part of server accesses control.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum ESecurityRuleResource
    {
        /// <summary>
        /// Database environment management.
        /// </summary>
        [EnumMember(Value = "ADM_DB")]
        Databases,

        /// <summary>
        /// User space environment management.
        /// </summary>
        [EnumMember(Value = "ADM_SPA")]
        Spaces,

        /// <summary>
        /// Users management.
        /// </summary>
        [EnumMember(Value = "ADM_USR")]
        Users,

        /// <summary>
        /// Users Index card pre-caching.
        /// </summary>
        [EnumMember(Value = "ADM_UCARD")]
        UsersIndexCard,

        /// <summary>
        /// Users groups management.
        /// </summary>
        [EnumMember(Value = "ADM_GRP")]
        UserGroups,

        /// <summary>
        /// AccessControlLists management.
        /// </summary>
        [EnumMember(Value = "ADM_ACL")]
        AccessControlLists,

        /// <summary>
        /// IndexModels management.
        /// </summary>
        [EnumMember(Value = "ADM_MDL")]
        IndexModels,

        /// <summary>
        /// AuthorityLists management.
        /// </summary>
        [EnumMember(Value = "ADM_AUT")]
        AuthorityLists,

        /// <summary>
        /// ExternalTableLists management.
        /// </summary>
        [EnumMember(Value = "ADM_EXT")]
        ExternalTableLists,

        /// <summary>
        /// LinksCategories management.
        /// </summary>
        [EnumMember(Value = "ADM_CAT")]
        LinkCategories,

        /// <summary>
        /// ObjectClasses management.
        /// </summary>
        [EnumMember(Value = "ADM_OCL")]
        ObjectClasses,

        /// <summary>
        /// ObjectTypes management.
        /// </summary>
        [EnumMember(Value = "ADM_OTY")]
        ObjectTypes,

        /// <summary>
        /// TasksTypes management.
        /// </summary>
        [EnumMember(Value = "ADM_TTY")]
        TaskTypes,

        /// <summary>
        /// Logs management.
        /// </summary>
        [EnumMember(Value = "ADM_LOG")]
        Logs,

        /// <summary>
        /// Document reservations management.
        /// </summary>
        [EnumMember(Value = "ADM_RES")]
        Reservations,

        /// <summary>
        /// Indexes management.
        /// </summary>
        [EnumMember(Value = "ADM_IDX")]
        Indexes,

        /// <summary>
        /// Notifications management.
        /// </summary>
        [EnumMember(Value = "ADM_NOT")]
        Notifications,

        /// <summary>
        /// Renditions management.
        /// </summary>
        [EnumMember(Value = "ADM_RND")]
        Renditions,

        /// <summary>
        /// Imports management.
        /// </summary>
        [EnumMember(Value = "ADM_IMP")]
        Imports,

        /// <summary>
        /// ImportBatches management.
        /// </summary>
        [EnumMember(Value = "ADM_BAT")]
        ImportBatches,

        /// <summary>
        /// ImportsChannels management.
        /// </summary>
        [EnumMember(Value = "ADM_IC")]
        ImportChannels,

        /// <summary>
        /// Jobs management.
        /// </summary>
        [EnumMember(Value = "ADM_JOB")]
        Jobs,

        /// <summary>
        /// Barcodes management.
        /// </summary>
        [EnumMember(Value = "ADM_BC")]
        Barcodes,

        /// <summary>
        /// Thesauri management.
        /// </summary>
        [EnumMember(Value = "ADM_THE")]
        Thesauri,

        /// <summary>
        /// RetentionDefinition management.
        /// </summary>
        [EnumMember(Value = "ADM_RD")]
        Retentiondefinition,

        /// <summary>
        /// DelegationDefinition management.
        /// </summary>
        [EnumMember(Value = "ADM_DD")]
        Delegationdefinition,

        /// <summary>
        /// Delegation execution.
        /// </summary>
        [EnumMember(Value = "ADM_DEL")]
        Delegation,

        /// <summary>
        /// Lifecycle management.
        /// </summary>
        [EnumMember(Value = "ADM_LCY")]
        Lifecycle,

        /// <summary>
        /// Workflow management.
        /// </summary>
        [EnumMember(Value = "ADM_WKF")]
        Workflow,

        /// <summary>
        /// Long Term Archive management.
        /// </summary>
        [EnumMember(Value = "ADM_LTA")]
        Lta,

        /// <summary>
        /// WorkflowExecutions management.
        /// </summary>
        [EnumMember(Value = "ADM_WFF_EX")]
        WorkflowExecution,

        /// <summary>
        /// WorkflowExecutions force delete management.
        /// </summary>
        [EnumMember(Value = "ADM_WF_DEX")]
        WorkflowExecutionForceDelete,

        /// <summary>
        /// Objects management.
        /// </summary>
        [EnumMember(Value = "OBJ")]
        Objects,

        /// <summary>
        /// Downloads of document.
        /// </summary>
        [EnumMember(Value = "OBJ_DWL")]
        DownloadsOnObjects,

        /// <summary>
        /// Printings of document.
        /// </summary>
        [EnumMember(Value = "OBJ_PRT")]
        PrintingsOnObjects,

        /// <summary>
        /// IndexCard of an obje,
        /// </summary>
        [EnumMember(Value = "OBJ_IDX")]
        IndexCardsOfObjects,

        /// <summary>
        /// ACL of document.
        /// </summary>
        [EnumMember(Value = "OBJ_ACL")]
        AclsOnObjects,

        /// <summary>
        /// Roles of document.
        /// </summary>
        [EnumMember(Value = "OBJ_ACL_RL")]
        AclsRolesOnObjects,

        /// <summary>
        /// Links of documents.
        /// </summary>
        [EnumMember(Value = "OBJ_LNK")]
        LinksBetweenObjects,

        /// <summary>
        /// Document notifications.
        /// </summary>
        [EnumMember(Value = "OBJ_NTY")]
        NotificationsOnObjects,

        /// <summary>
        /// Document notes.
        /// </summary>
        [EnumMember(Value = "OBJ_NOT")]
        NotesOnObjects,

        /// <summary>
        /// Task (includes workflow task) on documents.
        /// </summary>
        [EnumMember(Value = "OBJ_TSK")]
        TasksOnObjects,

        /// <summary>
        /// Workflow task for WebToaster.
        /// </summary>
        [EnumMember(Value = "OBJ_WF_TSK")]
        WorkflowTasksOnObjects,

        /// <summary>
        /// Versions of document.
        /// </summary>
        [EnumMember(Value = "OBJ_VER")]
        VersionsOfObjects,

        /// <summary>
        /// Logs of document.
        /// </summary>
        [EnumMember(Value = "OBJ_LOG")]
        LogsOnObjects,

        /// <summary>
        /// Renditions of document.
        /// </summary>
        [EnumMember(Value = "OBJ_RND")]
        RenditionsOnObjects,

        /// <summary>
        /// Long Term Archive transfer.
        /// </summary>
        [EnumMember(Value = "OBJ_LTA")]
        LtaTransfer,

        /// <summary>
        /// Global bin.
        /// </summary>
        [EnumMember(Value = "ADM_BIN")]
        GlobalBin,

        /// <summary>
        /// Retentions.
        /// </summary>
        [EnumMember(Value = "ADM_RET")]
        Retentions,

        /// <summary>
        /// Concurrent connections.
        /// </summary>
        [EnumMember(Value = "ADM_CON")]
        ConcurrentConnections,

        /// <summary>
        /// Unlock account.
        /// </summary>
        [EnumMember(Value = "ADM_UNLOCK")]
        UnlockAccount,

        /// <summary>
        /// Server health.
        /// </summary>
        [EnumMember(Value = "ADM_HEALTH")]
        Health,

        /// <summary>
        /// Thumbnail settings
        /// </summary>
        [EnumMember(Value = "ADM_THBN")]
        ThumbnailSettings,

        /// <summary>
        /// Rendition settings
        /// </summary>
        [EnumMember(Value = "ADM_RNS")]
        RenditionSettings,

        /// <summary>
        /// XService Applications
        /// </summary>
        [EnumMember(Value = "ADM_XSA")]
        XserviceApplications,

        /// <summary>
        /// Email templates
        /// </summary>
        [EnumMember(Value = "EML_TEMPL")]
        EmailTemplate,
    }
}
