/*
 * Reads and writes the Azure storage engine configuration. LoadConfiguration fetches it with GET,
 * and StoreConfiguration sends an MAzureConfiguration back with PUT to the same route, so a load,
 * edit and store round trip uses one type.
 */
using TorroVan.Messages;
using TorroVan.LowLevel;

namespace TorroVan.Services.API
{
	public class StorageEngineAzure
	{
		private StorageEngineAzure()
		{

		}

		public static MAzureConfiguration LoadConfiguration(Connection connection_)
		{
			return connection_.SendGet<MAzureConfiguration>("/database/code({database})/storageengineazure/configuration", new string[0], new IMessage[0], new string[0], new IMessage[0]);
		}

		public static void StoreConfiguration(MAzureConfiguration configuration_, Connection connection_)
		{
			connection_.SendPut<object>("/database/code({database})/storageengineazure/configuration", new string[0], new IMessage[0], configuration_);
		}
	}
}
