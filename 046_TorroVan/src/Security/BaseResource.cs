#if !SILVERLIGHT
using System;

using TorroVan.Messages;

namespace TorroVan.Security
{
	public class BaseResource
	{
		// ReSharper disable InconsistentNaming
		public static readonly BaseResource DATABASES = new BaseResource(TorroVan.Messages.MSecurityRule.RESOURCE_DATABASES);
		public static readonly BaseResource SPACES = new BaseResource(TorroVan.Messages.MSecurityRule.RESOURCE_SPACES);
		public static readonly BaseResource USERS = new BaseResource(TorroVan.Messages.MSecurityRule.RESOURCE_USERS);
		public static readonly BaseResource USER_CARD = new BaseResource(TorroVan.Messages.MSecurityRule.RESOURCE_USERS_INDEX_CARD);
		public static readonly BaseResource USER_GROUPS = new BaseResource(TorroVan.Messages.MSecurityRule.RESOURCE_USER_GROUPS);
		public static readonly BaseResource ACCESS_CONTROL_LISTS = new BaseResource(TorroVan.Messages.MSecurityRule.RESOURCE_ACCESS_CONTROL_LISTS);
		public static readonly BaseResource DELEGATION_DEFINITIONS = new BaseResource(TorroVan.Messages.MSecurityRule.RESOURCE_DELEGATIONDEFINITION);
		public static readonly BaseResource DELEGATIONS = new BaseResource(TorroVan.Messages.MSecurityRule.RESOURCE_DELEGATION);
		public static readonly BaseResource OBJECT_TYPES = new BaseResource(TorroVan.Messages.MSecurityRule.RESOURCE_OBJECT_TYPES);
		public static readonly BaseResource OBJECT_CLASSES = new BaseResource(TorroVan.Messages.MSecurityRule.RESOURCE_OBJECT_CLASSES);
		public static readonly BaseResource INDEX_MODELS = new BaseResource(TorroVan.Messages.MSecurityRule.RESOURCE_INDEX_MODELS);
		public static readonly BaseResource INDEXES = new BaseResource(TorroVan.Messages.MSecurityRule.RESOURCE_INDEXES);
		public static readonly BaseResource NOTIFICATIONS = new BaseResource(TorroVan.Messages.MSecurityRule.RESOURCE_NOTIFICATIONS);
		public static readonly BaseResource RENDITIONS = new BaseResource(TorroVan.Messages.MSecurityRule.RESOURCE_RENDITIONS);
		public static readonly BaseResource AUTHORITY_LISTS = new BaseResource(TorroVan.Messages.MSecurityRule.RESOURCE_AUTHORITY_LISTS);
		public static readonly BaseResource EXTERNAL_TABLE_LISTS = new BaseResource(TorroVan.Messages.MSecurityRule.RESOURCE_EXTERNAL_TABLE_LISTS);
		public static readonly BaseResource LINK_CATEGORIES = new BaseResource(TorroVan.Messages.MSecurityRule.RESOURCE_LINK_CATEGORIES);
		public static readonly BaseResource THESAURI = new BaseResource(TorroVan.Messages.MSecurityRule.RESOURCE_THESAURI);
		public static readonly BaseResource TASK_TYPES = new BaseResource(TorroVan.Messages.MSecurityRule.RESOURCE_TASK_TYPES);
		public static readonly BaseResource LOGS = new BaseResource(TorroVan.Messages.MSecurityRule.RESOURCE_LOGS);
		public static readonly BaseResource RESERVATIONS = new BaseResource(TorroVan.Messages.MSecurityRule.RESOURCE_RESERVATIONS);
		public static readonly BaseResource RETENTIONS = new BaseResource(TorroVan.Messages.MSecurityRule.RESOURCE_RETENTIONS);
		public static readonly BaseResource IMPORT_BATCHES = new BaseResource(TorroVan.Messages.MSecurityRule.RESOURCE_IMPORT_BATCHES);
		public static readonly BaseResource IMPORTS = new BaseResource(TorroVan.Messages.MSecurityRule.RESOURCE_IMPORTS);
		public static readonly BaseResource JOBS = new BaseResource(TorroVan.Messages.MSecurityRule.RESOURCE_JOBS);
		public static readonly BaseResource BARCODES = new BaseResource(TorroVan.Messages.MSecurityRule.RESOURCE_BARCODES);
		public static readonly BaseResource GLOBAL_BIN = new BaseResource(TorroVan.Messages.MSecurityRule.RESOURCE_GLOBAL_BIN);
		public static readonly BaseResource CONCURENT_CONNECTIONS = new BaseResource(TorroVan.Messages.MSecurityRule.RESOURCE_CONCURRENT_CONNECTIONS);
		public static readonly BaseResource UNLOCK_ACCOUNT = new BaseResource(TorroVan.Messages.MSecurityRule.RESOURCE_UNLOCK_ACCOUNT);
		public static readonly BaseResource HEALTH_CENTER = new BaseResource(TorroVan.Messages.MSecurityRule.RESOURCE_HEALTH);
		public static readonly BaseResource LTA = new BaseResource(TorroVan.Messages.MSecurityRule.RESOURCE_LTA);
		public static readonly BaseResource WORKFLOW_EXECUTION = new BaseResource(TorroVan.Messages.MSecurityRule.RESOURCE_WORKFLOW_EXECUTION);
		public static readonly BaseResource WORKFLOW_EXECUTION_FORCE_DELETE = new BaseResource(TorroVan.Messages.MSecurityRule.RESOURCE_WORKFLOW_EXECUTION_FORCE_DELETE);

