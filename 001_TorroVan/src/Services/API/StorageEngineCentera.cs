/*
 * Reads and writes the Centera storage engine configuration. LoadConfiguration fetches it with
 * GET, and StoreConfiguration sends an MCenteraConfiguration back with PUT to the same route, so a
 * load, edit and store round trip uses one type.
 */
using TorroVan.Messages;
using TorroVan.LowLevel;

namespace TorroVan.Services.API
{
	public class StorageEngineCentera
	{
		private StorageEngineCentera()
		{

		}

		public static MCenteraConfiguration LoadConfiguration(Connection connection_)
		{
			return connection_.SendGet<MCenteraConfiguration>("/database/code({database})/storageenginecentera/configuration", new string[0], new IMessage[0], new string[0], new IMessage[0]);
		}

		public static void StoreConfiguration(MCenteraConfiguration configuration_, Connection connection_)
		{
			connection_.SendPut<object>("/database/code({database})/storageenginecentera/configuration", new string[0], new IMessage[0], configuration_);
		}
	}
}
