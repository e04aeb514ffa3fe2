/*
 * Manages spaces inside a database over the shared ConnectionWeb, using chunk data types for
 * create, search, load and update. Calls on a single space put its code into the {space}
 * placeholder, while create and search work on the collection route.
 */
using TorroVan.LowLevel;
using TorroVan.Messages;
using System.Collections.Generic;

namespace TorroVan.Services.Proprietary
{
	internal sealed class SpaceProprietaryService : ISpaceService, IService
	{
		public SpaceProprietaryService(ConnectionWeb pConnection)
		{
			Connection = pConnection;
		}
		public ConnectionWeb Connection { get; }

		#region ISpaceService Members

		public void Create(MChunkCreateData pChunkData)
		{
			Connection.SendPost<object>("/database/code({database})/space", new string[0], new IMessage[0], pChunkData);
		}

		public IList<MChunkInfo> Search(MChunkSearchCriteria pCriteria)
		{
			// Search uses the same collection route as Create but as a GET, with the query pair
			// format=info followed by the criteria message.
			return Connection.SendGet<IList<MChunkInfo>>("/database/code({database})/space", new string[0], new IMessage[0], new string[] { "format", "criteria" }, new IMessage[] { new MCode("info"), pCriteria });
		}

		public MChunkInfo Load(MCode pSpace)
		{
			return Connection.SendGet<MChunkInfo>("/database/code({database})/space/code({space})", new string[] { "space" }, new IMessage[] { pSpace }, new string[0], new IMessage[0]);
		}

		public void Update(MCode pSpace, MChunkData pChunkData)
		{
			// Update posts to the same route that Load reads from; only the HTTP verb and the body
			// tell the two apart.
			Connection.SendPost<object>("/database/code({database})/space/code({space})", new string[] { "space" }, new IMessage[] { pSpace }, pChunkData);
		}

		public void Desactivate(MCode pSpace)
		{
			// Desactivate and Reactivate carry no body, and only the last route segment differs
			// between them.
			Connection.SendPost<object>("/database/code({database})/space/code({space})/desactivate", new string[] { "space" }, new IMessage[] { pSpace }, null);
		}

		public void Reactivate(MCode pSpace)
		{
			Connection.SendPost<object>("/database/code({database})/space/code({space})/reactivate", new string[] { "space" }, new IMessage[] { pSpace }, null);
		}

		public void Delete(MCode pSpace)
		{
			// Delete uses the DELETE verb, which takes no payload argument.
			Connection.SendDelete<object>("/database/code({database})/space/code({space})", new string[] { "space" }, new IMessage[] { pSpace });
		}

		#endregion
	}
}