        // related to type
		public static readonly BaseResource OBJECTS = new BaseResource(TorroVan.Messages.MSecurityRule.RESOURCE_OBJECTS);
		public static readonly BaseResource DOWNLOADS_ON_OBJECTS = new BaseResource(TorroVan.Messages.MSecurityRule.RESOURCE_DOWNLOADS_ON_OBJECTS);
		public static readonly BaseResource PRINTINGS_ON_OBJECTS = new BaseResource(TorroVan.Messages.MSecurityRule.RESOURCE_PRINTINGS_ON_OBJECTS);
		public static readonly BaseResource ACLS_ON_OBJECTS = new BaseResource(TorroVan.Messages.MSecurityRule.RESOURCE_ACLS_ON_OBJECTS);
		public static readonly BaseResource ACLS_ROLES_ON_OBJECTS = new BaseResource(TorroVan.Messages.MSecurityRule.RESOURCE_ACLS_ROLES_ON_OBJECTS);
		public static readonly BaseResource INDEX_CARDS_OF_OBJECTS = new BaseResource(TorroVan.Messages.MSecurityRule.RESOURCE_INDEX_CARDS_OF_OBJECTS);
		public static readonly BaseResource LINKS_BETWEEN_OBJECTS = new BaseResource(TorroVan.Messages.MSecurityRule.RESOURCE_LINKS_BETWEEN_OBJECTS);
		public static readonly BaseResource LOGS_ON_OBJECTS = new BaseResource(TorroVan.Messages.MSecurityRule.RESOURCE_LOGS_ON_OBJECTS);
		public static readonly BaseResource NOTES_ON_OBJECTS = new BaseResource(TorroVan.Messages.MSecurityRule.RESOURCE_NOTES_ON_OBJECTS);
		public static readonly BaseResource NOTIFICATIONS_ON_OBJECTS = new BaseResource(TorroVan.Messages.MSecurityRule.RESOURCE_NOTIFICATIONS_ON_OBJECTS);
		public static readonly BaseResource TASKS_ON_OBJECTS = new BaseResource(TorroVan.Messages.MSecurityRule.RESOURCE_TASKS_ON_OBJECTS);
		public static readonly BaseResource WORKFLOW_TASKS_ON_OBJECTS = new BaseResource(TorroVan.Messages.MSecurityRule.RESOURCE_WORKFLOW_TASKS_ON_OBJECTS);
		public static readonly BaseResource VERSIONS_OF_OBJECTS = new BaseResource(TorroVan.Messages.MSecurityRule.RESOURCE_VERSIONS_OF_OBJECTS);
		public static readonly BaseResource RETENTION_DEFINITION = new BaseResource(TorroVan.Messages.MSecurityRule.RESOURCE_RETENTIONDEFINITION);
		public static readonly BaseResource LIFECYCLE = new BaseResource(TorroVan.Messages.MSecurityRule.RESOURCE_LIFECYCLE);
		public static readonly BaseResource WORKFLOW = new BaseResource(TorroVan.Messages.MSecurityRule.RESOURCE_WORKFLOW);
		public static readonly BaseResource RENDITIONS_ON_OBJECTS = new BaseResource(TorroVan.Messages.MSecurityRule.RESOURCE_RENDITIONS_ON_OBJECTS);
		public static readonly BaseResource LTA_TRANSFER = new BaseResource(TorroVan.Messages.MSecurityRule.RESOURCE_LTA_TRANSFER);

