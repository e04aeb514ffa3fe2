/*
 * Groups usage queries over database objects. Most methods count how often a concept, entry,
 * object, type, class or link category is used, and the last two return lists of rules and codes.
 * Every call is a GET under /dcobjecttools with exactly one query parameter, and the name of that
 * parameter changes from method to method. No state is shared, so the queries can run in any
 * order.
 */
using System.Collections.Generic;
using System;
using TorroVan.LowLevel;
using TorroVan.Messages;
using TorroVan.Types;
using Uri = System.Uri;
using Exception = System.Exception;
using NW = System.Net;
using IO = System.IO;

namespace TorroVan.Services.API
{
	public class DCObjectTools
	{
		/// <summary>
		/// Private constructor, so the class only holds static calls.
		/// </summary>
		private DCObjectTools() { }

		/// <summary>
		/// The criteria object goes in a query value named "criteria", with the two arrays pairing
		/// name and value by position; the count comes back as an MLong.
		/// </summary>
		public static MLong
			  CountConceptUsedInIndexCard
			  (  MIndexCardConceptSearchCriteria criteria_, Connection connection_)
			=> connection_.SendGet<MLong>
				($"/database/code({{database}})/dcobjecttools/conceptusedinindexcard", new string[] {}
				, new TorroVan.LowLevel.IMessage [] { },new string [] { "criteria" }
				, new TorroVan.LowLevel.IMessage [] { criteria_});

		/// <summary>
		/// Same shape as CountConceptUsedInIndexCard, but it takes authority list entry criteria
		/// and uses the entryusedinindexcard route.
		/// </summary>
		public static MLong
			CountEntryUsedInIndexCard
			  (  MIndexCardAuthorityListEntrySearchCriteria criteria_, Connection connection_)
			=> connection_.SendGet<MLong>
				($"/database/code({{database}})/dcobjecttools/entryusedinindexcard", new string[] {}
				, new TorroVan.LowLevel.IMessage [] { },new string [] { "criteria" }
				, new TorroVan.LowLevel.IMessage [] { criteria_});

		/// <summary>
		/// Sends the object code as the single query value named "object".
		/// </summary>
		public static MLong
			  CountObjectUsedInIndexCard
			  (  MCode object_, Connection connection_)
			=> connection_.SendGet<MLong>
				($"/database/code({{database}})/dcobjecttools/objectusedinindexcard", new string[] {}
				, new TorroVan.LowLevel.IMessage [] { },new string [] { "object" }
				, new TorroVan.LowLevel.IMessage [] { object_});

		/// <summary>
		/// Sends the type code under the query name "objtype". Most of the per-type counts below
		/// reuse that name with a different route suffix.
		/// </summary>
		public static MLong
			  CountObjectsOfType
			  (  MCode objtype_, Connection connection_)
			=> connection_.SendGet<MLong>
				($"/database/code({{database}})/dcobjecttools/objectsoftype", new string[] {}
				, new TorroVan.LowLevel.IMessage [] { },new string [] { "objtype" }
				, new TorroVan.LowLevel.IMessage [] { objtype_});

		/// <summary>
		/// Sends the class code under the query name "objclass" to the objectsofclass route.
		/// </summary>
		public static MLong
			  CountObjectsTypesOfClass
			  (  MCode objclass_, Connection connection_)
			=> connection_.SendGet<MLong>
				($"/database/code({{database}})/dcobjecttools/objectsofclass", new string[] {}
				, new TorroVan.LowLevel.IMessage [] { },new string [] { "objclass" }
				, new TorroVan.LowLevel.IMessage [] { objclass_});
		
		/// <summary>
		/// Query name "object" on the tasksforobject route; the reply is a count, not the tasks
		/// themselves.
		/// </summary>
		public static MLong
			CountTasksForObject
			  (  MCode object_, Connection connection_)
			=> connection_.SendGet<MLong>
				($"/database/code({{database}})/dcobjecttools/tasksforobject", new string[] {}
				, new TorroVan.LowLevel.IMessage [] { },new string [] { "object" }
				, new TorroVan.LowLevel.IMessage [] { object_});

		/// <summary>
		/// Like CountTasksForObject, but on the barcodesforobject route.
		/// </summary>
		public static MLong
			CountBarcodesForObject
			  (  MCode object_, Connection connection_)
			=> connection_.SendGet<MLong>
				($"/database/code({{database}})/dcobjecttools/barcodesforobject", new string[] {}
				, new TorroVan.LowLevel.IMessage [] { },new string [] { "object" }
				, new TorroVan.LowLevel.IMessage [] { object_});

		/// <summary>
		/// From here to CountObjectsOfTypeWithSavedQueyData, every count except
		/// CountObjectsOfTypeWithLinkOfCategory sends one "objtype" value, and only the route
		/// suffix differs. Here the suffix is objectsoftypereserved.
		/// </summary>
		public static MLong
			CountObjectsOfTypeReserved
			  (  MCode objtype_, Connection connection_)
			=> connection_.SendGet<MLong>
				($"/database/code({{database}})/dcobjecttools/objectsoftypereserved", new string[] {}
				, new TorroVan.LowLevel.IMessage [] { },new string [] { "objtype" }
				, new TorroVan.LowLevel.IMessage [] { objtype_});

