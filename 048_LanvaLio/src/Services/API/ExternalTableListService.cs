/*
 * Sends external table list operations through the IConnection given to the constructor, the only
 * state the class keeps. Its routes fall into three groups under /database/code({database}). The
 * /externaltablelist collection route and its code({externaltablelist}) item route handle create,
 * count, search, load, update, deactivate, reactivate and delete. The /content route takes one
 * MExternalTableListLoadData criteria object and returns a count, entries or full entry info,
 * depending on the format query value. The /values route takes the same load data as a POST body.
 * Each operation has a blocking method and an async twin that pass identical arguments.
 */
using LanvaLio.Connection;
using LanvaLio.Messages;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanvaLio.Services.API
{
    #region ExternalTableListService

    /// <summary>
    /// Service for External tableList
    /// </summary>
    internal sealed class ExternalTableListService : IExternalTableListService
    {
        #region operations

        /// <summary>
        /// Create an External tableList
        /// </summary>
        public MCode Create(MExternalTableListCreateData pExternalTableList)
        {
            // Both path arrays are empty because the route's only placeholder, {database}, is not
            // among the names passed here; the create data is the POST body and the reply is read
            // as an MCode, the same type the item operations take.
            return Connection.SendPost<MCode>("/database/code({database})/externaltablelist"
                                              , new string[0], new IMessage[0]
                                              , pExternalTableList);
        }

        /// <summary>
        /// Create an External tableList (async)
        /// </summary>
        public Task<MCode> CreateAsync(MExternalTableListCreateData pExternalTableList)
        {
            // Async twin of Create with the same route and body.
            return Connection.SendPostAsync<MCode>("/database/code({database})/externaltablelist"
                                                   , new string[0], new IMessage[0]
                                                   , pExternalTableList);
        }

        /// <summary>
        /// Count External tableLists
        /// </summary>
        public MInteger Count(MExternalTableListSearchCriteria pCriteria)
        {
            // Count and Search share this route and criteria and differ only in the format value,
            // "count" versus "info"; the names array and the values array pair by position, so a
            // new query parameter must go at the same index in both.
            return Connection.SendGet<MInteger>("/database/code({database})/externaltablelist"
                                                , new string[0], new IMessage[0]
                                                , new[] {"format", "criteria"}
                                                , new IMessage[] {new MCode("count"), pCriteria});
        }

        /// <summary>
        /// Count External tableLists (async)
        /// </summary>
        public Task<MInteger> CountAsync(MExternalTableListSearchCriteria pCriteria)
        {
            // Async twin of Count with the same query arrays.
            return Connection.SendGetAsync<MInteger>("/database/code({database})/externaltablelist"
                                                     , new string[0], new IMessage[0]
                                                     , new[] {"format", "criteria"}
                                                     , new IMessage[] {new MCode("count"), pCriteria});
        }

        /// <summary>
        /// Search External tableList
        /// </summary>
        public IList<MExternalTableListInfo> Search(MExternalTableListSearchCriteria pCriteria)
        {
            // Format "info" makes the reply a list, read here as MExternalTableListInfo items.
            return Connection.SendGet<IList<MExternalTableListInfo>>("/database/code({database})/externaltablelist"
                                                                     , new string[0], new IMessage[0]
                                                                     , new[] {"format", "criteria"}
                                                                     , new IMessage[] {new MCode("info"), pCriteria});
        }

        /// <summary>
        /// Search External tableList (async)
        /// </summary>
        public Task<IList<MExternalTableListInfo>> SearchAsync(MExternalTableListSearchCriteria pCriteria)
        {
            // Async twin of Search; keep its format value and criteria in step with the blocking
            // version.
            return Connection.SendGetAsync<IList<MExternalTableListInfo>>("/database/code({database})/externaltablelist"
                                                                          , new string[0], new IMessage[0]
                                                                          , new[] {"format", "criteria"}
                                                                          , new IMessage[] {new MCode("info"), pCriteria});
        }

        /// <summary>
        /// Load an External tableList
        /// </summary>
        public MExternalTableListInfo Load(MCode pExternaltablelist)
        {
            // Unlike the email template Load, this request combines one path pair (the list code)
            // with one query pair (format "info"), and the reply is read as a single
            // MExternalTableListInfo.
            return Connection.SendGet<MExternalTableListInfo>("/database/code({database})/externaltablelist/code({externaltablelist})"
                                                              , new[] {"externaltablelist"}, new IMessage[] {pExternaltablelist}
                                                              , new[] {"format"}
                                                              , new IMessage[] {new MCode("info")});
        }

        /// <summary>
        /// Load an External tableList (async)
        /// </summary>
        public Task<MExternalTableListInfo> LoadAsync(MCode pExternaltablelist)
        {
            // Same path pair and query pair as Load.
            return Connection.SendGetAsync<MExternalTableListInfo>("/database/code({database})/externaltablelist/code({externaltablelist})"
                                                                   , new[] {"externaltablelist"}, new IMessage[] {pExternaltablelist}
                                                                   , new[] {"format"}
                                                                   , new IMessage[] {new MCode("info")});
        }

        /// <summary>
        /// Count External tableList entries
        /// </summary>
        public MInteger CountEntries(MExternalTableListLoadData pCriteria)
        {
            // The /content route has no code placeholder and no path parameters are passed, so the
            // list is chosen only by what the criteria object carries; format "count" makes the
            // reply an MInteger.
            return Connection.SendGet<MInteger>("/database/code({database})/externaltablelist/content"
                                                , new string[0], new IMessage[0]
                                                , new[] {"format", "criteria"}
                                                , new IMessage[] {new MCode("count"), pCriteria});
        }

        /// <summary>
        /// Count External tableList entries (async)
        /// </summary>
        public Task<MInteger> CountEntriesAsync(MExternalTableListLoadData pCriteria)
        {
            // Async twin of CountEntries with the same criteria.
            return Connection.SendGetAsync<MInteger>("/database/code({database})/externaltablelist/content"
                                                     , new string[0], new IMessage[0]
                                                     , new[] {"format", "criteria"}
                                                     , new IMessage[] {new MCode("count"), pCriteria});
        }

        /// <summary>
        /// Search External tableList entries
        /// </summary>
        public IList<MExternalTableListEntryData> SearchEntries(MExternalTableListLoadData pCriteria)
        {
            // The three /content calls differ only in the format value ("count", "entry",
            // "fullinfo") and in the type the reply is read as, so the format string and the
            // generic type must change together; "entry" is read as a list of
            // MExternalTableListEntryData.
            return Connection.SendGet<IList<MExternalTableListEntryData>>("/database/code({database})/externaltablelist/content"
                                                                          , new string[0], new IMessage[0]
                                                                          , new[] {"format", "criteria"}
                                                                          , new IMessage[] {new MCode("entry"), pCriteria});
        }

        /// <summary>
        /// Search External tableList entries (async)
        /// </summary>
        public Task<IList<MExternalTableListEntryData>> SearchEntriesAsync(MExternalTableListLoadData pCriteria)
        {
            // Async twin of SearchEntries.
            return Connection.SendGetAsync<IList<MExternalTableListEntryData>>("/database/code({database})/externaltablelist/content"
                                                                               , new string[0], new IMessage[0]
                                                                               , new[] {"format", "criteria"}
                                                                               , new IMessage[] {new MCode("entry"), pCriteria});
        }

        /// <summary>
        /// Search External tableList entries info
        /// </summary>
        public IList<MExternalTableListEntryFullInfo> SearchEntriesFullInfo(MExternalTableListLoadData pCriteria)
        {
            // Format "fullinfo" on the same route and criteria; the reply is read as a list of
            // MExternalTableListEntryFullInfo.
            return Connection.SendGet<IList<MExternalTableListEntryFullInfo>>("/database/code({database})/externaltablelist/content"
                                                                              , new string[0], new IMessage[0]
                                                                              , new[] {"format", "criteria"}
                                                                              , new IMessage[] {new MCode("fullinfo"), pCriteria});
        }

        /// <summary>
        /// Search External tableList entries info (async)
        /// </summary>
        public Task<IList<MExternalTableListEntryFullInfo>> SearchEntriesFullInfoAsync(MExternalTableListLoadData pCriteria)
        {
            // Async twin of SearchEntriesFullInfo.
            return Connection.SendGetAsync<IList<MExternalTableListEntryFullInfo>>("/database/code({database})/externaltablelist/content"
                                                                                   , new string[0], new IMessage[0]
                                                                                   , new[] {"format", "criteria"}
                                                                                   , new IMessage[] {new MCode("fullinfo"), pCriteria});
        }

        /// <summary>
        /// Search External tableList entries' values
        /// </summary>
        public MExternalTableListValuesEntriesData SearchValues(MExternalTableListLoadData pData)
        {
            // Takes the same MExternalTableListLoadData as the /content calls but sends it as a
            // POST body to /values instead of as a criteria query value, and reads the reply as
            // one MExternalTableListValuesEntriesData.
            return Connection.SendPost<MExternalTableListValuesEntriesData>("/database/code({database})/externaltablelist/values"
                                                                            , new string[0], new IMessage[0]
                                                                            , pData);
        }

        /// <summary>
        /// Search External tableList entries' values (async)
        /// </summary>
        public Task<MExternalTableListValuesEntriesData> SearchValuesAsync(MExternalTableListLoadData pData)
        {
            // Async twin of SearchValues with the same body.
            return Connection.SendPostAsync<MExternalTableListValuesEntriesData>("/database/code({database})/externaltablelist/values"
                                                                                 , new string[0], new IMessage[0]
                                                                                 , pData);
        }

        /// <summary>
        /// Update an External tableList
        /// </summary>
        public void Update(MCode pExternaltablelist, MExternalTableListData pData)
        {
            // Updates post the MExternalTableListData body to the item route, and the dynamic
            // reply is discarded.
            Connection.SendPost<dynamic>("/database/code({database})/externaltablelist/code({externaltablelist})"
                                         , new[] {"externaltablelist"}, new IMessage[] {pExternaltablelist}
                                         , pData);
        }

        /// <summary>
        /// Update an External tableList (async)
        /// </summary>
        public Task UpdateAsync(MCode pExternaltablelist, MExternalTableListData pData)
        {
            // The Task<dynamic> is returned as Task, so callers can await completion but get no
            // result.
            return Connection.SendPostAsync<dynamic>("/database/code({database})/externaltablelist/code({externaltablelist})"
                                                     , new[] {"externaltablelist"}, new IMessage[] {pExternaltablelist}
                                                     , pData);
        }

        /// <summary>
        /// Desactivate External tableList
        /// </summary>
        public void Desactivate(MCode pExternaltablelist)
        {
            // Posts a null body to the /desactivate sub-route; the list is identified only by its
            // code in the path.
            Connection.SendPost<dynamic>("/database/code({database})/externaltablelist/code({externaltablelist})/desactivate"
                                         , new[] {"externaltablelist"}, new IMessage[] {pExternaltablelist}
                                         , null);
        }

        /// <summary>
        /// Desactivate External tableList (async)
        /// </summary>
        public Task DesactivateAsync(MCode pExternaltablelist)
        {
            // Async twin of Desactivate, also with a null body.
            return Connection.SendPostAsync<dynamic>("/database/code({database})/externaltablelist/code({externaltablelist})/desactivate"
                                                     , new[] {"externaltablelist"}, new IMessage[] {pExternaltablelist}
                                                     , null);
        }

        /// <summary>
        /// Reactivate External tableList
        /// </summary>
        public void Reactivate(MCode pExternaltablelist)
        {
            // Same shape as Desactivate, but on the /reactivate sub-route.
            Connection.SendPost<dynamic>("/database/code({database})/externaltablelist/code({externaltablelist})/reactivate"
                                         , new[] {"externaltablelist"}, new IMessage[] {pExternaltablelist}
                                         , null);
        }

        /// <summary>
        /// Reactivate External tableList (async)
        /// </summary>
        public Task ReactivateAsync(MCode pExternaltablelist)
        {
            // Async twin of Reactivate.
            return Connection.SendPostAsync<dynamic>("/database/code({database})/externaltablelist/code({externaltablelist})/reactivate"
                                                     , new[] {"externaltablelist"}, new IMessage[] {pExternaltablelist}
                                                     , null);
        }

        /// <summary>
        /// Delete an External tableList
        /// </summary>
        public void Delete(MCode pExternaltablelist)
        {
            // Delete sends only the path pair, with no query arrays and no body, and discards the
            // reply.
            Connection.SendDelete<dynamic>("/database/code({database})/externaltablelist/code({externaltablelist})"
                                           , new[] {"externaltablelist"}, new IMessage[] {pExternaltablelist});
        }

        /// <summary>
        /// Delete an External tableList (async)
        /// </summary>
        public Task DeleteAsync(MCode pExternaltablelist)
        {
            // Async twin of Delete, exposed as a plain Task.
            return Connection.SendDeleteAsync<dynamic>("/database/code({database})/externaltablelist/code({externaltablelist})"
                                                       , new[] {"externaltablelist"}, new IMessage[] {pExternaltablelist});
        }
        #endregion

        /// <summary>
        /// No null check is made, and every method calls through Connection, so a null connection
        /// throws NullReferenceException at the first operation.
        /// </summary>
        public ExternalTableListService(IConnection pConnection)
        {
            Connection = pConnection;
        }

        /// <summary>
        /// Assigned once in the constructor and never replaced, so every request from this instance
        /// uses the same connection.
        /// </summary>
        public IConnection Connection { get; }
    }

    #endregion
}