		public static readonly BaseResource[] ALL = new[]{
		                                   	DATABASES, SPACES, USERS, USER_CARD, USER_GROUPS, ACCESS_CONTROL_LISTS,
                                            DELEGATION_DEFINITIONS, DELEGATIONS,
		                                   	OBJECT_TYPES, OBJECT_CLASSES, INDEX_MODELS, INDEXES, NOTIFICATIONS, RENDITIONS, AUTHORITY_LISTS,
		                                   	EXTERNAL_TABLE_LISTS, LINK_CATEGORIES,
		                                   	THESAURI, TASK_TYPES, LOGS, RESERVATIONS, RETENTIONS, IMPORT_BATCHES, IMPORTS, JOBS,
		                                   	BARCODES, GLOBAL_BIN, CONCURENT_CONNECTIONS, UNLOCK_ACCOUNT, HEALTH_CENTER,
		                                   	LTA, WORKFLOW_EXECUTION, WORKFLOW_EXECUTION_FORCE_DELETE,
		                                   	OBJECTS, DOWNLOADS_ON_OBJECTS, PRINTINGS_ON_OBJECTS, ACLS_ON_OBJECTS, ACLS_ROLES_ON_OBJECTS,
		                                   	INDEX_CARDS_OF_OBJECTS, LINKS_BETWEEN_OBJECTS, LOGS_ON_OBJECTS, NOTES_ON_OBJECTS, NOTIFICATIONS_ON_OBJECTS,
		                                   	TASKS_ON_OBJECTS, WORKFLOW_TASKS_ON_OBJECTS, VERSIONS_OF_OBJECTS, RETENTION_DEFINITION,
		                                   	LIFECYCLE, WORKFLOW, RENDITIONS_ON_OBJECTS, LTA_TRANSFER
		                                   };
		// ReSharper restore InconsistentNaming
		public static readonly BaseResource[] OBJECT_TYPE_RELATED = new[]{
		                                   	OBJECTS, DOWNLOADS_ON_OBJECTS, PRINTINGS_ON_OBJECTS, ACLS_ON_OBJECTS, ACLS_ROLES_ON_OBJECTS,
		                                   	INDEX_CARDS_OF_OBJECTS, LINKS_BETWEEN_OBJECTS, LOGS_ON_OBJECTS, NOTES_ON_OBJECTS, NOTIFICATIONS_ON_OBJECTS,
		                                   	TASKS_ON_OBJECTS, WORKFLOW_TASKS_ON_OBJECTS, VERSIONS_OF_OBJECTS, RENDITIONS_ON_OBJECTS, LTA_TRANSFER
		                                   };
                                            
		//-----------------------------------------------------------------------------------------
		private string code;
		public string Code
		{
			get { return code; }
		}

		//-----------------------------------------------------------------------------------------
		public static BaseResource GetFromCode(string code)
		{
			foreach (BaseResource value in ALL)
			{
				if (value.Code == code)
				{
					return value;
				}
			}
			throw new Exception("Unknown base resource '" + code + "'");
		}

		//-----------------------------------------------------------------------------------------
		public BaseResource(string code)
		{
			this.code = code;
		}

		//-----------------------------------------------------------------------------------------
		public static bool isResourceObjectRelated(BaseResource resource)
		{
			foreach (BaseResource res in OBJECT_TYPE_RELATED)
			{
				if (resource.Equals(res))
				{
					return true;
				}
			}
			return false;
		}
	}
}
#endif
