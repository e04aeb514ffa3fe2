#pragma warning disable 1591

namespace TorroVan.Messages {
	using TorroVan.LowLevel;
	using TorroVan.Types;
	using System;
	using System.Net.Sockets;
	using System.Xml.Serialization;
	using Newtonsoft.Json;
	using Newtonsoft.Json.Linq;
	
	[global::System.Serializable()]
	public partial class MSecurityRule : IMessage {
		/// <summary>
		/// Resource selection value for all resources.
		/// </summary>
		public static readonly int RESOURCESELECTION_ALL_RESOURCES = 0;
		/// <summary>
		/// Resource selection value for all administrative resources.
		/// </summary>
		public static readonly int RESOURCESELECTION_ALL_ADMIN_RESOURCES = 1;
		/// <summary>
		/// Resource selection value for one administrative resource.
		/// </summary>
		public static readonly int RESOURCESELECTION_ADMIN_RESOURCE = 2;
		/// <summary>
		/// Resource selection value for object resources.
		/// </summary>
		public static readonly int RESOURCESELECTION_OBJECT_RESOURCES = 3;
		/// <summary>
		/// Resource selection value for object class resources.
		/// </summary>
		public static readonly int RESOURCESELECTION_OBJECT_CLASS_RESOURCES = 4;
		/// <summary>
		/// Resource selection value for object type resources.
		/// </summary>
		public static readonly int RESOURCESELECTION_OBJECT_TYPE_RESOURCES = 5;
		/// <summary>
		/// All resources.
		/// </summary>
		public static readonly string RESOURCE_DATABASES = "ADM_DB";
		/// <summary>
		/// All resources.
		/// </summary>
		public static readonly string RESOURCE_SPACES = "ADM_SPA";
		/// <summary>
		/// [Delete user permission] is out of the scope of a space resource permission. The server always checks permission on the space resource based on the delete permission.
		/// To check if a user has the permission to delete a user, you need to verify the permission on the space resource itself and the permission on the users resource.
		/// </summary>
		public static readonly string RESOURCE_USERS = "ADM_USR";
		/// <summary>
		/// [Delete user index card permission] is out of the scope of a space resource permission. The server always checks permission on the space resource based on the delete permission.
		/// To check if a user has the permission to delete a user index card, you need to verify the permission on the space resource itself and the permission on the users index cards resource.
		/// </summary>
		public static readonly string RESOURCE_USERS_INDEX_CARD = "ADM_UCARD";
		/// <summary>
		/// All resources.
		/// </summary>
		public static readonly string RESOURCE_USER_GROUPS = "ADM_GRP";
		/// <summary>
		/// All resources.
		/// </summary>
		public static readonly string RESOURCE_ACCESS_CONTROL_LISTS = "ADM_ACL";
		/// <summary>
		/// [Delete model permission] is out of the scope of a space resource permission. The server always checks permission on the space resource based on the delete permission.
		/// To check if a user has the permission to delete a model, you need to verify the permission on the space resource itself and the permission on the models resource.
		/// </summary>
		public static readonly string RESOURCE_INDEX_MODELS = "ADM_MDL";
		/// <summary>
		/// All resources.
		/// </summary>
		public static readonly string RESOURCE_AUTHORITY_LISTS = "ADM_AUT";
		/// <summary>
		/// All resources.
		/// </summary>
		public static readonly string RESOURCE_EXTERNAL_TABLE_LISTS = "ADM_EXT";
		/// <summary>
		/// All resources.
		/// </summary>
		public static readonly string RESOURCE_LINK_CATEGORIES = "ADM_CAT";
		/// <summary>
		/// All resources.
		/// </summary>
		public static readonly string RESOURCE_OBJECT_CLASSES = "ADM_OCL";
		/// <summary>
		/// All resources.
		/// </summary>
		public static readonly string RESOURCE_OBJECT_TYPES = "ADM_OTY";
		/// <summary>
		/// All resources.
		/// </summary>
		public static readonly string RESOURCE_TASK_TYPES = "ADM_TTY";
		/// <summary>
		/// All resources.
		/// </summary>
		public static readonly string RESOURCE_LOGS = "ADM_LOG";
		/// <summary>
		/// [Delete reservation permission] is out of the scope of a space resource permission. The server always checks permission on the space resource based on the delete permission.
		/// To check if a user has the permission to delete a reservation, you need to verify the permission on the space resource itself and the permission on the reservations resource.
		/// </summary>
		public static readonly string RESOURCE_RESERVATIONS = "ADM_RES";
		/// <summary>
		/// [Delete index permission] is out of the scope of a space resource permission. The server always checks permission on the space resource based on the delete permission.
		/// To check if a user has the permission to delete an index, you need to verify the permission on the space resource itself and the permission on the indexes resource.
		/// </summary>
		public static readonly string RESOURCE_INDEXES = "ADM_IDX";
		/// <summary>
		/// [Delete notification permission] is out of the scope of a space resource permission. The server always checks permission on the space resource based on the delete permission.
		/// To check if a user has the permission to delete a notification, you need to verify the permission on the space resource itself and the permission on the notifications resource.
		/// </summary>
		public static readonly string RESOURCE_NOTIFICATIONS = "ADM_NOT";
		/// <summary>
		/// [Delete rendition permission] is out of the scope of a space resource permission. The server always checks permission on the space resource based on the delete permission.
		/// To check if a user has the permission to delete a rendition, you need to verify the permission on the space resource itself and the permission on the renditions resource.
		/// </summary>
		public static readonly string RESOURCE_RENDITIONS = "ADM_RND";
		/// <summary>
		/// All resources.
		/// </summary>
		public static readonly string RESOURCE_IMPORTS = "ADM_IMP";
		/// <summary>
		/// All resources.
		/// </summary>
		public static readonly string RESOURCE_IMPORT_BATCHES = "ADM_BAT";
		/// <summary>
		/// All resources.
		/// </summary>
		public static readonly string RESOURCE_JOBS = "ADM_JOB";
		/// <summary>
		/// All resources.
		/// </summary>
		public static readonly string RESOURCE_BARCODES = "ADM_BC";
		/// <summary>
		/// All resources.
		/// </summary>
		public static readonly string RESOURCE_THESAURI = "ADM_THE";
		/// <summary>
		/// [Delete retention definition permission] is out of the scope of a space resource permission. The server always checks permission on the space resource, based on the delete permission.
		/// To check if a user has the permission to delete a retention definition, you need to verify the permission on the space resource itself and the permission on the retention definitions resource.
		/// </summary>
		public static readonly string RESOURCE_RETENTIONDEFINITION = "ADM_RD";
		/// <summary>
		/// [Delete delegation definition permission] is out of the scope of a space resource permission. The server always checks permission on the space resource, based on the delete permission.
		/// To check if a user has the permission to delete a delegation definition, you need to verify the permission on the space resource itself and the permission on the delegation definitions resource.
		/// </summary>
		public static readonly string RESOURCE_DELEGATIONDEFINITION = "ADM_DD";
		/// <summary>
		/// [Delete delegation permission] is out of the scope of a space resource permission. The server always checks permission on the space resource, based on the delete permission.
		/// To check if a user has the permission to delete a delegation, you need to verify the permission on the space resource itself and the permission on the delegations resource.
		/// </summary>
		public static readonly string RESOURCE_DELEGATION = "ADM_DEL";
		/// <summary>
		/// [Delete lifecycle permission] is out of the scope of a space resource permission. The server always checks permission on the space resource, based on the delete permission.
		/// To check if a user has the permission to delete a lifecycle, you need to verify the permission on the space resource itself and the permission on the lifecycles resource.
		/// </summary>
		public static readonly string RESOURCE_LIFECYCLE = "ADM_LCY";
		/// <summary>
		/// [Delete workflow permission] is out of the scope of a space resource permission. The server always checks permission on the space resource, based on the delete permission.
		/// To check if a user has the permission to delete a workflow, you need to verify the permission on the space resource itself and the permission on the workflows resource.
		/// </summary>
		public static readonly string RESOURCE_WORKFLOW = "ADM_WKF";
		/// <summary>
		/// [Copy in the read space permission] is out of the scope of a space resource permission. The server always checks permission on the space resource, based on the copy permission.
		/// To check if a user has the permission to copy a LTA capture, you need to verify the permission on the space resource which is the source and the permission on the LTA resource.
		/// </summary>
		public static readonly string RESOURCE_LTA = "ADM_LTA";
		/// <summary>
		/// [Delete workflow execution permission] is out of the scope of a space and a workflow resource permission. The server always checks permission on the space and workflow resource, based on the delete permission.
		/// To check if a user has the permission to delete a workflow execution, you need to verify the permission on the space resource, the workflow resource and the permission on the workflow executions resource.
		/// </summary>
		public static readonly string RESOURCE_WORKFLOW_EXECUTION = "ADM_WFF_EX";
		/// <summary>
		/// [Delete workflow execution permission] is out of the scope of a space and a workflow resource permission. The server always checks permission on the space and workflow resource, based on the delete permission.
		/// To check if a user has the permission to force delete a workflow execution, you need to verify the permission on the space resource, the workflow resource and the permission on the workflow execution force delete resource.
		/// </summary>
		public static readonly string RESOURCE_WORKFLOW_EXECUTION_FORCE_DELETE = "ADM_WF_DEX";
		/// <summary>
		/// All resources.
		/// </summary>
		public static readonly string RESOURCE_OBJECTS = "OBJ";
		/// <summary>
		/// [Download object permission] is out of the scope of a space resource permission. The server always checks permission on the space resource, based on the read permission.
		/// To check if a user has the permission to download an object, you need to verify the permission on the space resource itself and the permission on the downloads on objects resource.
		/// </summary>
		public static readonly string RESOURCE_DOWNLOADS_ON_OBJECTS = "OBJ_DWL";
		/// <summary>
		/// [Print object permission] is out of the scope of a space resource permission. The server always checks permission on the space resource, based on the read permission.
		/// To check if a user has the permission to print an object, you need to verify the permission on the space resource itself and the permission on the printings on objects resource.
		/// </summary>
		public static readonly string RESOURCE_PRINTINGS_ON_OBJECTS = "OBJ_PRT";
		/// <summary>
		/// [Delete index card permission] is out of the scope of a space resource permission. The server always checks permission on the space resource, based on the delete permission.
		/// To check if a user has the permission to delete an index card, you need to verify the permission on the space resource itself and the permission on the index cards resource.
		/// </summary>
		public static readonly string RESOURCE_INDEX_CARDS_OF_OBJECTS = "OBJ_IDX";
		/// <summary>
		/// [Delete access control list permission] is out of the scope of a space resource permission. The server always checks permission on the space resource, based on the delete permission.
		/// To check if a user has the permission to delete an access control list, you need to verify the permission on the space resource itself and the permission on the access control lists resource.
		/// </summary>
		public static readonly string RESOURCE_ACLS_ON_OBJECTS = "OBJ_ACL";
		/// <summary>
		/// [Update access control list permission] is out of the scope of a space resource permission. The server always checks permission on the space resource, based on the update permission.
		/// To check if a user has the permission to update an access control list, you need to verify the permission on the space resource itself and the permission on the access control lists resource.
		/// </summary>
		public static readonly string RESOURCE_ACLS_ROLES_ON_OBJECTS = "OBJ_ACL_RL";
		/// <summary>
		/// [Delete link permission] is out of the scope of a space resource permission. The server always checks permission on the space resource, based on the delete permission.
		/// To check if a user has the permission to delete a link, you need to verify the permission on the space resource itself and the permission on the links between objects resource.
		/// </summary>
		public static readonly string RESOURCE_LINKS_BETWEEN_OBJECTS = "OBJ_LNK";
		/// <summary>
		/// [Delete notification permission] is out of the scope of a space resource permission. The server always checks permission on the space resource, based on the delete permission.
		/// To check if a user has the permission to delete a notification, you need to verify the permission on the space resource itself and the permission on the notifications on objects resource.
		/// </summary>
		public static readonly string RESOURCE_NOTIFICATIONS_ON_OBJECTS = "OBJ_NTY";
		/// <summary>
		/// [Delete note permission] is out of the scope of a space resource permission. The server always checks permission on the space resource, based on the delete permission.
		/// To check if a user has the permission to delete a note, you need to verify the permission on the space resource itself and the permission on the notes on objects resource.
		/// </summary>
		public static readonly string RESOURCE_NOTES_ON_OBJECTS = "OBJ_NOT";
		/// <summary>
		/// [Delete task permission] is out of the scope of a space resource permission. The server always checks permission on the space resource, based on the delete permission.
		/// To check if a user has the permission to delete a task, you need to verify the permission on the space resource itself and the permission on the tasks on objects resource.
		/// </summary>
		public static readonly string RESOURCE_TASKS_ON_OBJECTS = "OBJ_TSK";
		/// <summary>
		/// [Delete task permission] is out of the scope of a space and a workflow resource permission. The server always checks permission on the space and the workflow resource, based on the delete permission.
		/// To check if a user has the permission to delete a task, you need to verify the permission on the space resource, the workflow resource and the permission on the workflow tasks on objects resource.
		/// </summary>
		public static readonly string RESOURCE_WORKFLOW_TASKS_ON_OBJECTS = "OBJ_WF_TSK";
		/// <summary>
		/// [Download object permission] is out of the scope of a space resource permission. The server always checks permission on the space resource, based on the read permission.
		/// To check if a user has the permission to download an object, you need to verify the permission on the space resource itself and the permission on the versions of objects resource.
		/// </summary>
		public static readonly string RESOURCE_VERSIONS_OF_OBJECTS = "OBJ_VER";
		/// <summary>
		/// [Delete log permission] is out of the scope of a space resource permission. The server always checks permission on the space resource, based on the delete permission.
		/// To check if a user has the permission to delete a log, you need to verify the permission on the space resource itself and the permission on the logs on objects resource.
		/// </summary>
		public static readonly string RESOURCE_LOGS_ON_OBJECTS = "OBJ_LOG";
		/// <summary>
		/// [Delete rendition permission] is out of the scope of a space permission. The server always checks permission on the space resource, based on the delete permission.
		/// To check if a user has the permission to delete a rendition, you need to verify the permission on the space resource itself and the permission on the renditions on objects resource.
		/// </summary>
		public static readonly string RESOURCE_RENDITIONS_ON_OBJECTS = "OBJ_RND";
		/// <summary>
		/// [Transfer LTA permission] is out of the scope of a space resource permission. The server always checks permission on the space resource, based on the delete permission.
		/// To check if a user has the permission to transfer to LTA, you need to verify the permission on the space resource itself and the permission on the LTA transfer resource.
		/// </summary>
		public static readonly string RESOURCE_LTA_TRANSFER = "OBJ_LTA";
		/// <summary>
		/// [Read bin permission] is out of the scope of a space resource permission. The server always checks permission on the space resource, based on the read permission.
		/// To check if a user has the permission to read bin objects, you need to verify the permission on the space resource itself and the permission on the global bin resource.
		/// </summary>
		public static readonly string RESOURCE_GLOBAL_BIN = "ADM_BIN";
		/// <summary>
		/// [Delete retention permission] is out of the scope of a space resource permission. The server always checks permission on the space resource, based on the delete permission.
		/// To check if a user has the permission to delete retention, you need to verify the permission on the space resource itself and the permission on the retentions resource.
		/// </summary>
		public static readonly string RESOURCE_RETENTIONS = "ADM_RET";
		/// <summary>
		/// All resources.
		/// </summary>
		public static readonly string RESOURCE_CONCURRENT_CONNECTIONS = "ADM_CON";
		/// <summary>
		/// All resources.
		/// </summary>
		public static readonly string RESOURCE_UNLOCK_ACCOUNT = "ADM_UNLOCK";
		/// <summary>
		/// [Read health permission] is out of the scope of a space resource permission. The server always checks permission on the space resource, based on the read permission.
		/// To check if a user has the permission to read health status, you need to verify the permission on the space resource itself and the permission on the health resource.
		/// </summary>
		public static readonly string RESOURCE_HEALTH = "ADM_HEALTH";
		/// <summary>
		/// All resources.
		/// </summary>
		public static readonly string RESOURCE_THUMBNAIL_SETTINGS = "ADM_THBN";
		/// <summary>
		/// All resources.
		/// </summary>
		public static readonly string RESOURCE_RENDITION_SETTINGS = "ADM_RNS";
		/// <summary>
		/// All resources.
		/// </summary>
		public static readonly string RESOURCE_DASHBOARDS = "ADM_DASH";
		/// <summary>
		/// Array with all possibles values for Resource.
		/// </summary>
		public static readonly string[] ALL_RESOURCE = new string[] { RESOURCE_DATABASES, RESOURCE_SPACES, RESOURCE_USERS, RESOURCE_USERS_INDEX_CARD, RESOURCE_USER_GROUPS, RESOURCE_ACCESS_CONTROL_LISTS, RESOURCE_INDEX_MODELS, RESOURCE_AUTHORITY_LISTS, RESOURCE_EXTERNAL_TABLE_LISTS, RESOURCE_LINK_CATEGORIES, RESOURCE_OBJECT_CLASSES, RESOURCE_OBJECT_TYPES, RESOURCE_TASK_TYPES, RESOURCE_LOGS, RESOURCE_RESERVATIONS, RESOURCE_INDEXES, RESOURCE_NOTIFICATIONS, RESOURCE_RENDITIONS, RESOURCE_IMPORTS, RESOURCE_IMPORT_BATCHES, RESOURCE_JOBS, RESOURCE_BARCODES, RESOURCE_THESAURI, RESOURCE_RETENTIONDEFINITION, RESOURCE_DELEGATIONDEFINITION, RESOURCE_DELEGATION, RESOURCE_LIFECYCLE, RESOURCE_WORKFLOW, RESOURCE_LTA, RESOURCE_WORKFLOW_EXECUTION, RESOURCE_WORKFLOW_EXECUTION_FORCE_DELETE, RESOURCE_OBJECTS, RESOURCE_DOWNLOADS_ON_OBJECTS, RESOURCE_PRINTINGS_ON_OBJECTS, RESOURCE_INDEX_CARDS_OF_OBJECTS, RESOURCE_ACLS_ON_OBJECTS, RESOURCE_ACLS_ROLES_ON_OBJECTS, RESOURCE_LINKS_BETWEEN_OBJECTS, RESOURCE_NOTIFICATIONS_ON_OBJECTS, RESOURCE_NOTES_ON_OBJECTS, RESOURCE_TASKS_ON_OBJECTS, RESOURCE_WORKFLOW_TASKS_ON_OBJECTS, RESOURCE_VERSIONS_OF_OBJECTS, RESOURCE_LOGS_ON_OBJECTS, RESOURCE_RENDITIONS_ON_OBJECTS, RESOURCE_LTA_TRANSFER, RESOURCE_GLOBAL_BIN, RESOURCE_RETENTIONS, RESOURCE_CONCURRENT_CONNECTIONS, RESOURCE_UNLOCK_ACCOUNT, RESOURCE_HEALTH, RESOURCE_THUMBNAIL_SETTINGS, RESOURCE_RENDITION_SETTINGS, RESOURCE_DASHBOARDS};
		/// <summary>
		/// The create action with the create permission granted.
		/// </summary>
		public static readonly string CREATEPERMISSION_GRANT = "G";
		/// <summary>
		/// The create action with no specified permission.
		/// </summary>
		public static readonly string CREATEPERMISSION_UNSPECIFIED = "U";
		/// <summary>
		/// The create action with the create permission denied.
		/// </summary>
		public static readonly string CREATEPERMISSION_DENY = "D";
		/// <summary>
		/// Array with all possibles values for CreatePermission.
		/// </summary>
		public static readonly string[] ALL_CREATEPERMISSION = new string[] { CREATEPERMISSION_GRANT, CREATEPERMISSION_UNSPECIFIED, CREATEPERMISSION_DENY};
		/// <summary>
		/// The read action with the read permission granted.
		/// </summary>
		public static readonly string READPERMISSION_GRANT = "G";
		/// <summary>
		/// The read action with no specified permission.
		/// </summary>
		public static readonly string READPERMISSION_UNSPECIFIED = "U";
		/// <summary>
		/// The read action with the read permission denied.
		/// </summary>
		public static readonly string READPERMISSION_DENY = "D";
		/// <summary>
		/// Array with all possibles values for ReadPermission.
		/// </summary>
		public static readonly string[] ALL_READPERMISSION = new string[] { READPERMISSION_GRANT, READPERMISSION_UNSPECIFIED, READPERMISSION_DENY};
		/// <summary>
		/// The update action with the update permission granted.
		/// </summary>
		public static readonly string UPDATEPERMISSION_GRANT = "G";
		/// <summary>
		/// The update action with no specified permission.
		/// </summary>
		public static readonly string UPDATEPERMISSION_UNSPECIFIED = "U";
		/// <summary>
		/// The update action with the update permission denied.
		/// </summary>
		public static readonly string UPDATEPERMISSION_DENY = "D";
		/// <summary>
		/// Array with all possibles values for UpdatePermission.
		/// </summary>
		public static readonly string[] ALL_UPDATEPERMISSION = new string[] { UPDATEPERMISSION_GRANT, UPDATEPERMISSION_UNSPECIFIED, UPDATEPERMISSION_DENY};
		/// <summary>
		/// The delete action with the delete permission granted.
		/// </summary>
		public static readonly string DELETEPERMISSION_GRANT = "G";
		/// <summary>
		/// The delete action with no specified permission.
		/// </summary>
		public static readonly string DELETEPERMISSION_UNSPECIFIED = "U";
		/// <summary>
		/// The delete action with the delete permission denied.
		/// </summary>
		public static readonly string DELETEPERMISSION_DENY = "D";
		/// <summary>
		/// Array with all possibles values for DeletePermission.
		/// </summary>
		public static readonly string[] ALL_DELETEPERMISSION = new string[] { DELETEPERMISSION_GRANT, DELETEPERMISSION_UNSPECIFIED, DELETEPERMISSION_DENY};
		/// <summary>
		/// The move action with the move permission granted.
		/// </summary>
		public static readonly string MOVEPERMISSION_GRANT = "G";
		/// <summary>
		/// The move action with no specified permission.
		/// </summary>
		public static readonly string MOVEPERMISSION_UNSPECIFIED = "U";
		/// <summary>
		/// The move action with the move permission denied.
		/// </summary>
		public static readonly string MOVEPERMISSION_DENY = "D";
		/// <summary>
		/// Array with all possibles values for MovePermission.
		/// </summary>
		public static readonly string[] ALL_MOVEPERMISSION = new string[] { MOVEPERMISSION_GRANT, MOVEPERMISSION_UNSPECIFIED, MOVEPERMISSION_DENY};
		/// <summary>
		/// The execute action with the execute permission granted.
		/// </summary>
		public static readonly string EXECUTEPERMISSION_GRANT = "G";
		/// <summary>
		/// The execute action with no specified permission.
		/// </summary>
		public static readonly string EXECUTEPERMISSION_UNSPECIFIED = "U";
		/// <summary>
		/// The execute action with the execute permission denied.
		/// </summary>
		public static readonly string EXECUTEPERMISSION_DENY = "D";
		/// <summary>
		/// Array with all possibles values for ExecutePermission.
		/// </summary>
		public static readonly string[] ALL_EXECUTEPERMISSION = new string[] { EXECUTEPERMISSION_GRANT, EXECUTEPERMISSION_UNSPECIFIED, EXECUTEPERMISSION_DENY};
		/// <summary>
		/// Selects which kind of resource the rule targets and must hold one of the
		/// RESOURCESELECTION_ values (0 to 5). It decides which of Resource, ObjectClass and
		/// ObjectType the rule reads, so changing it without matching those fields changes what the
		/// rule covers.
		/// </summary>
		[JsonProperty(PropertyName = "resourceSelection")]
		public int ResourceSelection;
		/// <summary>
		/// The resource the permissions apply to.
		/// </summary>
		[JsonProperty(PropertyName = "resource")]
		public string Resource;
		/// <summary>
		/// The permissions only apply to objects of that object class.
		/// </summary>
		[JsonProperty(PropertyName = "objectClass")]
		public MCode ObjectClass;
		/// <summary>
		/// The permissions only apply to objects of that object type.
		/// </summary>
		[JsonProperty(PropertyName = "objectType")]
		public MCode ObjectType;
		/// <summary>
		/// Applies to the create action and specifies if the permission is granted, denied or not specified.
		/// </summary>
		[JsonProperty(PropertyName = "createPermission")]
		public string CreatePermission;
		/// <summary>
		/// Applies to the read action and specifies if the permission is granted, denied or not specified.
		/// </summary>
		[JsonProperty(PropertyName = "readPermission")]
		public string ReadPermission;
		/// <summary>
		/// Applies to the update action and specifies if the permission is granted, denied or not specified.
		/// </summary>
		[JsonProperty(PropertyName = "updatePermission")]
		public string UpdatePermission;
		/// <summary>
		/// Applies to the delete action and specifies if the permission is granted, denied or not specified.
		/// </summary>
		[JsonProperty(PropertyName = "deletePermission")]
		public string DeletePermission;
		/// <summary>
		/// Applies to the move action and specifies if the permission is granted, denied or not specified.
		/// </summary>
		[JsonProperty(PropertyName = "movePermission")]
		public string MovePermission;
		/// <summary>
		/// Applies to the execute action and specifies if the permission is granted, denied or not specified.
		/// </summary>
		[JsonProperty(PropertyName = "executePermission")]
		public string ExecutePermission;
		
