/*
 * Manages the TSM storage engine. Its configuration is read by GET and written by PUT on one
 * route, while management classes are listed, looked up and linked under the mgmtclass route. Link
 * and Unlink target the same class route: Link POSTs the retention definition code as the body,
 * and Unlink sends DELETE. GetManagementClassCode follows the link the other way, from a retention
 * definition code back to a class code.
 */
using System.Collections.Generic;
using TorroVan.Messages;
using TorroVan.LowLevel;

namespace TorroVan.Services.API
{
	public class StorageEngineTSM
	{
		private StorageEngineTSM()
		{

		}

		public static MTSMConfiguration LoadConfiguration(Connection connection_)
		{
			return connection_.SendGet<MTSMConfiguration>("/database/code({database})/storageenginetsm/configuration", new string[0], new IMessage[0], new string[0], new IMessage[0]);
		}

		public static void StoreConfiguration(MTSMConfiguration configuration_, Connection connection_)
		{
			connection_.SendPut<object>("/database/code({database})/storageenginetsm/configuration", new string[0], new IMessage[0], configuration_);
		}

		public static IList<MTSMManagementClass> Search(Connection connection_)
		{
			// Lists management classes with no criteria and no format query, so all four arrays
			// are empty.
			return connection_.SendGet<IList<MTSMManagementClass>>("/database/code({database})/storageenginetsm/mgmtclass", new string[0], new IMessage[0], new string[0], new IMessage[0]);
		}

		public static MCode GetManagementClassCode(MCode retdef_, Connection connection_)
		{
			// The linkedto route is keyed by the retention definition code, filled into {retdef}.
			// The reply is a single MCode rather than a class record.
			return connection_.SendGet<MCode>("/database/code({database})/storageenginetsm/mgmtclass/linkedto/code({retdef})", new string[] { "retdef" }, new IMessage[] { retdef_ }, new string[0], new IMessage[0]);
		}

		public static void Link(MCode mgmtclass_, MCode retentionDefinition_, Connection connection_)
		{
			connection_.SendPost<object>("/database/code({database})/storageenginetsm/mgmtclass/code({mgmtclass})", new string[] { "mgmtclass" }, new IMessage[] { mgmtclass_ }, retentionDefinition_);
		}

		public static void Unlink(MCode mgmtclass_, Connection connection_)
		{
			connection_.SendDelete<object>("/database/code({database})/storageenginetsm/mgmtclass/code({mgmtclass})", new string[] { "mgmtclass" }, new IMessage[] { mgmtclass_ });
		}
	}
}
