/*
 * Client for external table lists over the shared ConnectionWeb: it creates, searches, loads,
 * changes, toggles and deletes a list, and reads its entries. Lists are addressed by an MCode
 * filled into the {externaltablelist} placeholder. Entry calls go to a /content URL and pick their
 * reply with the format query value: count, entry or fullinfo. Load, Update and Delete share one
 * URL and differ only by GET, POST and DELETE.
 */
using TorroVan;

namespace TorroVan.Services.Proprietary
{
	// --------------------------------------------------------------------------
	// Class TorroVan.Services.Proprietary.ExternalTableListProprietaryService (1)
	// --------------------------------------------------------------------------

	// IService /////////

	internal sealed class ExternalTableListProprietaryService : IExternalTableListService
	{
		public ExternalTableListProprietaryService(TorroVan.LowLevel.ConnectionWeb pConnection)
		{
			Connection = pConnection;
		}

		public TorroVan.LowLevel.ConnectionWeb Connection { get; }

		// API ////////

		public TorroVan.Messages.MCode Create(TorroVan.Messages.MExternalTableListCreateData pExternalTableList)
		{
			// The new list's code comes back, and that code is what Load, Update, Desactivate,
			// Reactivate and Delete take.
			return Connection.SendPost<TorroVan.Messages.MCode>("/database/code({database})/externaltablelist", new string[] {  }, new TorroVan.LowLevel.IMessage[] {  }, pExternalTableList);
		}

		public TorroVan.Messages.MInteger Count(TorroVan.Messages.MExternalTableListSearchCriteria pCriteria)
		{
			// Format "count" on the collection URL returns a number. Search sends "info" with the
			// same criteria to get the matching records.
			return Connection.SendGet<TorroVan.Messages.MInteger>("/database/code({database})/externaltablelist", new string[] {  }, new TorroVan.LowLevel.IMessage[] {  } , new string[] { "format", "criteria" }, new TorroVan.LowLevel.IMessage[] { new TorroVan.Messages.MCode("count"), pCriteria });
		}

		public System.Collections.Generic.IList<TorroVan.Messages.MExternalTableListInfo> Search(TorroVan.Messages.MExternalTableListSearchCriteria pCriteria)
		{
			return Connection.SendGet<System.Collections.Generic.IList<TorroVan.Messages.MExternalTableListInfo> >("/database/code({database})/externaltablelist", new string[] {  }, new TorroVan.LowLevel.IMessage[] {  } , new string[] { "format", "criteria" }, new TorroVan.LowLevel.IMessage[] { new TorroVan.Messages.MCode("info"), pCriteria });
		}

		public TorroVan.Messages.MExternalTableListInfo Load(TorroVan.Messages.MCode pExternaltablelist)
		{
			// Sends format=info even though a single list is addressed, so the query arrays hold
			// that one pair.
			return Connection.SendGet<TorroVan.Messages.MExternalTableListInfo>("/database/code({database})/externaltablelist/code({externaltablelist})", new string[] { "externaltablelist" }, new TorroVan.LowLevel.IMessage[] { pExternaltablelist } , new string[] { "format" }, new TorroVan.LowLevel.IMessage[] { new TorroVan.Messages.MCode("info") });
		}

		public TorroVan.Messages.MInteger CountEntries(TorroVan.Messages.MExternalTableListLoadData pCriteria)
		{
			// The /content URL carries no list code in the path, so pCriteria is the only input
			// naming what is read. Format "count" returns just the total.
			return Connection.SendGet<TorroVan.Messages.MInteger>("/database/code({database})/externaltablelist/content", new string[] {  }, new TorroVan.LowLevel.IMessage[] {  } , new string[] { "format", "criteria" }, new TorroVan.LowLevel.IMessage[] { new TorroVan.Messages.MCode("count"), pCriteria });
		}

		public System.Collections.Generic.IList<TorroVan.Messages.MExternalTableListEntryData> SearchEntries(TorroVan.Messages.MExternalTableListLoadData pCriteria)
		{
			return Connection.SendGet<System.Collections.Generic.IList<TorroVan.Messages.MExternalTableListEntryData> >("/database/code({database})/externaltablelist/content", new string[] {  }, new TorroVan.LowLevel.IMessage[] {  } , new string[] { "format", "criteria" }, new TorroVan.LowLevel.IMessage[] { new TorroVan.Messages.MCode("entry"), pCriteria });
		}

		public System.Collections.Generic.IList<TorroVan.Messages.MExternalTableListEntryFullInfo> SearchEntriesFullInfo(TorroVan.Messages.MExternalTableListLoadData pCriteria)
		{
			// Format "fullinfo" selects the richer entry type. SearchEntries sends "entry" on the
			// same URL.
			return Connection.SendGet<System.Collections.Generic.IList<TorroVan.Messages.MExternalTableListEntryFullInfo> >("/database/code({database})/externaltablelist/content", new string[] {  }, new TorroVan.LowLevel.IMessage[] {  } , new string[] { "format", "criteria" }, new TorroVan.LowLevel.IMessage[] { new TorroVan.Messages.MCode("fullinfo"), pCriteria });
		}

		public TorroVan.Messages.MExternalTableListValuesEntriesData SearchValues(TorroVan.Messages.MExternalTableListLoadData pData)
		{
			// Posts the load data as a body to /values instead of as a query criteria. It returns
			// one combined values object rather than a list.
			return Connection.SendPost<TorroVan.Messages.MExternalTableListValuesEntriesData>("/database/code({database})/externaltablelist/values", new string[] {  }, new TorroVan.LowLevel.IMessage[] {  }, pData);
		}

		public void Update(TorroVan.Messages.MCode pExternaltablelist, TorroVan.Messages.MExternalTableListData pData)
		{
			// POST to the list's own URL with the new data as body. Nothing is returned.
			Connection.SendPost<object>("/database/code({database})/externaltablelist/code({externaltablelist})", new string[] { "externaltablelist" }, new TorroVan.LowLevel.IMessage[] { pExternaltablelist } , pData);
		}

		public void Desactivate(TorroVan.Messages.MCode pExternaltablelist)
		{
			// Null body, so the /desactivate path segment alone selects the action. Reactivate
			// mirrors it with /reactivate.
			Connection.SendPost<object>("/database/code({database})/externaltablelist/code({externaltablelist})/desactivate", new string[] { "externaltablelist" }, new TorroVan.LowLevel.IMessage[] { pExternaltablelist } , null);
		}

		public void Reactivate(TorroVan.Messages.MCode pExternaltablelist)
		{
			Connection.SendPost<object>("/database/code({database})/externaltablelist/code({externaltablelist})/reactivate", new string[] { "externaltablelist" }, new TorroVan.LowLevel.IMessage[] { pExternaltablelist } , null);
		}

		public void Delete(TorroVan.Messages.MCode pExternaltablelist)
		{
			// DELETE takes only the path placeholder pair, with no query arrays and no body.
			Connection.SendDelete<object>("/database/code({database})/externaltablelist/code({externaltablelist})", new string[] { "externaltablelist" }, new TorroVan.LowLevel.IMessage[] { pExternaltablelist });
		}
	}
}
