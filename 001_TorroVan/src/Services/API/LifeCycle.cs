/*
 * Static wrappers for life cycles under /database/code({database})/lifecycle, each a single call
 * on the passed Connection with position-paired name and value arrays. Life cycles are sent as
 * MFSM on both create and update, and come back as MLifeCycleInfo from Load and Search. Unlike
 * Create in Import, IndexModel and LinkCategory and StartCreate in ImportBatch, this Create
 * returns no code.
 */
using System;
using System.Collections.Generic;
using TorroVan.LowLevel;
using TorroVan.Messages;
using TorroVan.Types;

namespace TorroVan.Services.API
{
	public class LifeCycle
	{
		/// <summary>
		/// The constructor is private and every member is static.
		/// </summary>
		private LifeCycle()
		{
		}

		public static void Create(MFSM lifeCycle_, Connection connection_)
		{
			// The result of SendPost is discarded, so this call gives back no code for the new
			// life cycle.
			connection_.SendPost<object>("/database/code({database})/lifecycle", new String[] {}, new IMessage[] {}, lifeCycle_);
		}

		public static MInteger Count(MLifeCycleSearchCriteria criteria_, Connection connection_)
		{
			return connection_.SendGet<MInteger>("/database/code({database})/lifecycle", new String[] {}, new IMessage[] {}, new String[] {"format", "criteria"}, new IMessage[] {new MCode("count"), criteria_});
		}

		public static IList<MLifeCycleInfo> Search(MLifeCycleSearchCriteria criteria_, Connection connection_)
		{
			return connection_.SendGet<IList<MLifeCycleInfo>>("/database/code({database})/lifecycle", new String[] {}, new IMessage[] {}, new String[] {"format", "criteria"}, new IMessage[] {new MCode("info"), criteria_});
		}

		public static MLifeCycleInfo Load(MCode lifecycle_, Connection connection_)
		{
			return connection_.SendGet<MLifeCycleInfo>("/database/code({database})/lifecycle/code({lifecycle})", new String[] {"lifecycle"}, new IMessage[] {lifecycle_}, new String[] {}, new IMessage[] {});
		}

		public static void Update(MCode lifecycle_, MFSM data_, Connection connection_)
		{
			// Takes the same MFSM type as Create; the lifecycle_ code in the route, not the body,
			// picks which life cycle the data applies to.
			connection_.SendPost<object>("/database/code({database})/lifecycle/code({lifecycle})", new String[] {"lifecycle"}, new IMessage[] {lifecycle_}, data_);
		}

		public static void Desactivate(MCode lifecycle_, Connection connection_)
		{
			connection_.SendPost<object>("/database/code({database})/lifecycle/code({lifecycle})/desactivate", new String[] {"lifecycle"}, new IMessage[] {lifecycle_}, null);
		}

		public static void Reactivate(MCode lifecycle_, Connection connection_)
		{
			connection_.SendPost<object>("/database/code({database})/lifecycle/code({lifecycle})/reactivate", new String[] {"lifecycle"}, new IMessage[] {lifecycle_}, null);
		}

		public static void Delete(MCode lifecycle_, Connection connection_)
		{
			connection_.SendDelete<object>("/database/code({database})/lifecycle/code({lifecycle})", new String[] {"lifecycle"}, new IMessage[] {lifecycle_});
		}
	}
}
