#if !SILVERLIGHT
using System;
using System.Collections.Generic;

namespace TorroVan.Security
{
	public class BaseRight
	{
		// ReSharper disable InconsistentNaming
		public static readonly BaseRight CREATE = new BaseRight("C");
		public static readonly BaseRight READ = new BaseRight("R");
		public static readonly BaseRight UPDATE = new BaseRight("U");
		public static readonly BaseRight DELETE = new BaseRight("D");
		public static readonly BaseRight MOVE = new BaseRight("M");
		public static readonly BaseRight EXECUTE = new BaseRight("E");

		public static readonly BaseRight[] ALL = new[]{
		                                   	CREATE, READ, UPDATE, DELETE, MOVE, EXECUTE
		                                   };

		public static readonly Dictionary<string, BaseRight[]> RIGHTS_FOR_RESSOURCES = new Dictionary<string, BaseRight[]>();

		static BaseRight()
		{
			RIGHTS_FOR_RESSOURCES.Add(BaseResource.DATABASES.Code, new[] {READ, UPDATE});
			RIGHTS_FOR_RESSOURCES.Add(BaseResource.SPACES.Code, new[] {CREATE, READ, UPDATE, DELETE});
			RIGHTS_FOR_RESSOURCES.Add(BaseResource.USERS.Code, new[] {CREATE, READ, UPDATE, DELETE});
			RIGHTS_FOR_RESSOURCES.Add(BaseResource.USER_GROUPS.Code, new[] {CREATE, READ, UPDATE, DELETE});
			RIGHTS_FOR_RESSOURCES.Add(BaseResource.ACCESS_CONTROL_LISTS.Code, new[]{CREATE, READ, UPDATE, DELETE});
			RIGHTS_FOR_RESSOURCES.Add(BaseResource.BARCODES.Code, new[] {CREATE, READ, UPDATE, DELETE});
			RIGHTS_FOR_RESSOURCES.Add(BaseResource.THESAURI.Code, new[] {CREATE, READ, UPDATE, DELETE});
			RIGHTS_FOR_RESSOURCES.Add(BaseResource.INDEX_MODELS.Code, new[] {CREATE, READ, UPDATE, DELETE});
			RIGHTS_FOR_RESSOURCES.Add(BaseResource.INDEXES.Code, new[] {CREATE, READ, UPDATE, DELETE});
			RIGHTS_FOR_RESSOURCES.Add(BaseResource.RENDITIONS.Code, new[] {CREATE, READ, UPDATE, DELETE});
			RIGHTS_FOR_RESSOURCES.Add(BaseResource.AUTHORITY_LISTS.Code, new[] {CREATE, READ, UPDATE, DELETE});
			RIGHTS_FOR_RESSOURCES.Add(BaseResource.LINK_CATEGORIES.Code, new[] {CREATE, READ, UPDATE, DELETE});
			RIGHTS_FOR_RESSOURCES.Add(BaseResource.TASK_TYPES.Code, new[] {CREATE, READ, UPDATE, DELETE});
			RIGHTS_FOR_RESSOURCES.Add(BaseResource.LOGS.Code, new[] {READ, UPDATE, DELETE});
			RIGHTS_FOR_RESSOURCES.Add(BaseResource.RESERVATIONS.Code, new[] {CREATE, UPDATE, DELETE});
			RIGHTS_FOR_RESSOURCES.Add(BaseResource.IMPORTS.Code, new[] {CREATE, READ, UPDATE, DELETE, EXECUTE});
			RIGHTS_FOR_RESSOURCES.Add(BaseResource.JOBS.Code, new[] {CREATE, READ, UPDATE, DELETE, EXECUTE});
			RIGHTS_FOR_RESSOURCES.Add(BaseResource.OBJECTS.Code, new[] {CREATE, READ, UPDATE, DELETE, MOVE});
			RIGHTS_FOR_RESSOURCES.Add(BaseResource.ACLS_ON_OBJECTS.Code, new[] {READ, UPDATE});
			RIGHTS_FOR_RESSOURCES.Add(BaseResource.INDEX_CARDS_OF_OBJECTS.Code, new[] {READ, UPDATE});
			RIGHTS_FOR_RESSOURCES.Add(BaseResource.LINKS_BETWEEN_OBJECTS.Code, new[] {CREATE, READ, DELETE});
			RIGHTS_FOR_RESSOURCES.Add(BaseResource.LOGS_ON_OBJECTS.Code, new[] {CREATE, READ, DELETE});
			RIGHTS_FOR_RESSOURCES.Add(BaseResource.NOTES_ON_OBJECTS.Code, new[] {CREATE, READ, UPDATE, DELETE});
			RIGHTS_FOR_RESSOURCES.Add(BaseResource.NOTIFICATIONS_ON_OBJECTS.Code, new[] {CREATE, READ, UPDATE, DELETE});
			RIGHTS_FOR_RESSOURCES.Add(BaseResource.OBJECT_TYPES.Code, new[] {CREATE, READ, UPDATE, DELETE});
			RIGHTS_FOR_RESSOURCES.Add(BaseResource.TASKS_ON_OBJECTS.Code, new[] {CREATE, READ, UPDATE, DELETE});
			RIGHTS_FOR_RESSOURCES.Add(BaseResource.VERSIONS_OF_OBJECTS.Code, new[] {CREATE, READ, UPDATE, DELETE});
		}
		// ReSharper restore InconsistentNaming

		//-----------------------------------------------------------------------------------------
		private string code;
		public string Code
		{
			get { return code; }
		}

		//-----------------------------------------------------------------------------------------
		public static BaseRight GetFromCode(string code)
		{
			foreach (BaseRight value in ALL)
			{
				if (value.Code == code)
				{
					return value;
				}
			}
			throw new Exception("Unknown base right '" + code + "'");
		}

		//-----------------------------------------------------------------------------------------
		public BaseRight(string code)
		{
			this.code = code;
		}
	}
}
#endif
