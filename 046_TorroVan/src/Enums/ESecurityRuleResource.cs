/*
 * Resources that security rules apply to are each exchanged in JSON as an uppercase code. Codes
 * starting with ADM_ name administrative areas and codes starting with OBJ name actions on
 * objects. Several members, such as GlobalBin and Retentions, are declared after the OBJ group but
 * keep ADM_ codes.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace TorroVan.Enums
{
  [JsonConverter(typeof(StringEnumConverter))]
  public enum ESecurityRuleResource
  {
    /// <summary>
    /// Integer values follow declaration order, so inserting a member in the middle renumbers every
    /// later member while the JSON codes stay the same.
    /// </summary>
    [EnumMember(Value = "ADM_DB")]
    Databases,
    [EnumMember(Value = "ADM_SPA")]
    Spaces,
    [EnumMember(Value = "ADM_USR")]
    Users,
    [EnumMember(Value = "ADM_UCARD")]
    UsersIndexCard,
    [EnumMember(Value = "ADM_GRP")]
    UserGroups,
    [EnumMember(Value = "ADM_ACL")]
    AccessControlLists,
    [EnumMember(Value = "ADM_MDL")]
    IndexModels,
    [EnumMember(Value = "ADM_AUT")]
    AuthorityLists,
    [EnumMember(Value = "ADM_EXT")]
    ExternalTableLists,
    [EnumMember(Value = "ADM_CAT")]
    LinkCategories,
    [EnumMember(Value = "ADM_OCL")]
    ObjectClasses,
    [EnumMember(Value = "ADM_OTY")]
    ObjectTypes,
    [EnumMember(Value = "ADM_TTY")]
    TaskTypes,
    [EnumMember(Value = "ADM_LOG")]
    Logs,
    [EnumMember(Value = "ADM_RES")]
    Reservations,
    [EnumMember(Value = "ADM_IDX")]
    Indexes,
    [EnumMember(Value = "ADM_NOT")]
    Notifications,
    [EnumMember(Value = "ADM_RND")]
    Renditions,
    [EnumMember(Value = "ADM_IMP")]
    Imports,
    [EnumMember(Value = "ADM_BAT")]
    ImportBatches,
    [EnumMember(Value = "ADM_JOB")]
    Jobs,
    [EnumMember(Value = "ADM_BC")]
    Barcodes,
    [EnumMember(Value = "ADM_THE")]
    Thesauri,
    /// <summary>
    /// Retentiondefinition and Delegationdefinition are used with the spelling shown; their codes
    /// are ADM_RD and ADM_DD.
    /// </summary>
    [EnumMember(Value = "ADM_RD")]
    Retentiondefinition,
    [EnumMember(Value = "ADM_DD")]
    Delegationdefinition,
    [EnumMember(Value = "ADM_DEL")]
    Delegation,
    [EnumMember(Value = "ADM_LCY")]
    Lifecycle,
    [EnumMember(Value = "ADM_WKF")]
    Workflow,
    [EnumMember(Value = "ADM_LTA")]
    Lta,
    /// <summary>
    /// WorkflowExecution and WorkflowExecutionForceDelete have the codes ADM_WFF_EX and ADM_WF_DEX;
    /// JSON carries these strings, not the member names.
    /// </summary>
    [EnumMember(Value = "ADM_WFF_EX")]
    WorkflowExecution,
    [EnumMember(Value = "ADM_WF_DEX")]
    WorkflowExecutionForceDelete,
    /// <summary>
    /// Objects uses the bare OBJ code, and each object-level member after it adds a suffix after
    /// OBJ_.
    /// </summary>
    [EnumMember(Value = "OBJ")]
    Objects,
    [EnumMember(Value = "OBJ_DWL")]
    DownloadsOnObjects,
    [EnumMember(Value = "OBJ_PRT")]
    PrintingsOnObjects,
    [EnumMember(Value = "OBJ_IDX")]
    IndexCardsOfObjects,
    [EnumMember(Value = "OBJ_ACL")]
    AclsOnObjects,
    [EnumMember(Value = "OBJ_ACL_RL")]
    AclsRolesOnObjects,
    [EnumMember(Value = "OBJ_LNK")]
    LinksBetweenObjects,
    [EnumMember(Value = "OBJ_NTY")]
    NotificationsOnObjects,
    [EnumMember(Value = "OBJ_NOT")]
    NotesOnObjects,
    [EnumMember(Value = "OBJ_TSK")]
    TasksOnObjects,
    [EnumMember(Value = "OBJ_WF_TSK")]
    WorkflowTasksOnObjects,
    [EnumMember(Value = "OBJ_VER")]
    VersionsOfObjects,
    [EnumMember(Value = "OBJ_LOG")]
    LogsOnObjects,
    [EnumMember(Value = "OBJ_RND")]
    RenditionsOnObjects,
    /// <summary>
    /// LtaTransfer is coded OBJ_LTA, while the Lta member above uses ADM_LTA.
    /// </summary>
    [EnumMember(Value = "OBJ_LTA")]
    LtaTransfer,
    [EnumMember(Value = "ADM_BIN")]
    GlobalBin,
    [EnumMember(Value = "ADM_RET")]
    Retentions,
    [EnumMember(Value = "ADM_CON")]
    ConcurrentConnections,
    [EnumMember(Value = "ADM_UNLOCK")]
    UnlockAccount,
    [EnumMember(Value = "ADM_HEALTH")]
    Health,
    [EnumMember(Value = "ADM_THBN")]
    ThumbnailSettings,
    [EnumMember(Value = "ADM_RNS")]
    RenditionSettings,
    /// <summary>
    /// Dashboards is last, so members appended after it leave all existing integer values
    /// unchanged.
    /// </summary>
    [EnumMember(Value = "ADM_DASH")]
    Dashboards
  }
}
