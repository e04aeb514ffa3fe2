/*
 * Client for the storage engines of a database: it searches them, loads one engine, switches an
 * engine's state, and reads, replaces or removes its configuration. All calls go through the
 * IConnection given to the constructor. Collection calls GET
 * /database/code({database})/storageengines with a format query value that picks the shape of the
 * answer. Per-engine calls put the MCode argument into the {storageengines} placeholder of the
 * path. Each operation exists as a blocking method and a Task-returning twin with identical
 * arguments, and nothing is kept apart from the connection.
 */
using System.Threading.Tasks;
using LanvaLio.Connection;
using LanvaLio.Messages;
using System.Collections.Generic;

namespace LanvaLio.Services.API
{
	internal sealed class StorageEnginesService : IStorageEnginesService, IService
	{
		public StorageEnginesService(IConnection pConnection)
		{
			Connection = pConnection;
		}
		public IConnection Connection { get; }

		/// <summary>
		/// Query parameters are two index-paired arrays: "format" goes with MCode("count") and
		/// "criteria" with pCriteria. Reordering only one of the arrays would pair a name with the
		/// wrong value. The count format makes the reply a single MInteger.
		/// </summary>
		public MInteger Count(MStorageEngineSearchCriteria pCriteria)
		{
			return Connection.SendGet<MInteger>(@"/database/code({database})/storageengines",
				new string[] {  },
				new IMessage[] {  },
				new string[] { "format", "criteria" },
				new IMessage[] { new MCode("count"), pCriteria}
			);
		}

		public Task<MInteger> CountAsync(MStorageEngineSearchCriteria pCriteria)
		{
			return Connection.SendGetAsync<MInteger>(@"/database/code({database})/storageengines",
				new string[] {  },
				new IMessage[] {  },
				new string[] { "format", "criteria" },
				new IMessage[] { new MCode("count"), pCriteria }
			);
		}
		/// <summary>
		/// Same endpoint and criteria as Count; only the format value changes, to "code", and the
		/// reply is read as a list of MCode instead of a number.
		/// </summary>
		public IList<MCode> SearchCode(MStorageEngineSearchCriteria pCriteria)
		{
			return Connection.SendGet<IList<MCode>>(@"/database/code({database})/storageengines",
				new string[] {  },
				new IMessage[] {  },
				new string[] { "format", "criteria" },
				new IMessage[] { new MCode("code"), pCriteria}
			);
		}

		public Task<IList<MCode>> SearchCodeAsync(MStorageEngineSearchCriteria pCriteria)
		{
			return Connection.SendGetAsync<IList<MCode>>(@"/database/code({database})/storageengines",
				new string[] {  },
				new IMessage[] {  },
				new string[] { "format", "criteria" },
				new IMessage[] { new MCode("code"), pCriteria }
			);
		}
		/// <summary>
		/// Format "info" asks for full MStorageEngineInfo records for the same criteria. Count,
		/// SearchCode and SearchInfo therefore return three views of one filter.
		/// </summary>
		public IList<MStorageEngineInfo> SearchInfo(MStorageEngineSearchCriteria pCriteria)
		{
			return Connection.SendGet<IList<MStorageEngineInfo>>(@"/database/code({database})/storageengines",
				new string[] {  },
				new IMessage[] {  },
				new string[] { "format", "criteria" },
				new IMessage[] { new MCode("info"), pCriteria}
			);
		}

		public Task<IList<MStorageEngineInfo>> SearchInfoAsync(MStorageEngineSearchCriteria pCriteria)
		{
			return Connection.SendGetAsync<IList<MStorageEngineInfo>>(@"/database/code({database})/storageengines",
				new string[] {  },
				new IMessage[] {  },
				new string[] { "format", "criteria" },
				new IMessage[] { new MCode("info"), pCriteria }
			);
		}

		/// <summary>
		/// The name "storageengines" pairs with pStorageengines to fill the {storageengines}
		/// placeholder. The query arrays stay empty because the engine is named in the path.
		/// </summary>
		public MStorageEngineInfo Load(MCode pStorageengines)
		{
			return Connection.SendGet<MStorageEngineInfo>(@"/database/code({database})/storageengines/code({storageengines})",
				new string[] { "storageengines" },
				new IMessage[] { pStorageengines },
				new string[] {  },
				new IMessage[] {  }
			);
		}

		public Task<MStorageEngineInfo> LoadAsync(MCode pStorageengines)
		{
			return Connection.SendGetAsync<MStorageEngineInfo>(@"/database/code({database})/storageengines/code({storageengines})",
				new string[] { "storageengines" },
				new IMessage[] { pStorageengines },
				new string[] {  },
				new IMessage[] {  }
			);
		}