		/// <summary>
		/// Creates an empty rule whose permission fields start as null, not as the unspecified
		/// value "U", so a caller must set each permission it wants sent.
		/// </summary>
		public MSecurityRule() {
			this.InitializeSpecificFields();
		}
		
		/// <summary>
		/// Builds a copy of another rule; toCopy must not be null. Strings and the int are copied
		/// as values, and the two MCode fields are rebuilt as new objects, so the copy can be
		/// edited without touching the source.
		/// </summary>
		public MSecurityRule(MSecurityRule toCopy) {
			this.ResourceSelection = toCopy.ResourceSelection;
			this.Resource = toCopy.Resource;
			// Activator.CreateInstance uses the runtime type of the value, so a subclass of MCode
			// is copied as that subclass rather than cut down to MCode. That type must offer a
			// public constructor taking one instance of itself, or this line throws.
			this.ObjectClass = toCopy.ObjectClass != null? (MCode)Activator.CreateInstance(toCopy.ObjectClass.GetType(), new object[] { toCopy.ObjectClass }): null;
			// Same rule as ObjectClass: a null stays null, and any other value becomes a new
			// instance of its own runtime type.
			this.ObjectType = toCopy.ObjectType != null? (MCode)Activator.CreateInstance(toCopy.ObjectType.GetType(), new object[] { toCopy.ObjectType }): null;
			// The six permission strings each hold one of "G", "U" or "D". The same letters serve
			// every action, so the ALL_ arrays for the actions have equal contents.
			this.CreatePermission = toCopy.CreatePermission;
			this.ReadPermission = toCopy.ReadPermission;
			this.UpdatePermission = toCopy.UpdatePermission;
			this.DeletePermission = toCopy.DeletePermission;
			this.MovePermission = toCopy.MovePermission;
			this.ExecutePermission = toCopy.ExecutePermission;
		}
		
		/// <summary>
		/// Virtual so that subclasses can chain their own setup after this one. The method has no
		/// fields of its own to set up here.
		/// </summary>
		public virtual void Initialize() {
			this.InitializeSpecificFields();
		}
		
		/// <summary>
		/// Has no body because this message has no fields that need a default. The constructor and
		/// Initialize both call it, so any default added here applies on both paths.
		/// </summary>
		private void InitializeSpecificFields() {
		}
	}
}
#pragma warning restore 1591
