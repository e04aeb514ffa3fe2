/*
 * Wraps the storage-engine endpoints of the current database: searching, loading one engine,
 * changing its activation state, and reading, replacing or removing its configuration. Methods
 * that address one engine bind the {storageengines} placeholder by pairing the name array with the
 * MCode array position by position. The three search methods use the same collection path and
 * differ only in the format value sent next to the criteria, so the reply type must match that
 * format. Calls are independent and share only the connection.
 */
using TorroVan.LowLevel;
using TorroVan.Messages;
using System.Collections.Generic;

namespace TorroVan.Services.Proprietary
{
    internal sealed class StorageEnginesProprietaryService : IStorageEnginesService, IService
    {
        public StorageEnginesProprietaryService(ConnectionWeb pConnection)
        {
            Connection = pConnection;
        }

        public ConnectionWeb Connection { get; }

        /// <summary>
        /// Names and values pair by index: "format" goes with MCode("count") and "criteria" with
        /// pCriteria, so reordering one array without the other mismatches them.
        /// </summary>
        public MInteger Count(MStorageEngineSearchCriteria pCriteria)
        {
            return Connection.SendGet<MInteger>("/database/code({database})/storageengines", new string[0], new IMessage[0], new string[]{"format", "criteria"}, new IMessage[]{new MCode("count"), pCriteria});
        }

        public IList<MCode> SearchCode(MStorageEngineSearchCriteria pCriteria)
        {
            return Connection.SendGet<IList<MCode>>("/database/code({database})/storageengines", new string[0], new IMessage[0], new string[]{"format", "criteria"}, new IMessage[]{new MCode("code"), pCriteria});
        }

        /// <summary>
        /// Sends the same request as SearchCode except for the format value info, which returns
        /// full MStorageEngineInfo entries instead of bare codes.
        /// </summary>
        public IList<MStorageEngineInfo> SearchInfo(MStorageEngineSearchCriteria pCriteria)
        {
            return Connection.SendGet<IList<MStorageEngineInfo>>("/database/code({database})/storageengines", new string[0], new IMessage[0], new string[]{"format", "criteria"}, new IMessage[]{new MCode("info"), pCriteria});
        }

        public MStorageEngineInfo Load(MCode pStorageengines)
        {
            return Connection.SendGet<MStorageEngineInfo>("/database/code({database})/storageengines/code({storageengines})", new string[]{"storageengines"}, new IMessage[]{pStorageengines}, new string[0], new IMessage[0]);
        }

        /// <summary>
        /// The three state changes post a null body, so the engine code in the path is their only
        /// input.
        /// </summary>
        public void ActivateReadOnly(MCode pStorageengines)
        {
            Connection.SendPost<object>("/database/code({database})/storageengines/code({storageengines})/activatereadonly", new string[]{"storageengines"}, new IMessage[]{pStorageengines}, null);
        }

        public void Desactivate(MCode pStorageengines)
        {
            Connection.SendPost<object>("/database/code({database})/storageengines/code({storageengines})/desactivate", new string[]{"storageengines"}, new IMessage[]{pStorageengines}, null);
        }

        public void Reactivate(MCode pStorageengines)
        {
            Connection.SendPost<object>("/database/code({database})/storageengines/code({storageengines})/reactivate", new string[]{"storageengines"}, new IMessage[]{pStorageengines}, null);
        }

        public MEngineConfiguration LoadConfiguration(MCode pStorageengines)
        {
            return Connection.SendGet<MEngineConfiguration>("/database/code({database})/storageengines/code({storageengines})/configuration", new string[]{"storageengines"}, new IMessage[]{pStorageengines}, new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Replacing the configuration uses PUT on the configuration path, whereas the state
        /// changes above use POST.
        /// </summary>
        public void UpdateConfiguration(MCode pStorageengines, MEngineConfiguration pConfiguration)
        {
            Connection.SendPut<object>("/database/code({database})/storageengines/code({storageengines})/configuration", new string[]{"storageengines"}, new IMessage[]{pStorageengines}, pConfiguration);
        }

        public void DeleteConfiguration(MCode pStorageengines)
        {
            Connection.SendDelete<object>("/database/code({database})/storageengines/code({storageengines})/configuration", new string[]{"storageengines"}, new IMessage[]{pStorageengines});
        }
    }
}
