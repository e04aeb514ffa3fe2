/*
 * Reads and writes the S3 storage engine configuration. LoadConfiguration fetches it with GET, and
 * StoreConfiguration sends an MS3Configuration back with PUT to the same route, so a load, edit
 * and store round trip uses one type.
 */
using TorroVan.Messages;
using TorroVan.LowLevel;

namespace TorroVan.Services.API
{
	public class StorageEngineS3
	{
		private StorageEngineS3()
		{

		}

		public static MS3Configuration LoadConfiguration(Connection connection_)
		{
			return connection_.SendGet<MS3Configuration>("/database/code({database})/storageengines3/configuration", new string[0], new IMessage[0], new string[0], new IMessage[0]);
		}

		public static void StoreConfiguration(MS3Configuration configuration_, Connection connection_)
		{
			connection_.SendPut<object>("/database/code({database})/storageengines3/configuration", new string[0], new IMessage[0], configuration_);
		}
	}
}
