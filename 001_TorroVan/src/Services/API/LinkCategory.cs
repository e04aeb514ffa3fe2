/*
 * Static wrappers for link categories under /database/code({database})/linkcategory, each one call
 * on the passed Connection with position-paired name and value arrays. Create returns the MCode
 * that Load, Update, UpdateRules and the state calls take as linkcategory_. Category data and its
 * rules are written separately. Update posts MLinkCategoryData to the category route, and
 * UpdateRules posts MLinkCategoryRules to its /rules sub-route.
 */
using System;
using System.Collections.Generic;
using TorroVan.LowLevel;
using TorroVan.Messages;
using TorroVan.Types;

namespace TorroVan.Services.API
{
	public class LinkCategory
	{
		/// <summary>
		/// The constructor is private and all methods are static.
		/// </summary>
		private LinkCategory()
		{
		}

		public static MCode Create(MLinkCategoryCreateData category_, Connection connection_)
		{
			return connection_.SendPost<MCode>("/database/code({database})/linkcategory", new String[] {}, new IMessage[] {}, category_);
		}

		public static MInteger Count(MLinkCategorySearchCriteria criteria_, Connection connection_)
		{
			// Shares its route and criteria with Search; the format "count" returns a number
			// instead of MLinkCategoryInfo records.
			return connection_.SendGet<MInteger>("/database/code({database})/linkcategory", new String[] {}, new IMessage[] {}, new String[] {"format", "criteria"}, new IMessage[] {new MCode("count"), criteria_});
		}

		public static IList<MLinkCategoryInfo> Search(MLinkCategorySearchCriteria criteria_, Connection connection_)
		{
			return connection_.SendGet<IList<MLinkCategoryInfo>>("/database/code({database})/linkcategory", new String[] {}, new IMessage[] {}, new String[] {"format", "criteria"}, new IMessage[] {new MCode("info"), criteria_});
		}

		public static MLinkCategoryInfo Load(MCode linkcategory_, Connection connection_)
		{
			return connection_.SendGet<MLinkCategoryInfo>("/database/code({database})/linkcategory/code({linkcategory})", new String[] {"linkcategory"}, new IMessage[] {linkcategory_}, new String[] {}, new IMessage[] {});
		}

		public static void Update(MCode linkcategory_, MLinkCategoryData category_, Connection connection_)
		{
			connection_.SendPost<object>("/database/code({database})/linkcategory/code({linkcategory})", new String[] {"linkcategory"}, new IMessage[] {linkcategory_}, category_);
		}

		public static void UpdateRules(MCode linkcategory_, MLinkCategoryRules rules_, Connection connection_)
		{
			// Rules go to their own /rules route, so an Update call does not send them and an
			// UpdateRules call does not send the category data.
			connection_.SendPost<object>("/database/code({database})/linkcategory/code({linkcategory})/rules", new String[] {"linkcategory"}, new IMessage[] {linkcategory_}, rules_);
		}

		public static void Desactivate(MCode linkcategory_, Connection connection_)
		{
			// Desactivate and Reactivate send no body; the route suffix alone selects the action.
			connection_.SendPost<object>("/database/code({database})/linkcategory/code({linkcategory})/desactivate", new String[] {"linkcategory"}, new IMessage[] {linkcategory_}, null);
		}

		public static void Reactivate(MCode linkcategory_, Connection connection_)
		{
			connection_.SendPost<object>("/database/code({database})/linkcategory/code({linkcategory})/reactivate", new String[] {"linkcategory"}, new IMessage[] {linkcategory_}, null);
		}

		public static void Delete(MCode linkcategory_, Connection connection_)
		{
			connection_.SendDelete<object>("/database/code({database})/linkcategory/code({linkcategory})", new String[] {"linkcategory"}, new IMessage[] {linkcategory_});
		}
	}
}