		/// <summary>
		/// The route suffix objectsoftypewithlink is the only difference from
		/// CountObjectsOfTypeReserved.
		/// </summary>
		public static MLong
			CountObjectsOfTypeWithLink
			  (  MCode objtype_, Connection connection_)
			=> connection_.SendGet<MLong>
				($"/database/code({{database}})/dcobjecttools/objectsoftypewithlink", new string[] {}
				, new TorroVan.LowLevel.IMessage [] { },new string [] { "objtype" }
				, new TorroVan.LowLevel.IMessage [] { objtype_});

		/// <summary>
		/// Unlike its neighbours, this takes an MDCObjectOfTypeWithLinkSearchCriteria rather than a
		/// bare type code. It is sent as the "criteria" query value on the
		/// objectsoftypewithlinkcategory route.
		/// </summary>
		public static MLong
			CountObjectsOfTypeWithLinkOfCategory
			  (  MDCObjectOfTypeWithLinkSearchCriteria criteria_, Connection connection_)
			=> connection_.SendGet<MLong>
				($"/database/code({{database}})/dcobjecttools/objectsoftypewithlinkcategory", new string[] {}
				, new TorroVan.LowLevel.IMessage [] { },new string [] { "criteria" }
				, new TorroVan.LowLevel.IMessage [] { criteria_});

		/// <summary>
		/// Route suffix objectsoftypenotified, with the type code under "objtype".
		/// </summary>
		public static MLong
			CountObjectsOfTypeNotified
			  (  MCode objtype_, Connection connection_)
			=> connection_.SendGet<MLong>
				($"/database/code({{database}})/dcobjecttools/objectsoftypenotified", new string[] {}
				, new TorroVan.LowLevel.IMessage [] { },new string [] { "objtype" }
				, new TorroVan.LowLevel.IMessage [] { objtype_});

		/// <summary>
		/// Route suffix objectsoftypewithmarkup, with the type code under "objtype".
		/// </summary>
		public static MLong
			CountObjectsOfTypeWithMarkups
			  (  MCode objtype_, Connection connection_)
			=> connection_.SendGet<MLong>
				($"/database/code({{database}})/dcobjecttools/objectsoftypewithmarkup", new string[] {}
				, new TorroVan.LowLevel.IMessage [] { },new string [] { "objtype" }
				, new TorroVan.LowLevel.IMessage [] { objtype_});

		/// <summary>
		/// Route suffix objectsoftypewithbinarycontent; the query value is still named "objtype".
		/// </summary>
		public static MLong
			CountObjectsOfTypeWithBC
			  (  MCode objtype_, Connection connection_)
			=> connection_.SendGet<MLong>
				($"/database/code({{database}})/dcobjecttools/objectsoftypewithbinarycontent", new string[] {}
				, new TorroVan.LowLevel.IMessage [] { },new string [] { "objtype" }
				, new TorroVan.LowLevel.IMessage [] { objtype_});

		/// <summary>
		/// Route suffix objectsoftypewithtask, with the type code under "objtype".
		/// </summary>
		public static MLong
			CountObjectsOfTypeWithTasks
			  (  MCode objtype_, Connection connection_)
			=> connection_.SendGet<MLong>
				($"/database/code({{database}})/dcobjecttools/objectsoftypewithtask", new string[] {}
				, new TorroVan.LowLevel.IMessage [] { },new string [] { "objtype" }
				, new TorroVan.LowLevel.IMessage [] { objtype_});

		/// <summary>
		/// Route suffix objectsoftypewithsavedquerydata, with the type code under "objtype".
		/// </summary>
		public static MLong
			CountObjectsOfTypeWithSavedQueyData
			  (  MCode objtype_, Connection connection_)
			=> connection_.SendGet<MLong>
				($"/database/code({{database}})/dcobjecttools/objectsoftypewithsavedquerydata", new string[] {}
				, new TorroVan.LowLevel.IMessage [] { },new string [] { "objtype" }
				, new TorroVan.LowLevel.IMessage [] { objtype_});

		/// <summary>
		/// Sends the category code under "category". GetExistingRulesForLinkCategory uses the same
		/// name but returns rules instead of a count.
		/// </summary>
		public static MLong
			CountTLinksOfCategory
			  (  MCode category_, Connection connection_)
			=> connection_.SendGet<MLong>
				($"/database/code({{database}})/dcobjecttools/transversallinksofcategory", new string[] {}
				, new TorroVan.LowLevel.IMessage [] { },new string [] { "category" }
				, new TorroVan.LowLevel.IMessage [] { category_});

		/// <summary>
		/// Returns a list of MLinkCategoryRule for one category, read from the rulesforlinkcategory
		/// route.
		/// </summary>
		public static IList<MLinkCategoryRule>
			GetExistingRulesForLinkCategory
			  (  MCode category_, Connection connection_)
			=> connection_.SendGet<IList<MLinkCategoryRule>>
				($"/database/code({{database}})/dcobjecttools/rulesforlinkcategory", new string[] {}
				, new TorroVan.LowLevel.IMessage [] { },new string [] { "category" }
				, new TorroVan.LowLevel.IMessage [] { category_});

		/// <summary>
		/// Returns a list of MCode values instead of a count; the object goes in the "object" query
		/// value on the shortcutforobject route.
		/// </summary>
		public static IList<MCode>
			  GetShortcutsForObject
			  (  MCode object_, Connection connection_)
			=> connection_.SendGet<IList<MCode>>
				($"/database/code({{database}})/dcobjecttools/shortcutforobject", new string[] {}
				, new TorroVan.LowLevel.IMessage [] { },new string [] { "object" }
				, new TorroVan.LowLevel.IMessage [] { object_});
	}
}
