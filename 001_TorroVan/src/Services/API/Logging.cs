/*
 * Static wrappers for log entries and logging configuration under
 * /database/code({database})/logging, each one call on the passed Connection. Entries are searched
 * as MLoggingShortData and loaded one at a time by code as the fuller MLoggingData. The
 * configuration has a single fixed route with no code, written through SendPut and read back
 * through SendGet.
 */
using System;
using System.Collections.Generic;
using TorroVan.LowLevel;
using TorroVan.Messages;
using TorroVan.Types;

namespace TorroVan.Services.API
{
	public class Logging
	{
		private Logging()
		{
		}

		public static MInteger Count(MLoggingSearchCriteria criteria_, Connection connection_)
		{
			return connection_.SendGet<MInteger>("/database/code({database})/logging", new String[] {}, new IMessage[] {}, new String[] {"format", "criteria"}, new IMessage[] {new MCode("count"), criteria_});
		}

		public static IList<MLoggingShortData> Search(MLoggingSearchCriteria criteria_, Connection connection_)
		{
			return connection_.SendGet<IList<MLoggingShortData>>("/database/code({database})/logging", new String[] {}, new IMessage[] {}, new String[] {"format", "criteria"}, new IMessage[] {new MCode("info"), criteria_});
		}

		public static MLoggingData Load(MCode logging_, Connection connection_)
		{
			return connection_.SendGet<MLoggingData>("/database/code({database})/logging/code({logging})", new String[] {"logging"}, new IMessage[] {logging_}, new String[] {}, new IMessage[] {});
		}

		public static void SaveConfiguration(MLoggingConfiguration configuration_, Connection connection_)
		{
			// This is the only SendPut here, and because the configuration route has no
			// placeholders, both name and value arrays are empty.
			connection_.SendPut<object>("/database/code({database})/logging/configuration", new String[] {}, new IMessage[] {}, configuration_);
		}

		public static MLoggingConfiguration LoadConfiguration(Connection connection_)
		{
			return connection_.SendGet<MLoggingConfiguration>("/database/code({database})/logging/configuration", new String[] {}, new IMessage[] {}, new String[] {}, new IMessage[] {});
		}
	}
}
