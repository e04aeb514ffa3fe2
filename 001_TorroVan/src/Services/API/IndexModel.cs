/*
 * Static wrappers for index models, each making one call on the passed Connection with a route
 * under /database/code({database})/indexmodel and position-paired name and value arrays. One
 * criteria route serves three reads that differ only in the "format" value: a count, a list of
 * codes, or info records. A separate /all route lists models without criteria. Writes address a
 * model by its MCode: Update, Desactivate and Reactivate use SendPost and Delete uses SendDelete.
 */
using System;
using System.Collections.Generic;
using TorroVan.LowLevel;
using TorroVan.Messages;
using TorroVan.Types;

namespace TorroVan.Services.API
{
	public class IndexModel
	{
		/// <summary>
		/// The constructor is private and every method is static, so the class only groups calls.
		/// </summary>
		private IndexModel()
		{
		}

		public static MCode Create(MIndexModelCreateData definition_, Connection connection_)
		{
			return connection_.SendPost<MCode>("/database/code({database})/indexmodel", new String[] {}, new IMessage[] {}, definition_);
		}

		public static MIndexModelInfo Load(MCode indexmodel_, Connection connection_)
		{
			return connection_.SendGet<MIndexModelInfo>("/database/code({database})/indexmodel/code({indexmodel})", new String[] {"indexmodel"}, new IMessage[] {indexmodel_}, new String[] {}, new IMessage[] {});
		}

		public static MInteger Count(MIndexModelSearchCriteria criteria_, Connection connection_)
		{
			return connection_.SendGet<MInteger>("/database/code({database})/indexmodel", new String[] {}, new IMessage[] {}, new String[] {"format", "criteria"}, new IMessage[] {new MCode("count"), criteria_});
		}

		public static IList<MCode> SearchId(MIndexModelSearchCriteria criteria_, Connection connection_)
		{
			// The format "code" makes this return only the matching MCode values, where
			// SearchWithCriteria's "info" returns full records for the same criteria.
			return connection_.SendGet<IList<MCode>>("/database/code({database})/indexmodel", new String[] {}, new IMessage[] {}, new String[] {"format", "criteria"}, new IMessage[] {new MCode("code"), criteria_});
		}

		public static IList<MIndexModelInfo> SearchWithCriteria(MIndexModelSearchCriteria criteria_, Connection connection_)
		{
			return connection_.SendGet<IList<MIndexModelInfo>>("/database/code({database})/indexmodel", new String[] {}, new IMessage[] {}, new String[] {"format", "criteria"}, new IMessage[] {new MCode("info"), criteria_});
		}

		public static IList<MIndexModelInfo> Search(Connection connection_)
		{
			// Takes no criteria and sends no query parameters; the fixed /all segment selects the
			// listing instead of a format value.
			return connection_.SendGet<IList<MIndexModelInfo>>("/database/code({database})/indexmodel/all", new String[] {}, new IMessage[] {}, new String[] {}, new IMessage[] {});
		}

		public static void Update(MCode indexmodel_, MIndexModelData model_, Connection connection_)
		{
			// Update sends MIndexModelData while Create sends MIndexModelCreateData, and the code
			// in the route identifies which model the body applies to.
			connection_.SendPost<object>("/database/code({database})/indexmodel/code({indexmodel})", new String[] {"indexmodel"}, new IMessage[] {indexmodel_}, model_);
		}

		public static void Desactivate(MCode indexmodel_, Connection connection_)
		{
			connection_.SendPost<object>("/database/code({database})/indexmodel/code({indexmodel})/desactivate", new String[] {"indexmodel"}, new IMessage[] {indexmodel_}, null);
		}

		public static void Reactivate(MCode indexmodel_, Connection connection_)
		{
			connection_.SendPost<object>("/database/code({database})/indexmodel/code({indexmodel})/reactivate", new String[] {"indexmodel"}, new IMessage[] {indexmodel_}, null);
		}

		public static void Delete(MCode indexmodel_, Connection connection_)
		{
			connection_.SendDelete<object>("/database/code({database})/indexmodel/code({indexmodel})", new String[] {"indexmodel"}, new IMessage[] {indexmodel_});
		}
	}
}
