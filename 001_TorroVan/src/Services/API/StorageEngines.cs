/*
 * Searches, loads and switches the state of the storage engines. Count, SearchCode and SearchInfo
 * send the same criteria to the same route and differ only in the format value: count, code or
 * info. That value decides whether an MInteger, a list of MCode or a list of MStorageEngineInfo
 * comes back, so a caller can count first and then fetch codes or full records with identical
 * criteria. The class has no fields; every call goes through the connection_ passed in.
 */
using System.Collections.Generic;
using TorroVan.Messages;
using TorroVan.LowLevel;

namespace TorroVan.Services.API
{
	public class StorageEngines
	{
		/// <summary>
		/// The constructor is private, so this static-only class cannot be instantiated.
		/// </summary>
		private StorageEngines()
		{

		}

		public static MInteger Count(MStorageEngineSearchCriteria criteria_, Connection connection_)
		{
			// The names array {"format","criteria"} pairs by position with the values array, so
			// both must keep the same order.
			return connection_.SendGet<MInteger>("/database/code({database})/storageengines", new string[0], new IMessage[0], new string[] { "format", "criteria" }, new IMessage[] { new MCode("count"), criteria_ });
		}

		public static IList<MCode> SearchCode(MStorageEngineSearchCriteria criteria_, Connection connection_)
		{
			return connection_.SendGet<IList<MCode>>("/database/code({database})/storageengines", new string[0], new IMessage[0], new string[] { "format", "criteria" }, new IMessage[] { new MCode("code"), criteria_ });
		}

		public static IList<MStorageEngineInfo> SearchInfo(MStorageEngineSearchCriteria criteria_, Connection connection_)
		{
			return connection_.SendGet<IList<MStorageEngineInfo>>("/database/code({database})/storageengines", new string[0], new IMessage[0], new string[] { "format", "criteria" }, new IMessage[] { new MCode("info"), criteria_ });
		}

		public static MStorageEngineInfo Load(MCode storageengines_, Connection connection_)
		{
			// Load sends no format query, unlike the searches, and fills {storageengines} from
			// storageengines_.
			return connection_.SendGet<MStorageEngineInfo>("/database/code({database})/storageengines/code({storageengines})", new string[] { "storageengines" }, new IMessage[] { storageengines_ }, new string[0], new IMessage[0]);
		}

		public static void ActivateReadOnly(MCode storageengines_, Connection connection_)
		{
			// The three state changes each POST a null body to a suffix of the engine's route. The
			// suffix alone selects the action: activatereadonly, desactivate or reactivate.
			connection_.SendPost<object>("/database/code({database})/storageengines/code({storageengines})/activatereadonly", new string[] { "storageengines" }, new IMessage[] { storageengines_ }, null);
		}

		public static void Desactivate(MCode storageengines_, Connection connection_)
		{
			connection_.SendPost<object>("/database/code({database})/storageengines/code({storageengines})/desactivate", new string[] { "storageengines" }, new IMessage[] { storageengines_ }, null);
		}

		public static void Reactivate(MCode storageengines_, Connection connection_)
		{
			connection_.SendPost<object>("/database/code({database})/storageengines/code({storageengines})/reactivate", new string[] { "storageengines" }, new IMessage[] { storageengines_ }, null);
		}
	}
}
