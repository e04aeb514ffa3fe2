/*
 * Manages named counters in a database. GetNextId posts an increment and reads back a long, Reset
 * posts a new starting value, and Delete removes the counter. Counters are addressed by an MString
 * filled into the {idgeneration} placeholder, not by an MCode.
 */
using TorroVan;

namespace TorroVan.Services.Proprietary
{
	// --------------------------------------------------------------------------
	// Class TorroVan.Services.Proprietary.IdGenerationProprietaryService (1)
	// --------------------------------------------------------------------------

	// IService /////////

	internal sealed class IdGenerationProprietaryService : IIdGenerationService
	{
		public IdGenerationProprietaryService(TorroVan.LowLevel.ConnectionWeb pConnection)
		{
			Connection = pConnection;
		}

		public TorroVan.LowLevel.ConnectionWeb Connection { get; }

		// API ////////

		public TorroVan.Messages.MLong GetNextId(TorroVan.Messages.MString pIdgeneration, TorroVan.Messages.MLong pIncrement)
		{
			// The increment travels as the POST body rather than as a query parameter, and the
			// reply is read as an MLong.
			return Connection.SendPost<TorroVan.Messages.MLong>("/database/code({database})/idgeneration/code({idgeneration})", new string[] { "idgeneration" }, new TorroVan.LowLevel.IMessage[] { pIdgeneration }, pIncrement);
		}

		public void Reset(TorroVan.Messages.MString pIdgeneration, TorroVan.Messages.MLong pInitialValue)
		{
			// The initial value is the body posted to /reset, and the reply is dropped.
			Connection.SendPost<object>("/database/code({database})/idgeneration/code({idgeneration})/reset", new string[] { "idgeneration" }, new TorroVan.LowLevel.IMessage[] { pIdgeneration }, pInitialValue);
		}

		public void Delete(TorroVan.Messages.MString pIdgeneration)
		{
			Connection.SendDelete<object>("/database/code({database})/idgeneration/code({idgeneration})", new string[] { "idgeneration" }, new TorroVan.LowLevel.IMessage[] { pIdgeneration });
		}
	}
}