		/// <summary>
		/// State changes send null as the body and type the reply as object, which this blocking
		/// version drops, so the caller gets nothing back. ActivateReadOnly, Desactivate and
		/// Reactivate differ only in the last path segment.
		/// </summary>
		public void ActivateReadOnly(MCode pStorageengines)
		{
			Connection.SendPost<object>(@"/database/code({database})/storageengines/code({storageengines})/activatereadonly",
				new string[] { "storageengines" },
				new IMessage[] { pStorageengines },
				null
			);
		}

		/// <summary>
		/// Returns the Task&lt;object&gt; from SendPostAsync as a plain Task, so the ignored reply
		/// is not exposed to the caller.
		/// </summary>
		public Task ActivateReadOnlyAsync(MCode pStorageengines)
		{
			return Connection.SendPostAsync<object>(@"/database/code({database})/storageengines/code({storageengines})/activatereadonly",
				new string[] { "storageengines" },
				new IMessage[] { pStorageengines },
				null
			);
		}

		public void Desactivate(MCode pStorageengines)
		{
			Connection.SendPost<object>(@"/database/code({database})/storageengines/code({storageengines})/desactivate",
				new string[] { "storageengines" },
				new IMessage[] { pStorageengines },
				null
			);
		}

		public Task DesactivateAsync(MCode pStorageengines)
		{
			return Connection.SendPostAsync<object>(@"/database/code({database})/storageengines/code({storageengines})/desactivate",
				new string[] { "storageengines" },
				new IMessage[] { pStorageengines },
				null
			);
		}

		public void Reactivate(MCode pStorageengines)
		{
			Connection.SendPost<object>(@"/database/code({database})/storageengines/code({storageengines})/reactivate",
				new string[] { "storageengines" },
				new IMessage[] { pStorageengines },
				null
			);
		}

		public Task ReactivateAsync(MCode pStorageengines)
		{
			return Connection.SendPostAsync<object>(@"/database/code({database})/storageengines/code({storageengines})/reactivate",
				new string[] { "storageengines" },
				new IMessage[] { pStorageengines },
				null
			);
		}

		/// <summary>
		/// LoadConfiguration, UpdateConfiguration and DeleteConfiguration share one /configuration
		/// path and are told apart only by the HTTP verb: GET, PUT and DELETE.
		/// </summary>
		public MEngineConfiguration LoadConfiguration(MCode pStorageengines)
		{
			return Connection.SendGet<MEngineConfiguration>(@"/database/code({database})/storageengines/code({storageengines})/configuration",
				new string[] { "storageengines" },
				new IMessage[] { pStorageengines },
				new string[] {  },
				new IMessage[] {  }
			);
		}

		public Task<MEngineConfiguration> LoadConfigurationAsync(MCode pStorageengines)
		{
			return Connection.SendGetAsync<MEngineConfiguration>(@"/database/code({database})/storageengines/code({storageengines})/configuration",
				new string[] { "storageengines" },
				new IMessage[] { pStorageengines },
				new string[] {  },
				new IMessage[] {  }
			);
		}
		/// <summary>
		/// The whole MEngineConfiguration is sent as the PUT body. This method does not load the
		/// current configuration first, so whatever pConfiguration holds is exactly what is sent.
		/// </summary>
		public void UpdateConfiguration(MCode pStorageengines, MEngineConfiguration pConfiguration)
		{
			Connection.SendPut<object>(@"/database/code({database})/storageengines/code({storageengines})/configuration",
				new string[] { "storageengines" },
				new IMessage[] { pStorageengines },
				pConfiguration // body
			);
		}

		public Task UpdateConfigurationAsync(MCode pStorageengines, MEngineConfiguration pConfiguration)
		{
			return Connection.SendPutAsync<object>(@"/database/code({database})/storageengines/code({storageengines})/configuration",
				new string[] { "storageengines" },
				new IMessage[] { pStorageengines },
				pConfiguration // body
			);
		}

		/// <summary>
		/// Delete passes only the path arrays, with no body and no query arrays.
		/// </summary>
		public void DeleteConfiguration(MCode pStorageengines)
		{
			Connection.SendDelete<object>(@"/database/code({database})/storageengines/code({storageengines})/configuration",
				new string[] { "storageengines" },
				new IMessage[] { pStorageengines }
			);
		}

		public Task DeleteConfigurationAsync(MCode pStorageengines)
		{
			return Connection.SendDeleteAsync<object>(@"/database/code({database})/storageengines/code({storageengines})/configuration",
				new string[] { "storageengines" },
				new IMessage[] { pStorageengines }
			);
		}
	}
}
