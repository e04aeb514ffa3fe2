using System.Collections.Generic;
using TorroVan.LowLevel;
using TorroVan.Messages;

namespace TorroVan.Services.Proprietary
{
    /// <summary>
    /// Proprietary implementation of <see cref="IAuthorityListService"/>
    /// </summary>
    internal sealed class AuthorityListProprietaryService : IAuthorityListService
    {
        /// <summary>
        /// Constructor of <see cref="AuthorityListProprietaryService"/>
        /// </summary>
        /// <param name="pConnection">Connection exclusively used by this service</param>
        public AuthorityListProprietaryService(ConnectionWeb pConnection)
        {
            // The service keeps no state of its own, so every call reuses this one connection, and
            // the "{database}" placeholder in each route is left for the connection to fill.
            Connection = pConnection;
        }

        /// <summary>
        /// Connection exclusively used by this service
        /// </summary>
        public ConnectionWeb Connection { get; }

        #region IAuthorityListService Members

        /// <summary>
        /// Create an authority list
        /// </summary>
        /// <param name="pAuthorityList">Data to create authority list</param>
        /// <returns>Code of created authority list</returns>
        public MCode Create(MAuthorityListCreateData pAuthorityList)
        {
            // The route carries only the "{database}" placeholder, so the placeholder name and
            // value arrays stay empty and the list is created in whichever database the connection
            // targets.
            return Connection.SendPost<MCode>("/database/code({database})/authoritylist", new string[0], new IMessage[0], pAuthorityList);
        }

        /// <summary>
        /// Count authority list with search criteria
        /// </summary>
        /// <param name="pCriteria">Criteria of authority list to count</param>
        /// <returns>Count result</returns>
        public MInteger Count(MAuthorityListSearchCriteria pCriteria)
        {
            // Count and Search share one route and differ only in the "format" query value,
            // "count" here against "info" in Search, so changing either value changes what the
            // server returns.
            return Connection.SendGet<MInteger>("/database/code({database})/authoritylist", new string[0], new IMessage[0], new[] { "format", "criteria" }, new IMessage[] { new MCode("count"), pCriteria });
        }

        /// <summary>
        /// Search authority lists with criteria
        /// </summary>
        /// <param name="pCriteria">Criteria of authority lists to search</param>
        /// <returns>Authority lists found</returns>
        public IList<MAuthorityListInfo> Search(MAuthorityListSearchCriteria pCriteria)
        {
            // The query names and the query values pair up by position, so "format" must stay
            // first to match the format code and "criteria" second to match the criteria.
            return Connection.SendGet<IList<MAuthorityListInfo>>("/database/code({database})/authoritylist", new string[0], new IMessage[0], new[] { "format", "criteria" }, new IMessage[] { new MCode("info"), pCriteria });
        }

        /// <summary>
        /// Load an authority list by his code
        /// </summary>
        /// <param name="pAuthoritylist">Code of authority list to load</param>
        /// <returns>Authority list found</returns>
        public MAuthorityListInfo Load(MCode pAuthoritylist)
        {
            // The name "authoritylist" fills the "{authoritylist}" placeholder by position, so it
            // must keep exactly the spelling used in the route.
            return Connection.SendGet<MAuthorityListInfo>("/database/code({database})/authoritylist/code({authoritylist})", new[] { "authoritylist" }, new IMessage[] { pAuthoritylist }, new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Update an authority list
        /// </summary>
        /// <param name="pAuthoritylist">Code of authority list to update</param>
        /// <param name="pData">Updated Data</param>
        public void Update(MCode pAuthoritylist, MAuthorityListData pData)
        {
            // A full update goes to the same route as Load but is sent as a POST with a body, and
            // the returned object result is discarded.
            Connection.SendPost<object>("/database/code({database})/authoritylist/code({authoritylist})", new[] { "authoritylist" }, new IMessage[] { pAuthoritylist }, pData);
        }

        /// <summary>
        /// Update partial data of an authority list
        /// </summary>
        /// <param name="pAuthoritylist">Code of authority list to update</param>
        /// <param name="pPartialData">Partial updated Data</param>
        public void PartialUpdate(MCode pAuthoritylist, MAuthorityListPartialUpdateData pPartialData)
        {
            // The partial update has its own "/partialupdate" sub-route, which keeps it apart from
            // the full update posted to the bare code route.
            Connection.SendPost<object>("/database/code({database})/authoritylist/code({authoritylist})/partialupdate", new[] { "authoritylist" }, new IMessage[] { pAuthoritylist }, pPartialData);
        }

        /// <summary>
        /// Add an entry to an authority list
        /// </summary>
        /// <param name="pAuthoritylist">Code of authority to update</param>
        /// <param name="pAlentry">Data of entry to add</param>
        /// <returns>Newly created entry code list</returns>
        public MCode AddEntry(MCode pAuthoritylist, MAuthorityListEntryData pAlentry)
        {
            // Entries are created under the list's code, so the returned entry code only
            // identifies the entry together with the same list code.
            return Connection.SendPost<MCode>("/database/code({database})/authoritylist/code({authoritylist})/entry", new[] { "authoritylist" }, new IMessage[] { pAuthoritylist }, pAlentry);
        }

        /// <summary>
        /// Update an entry of an authority list
        /// </summary>
        /// <param name="pAuthoritylist">Code of authority list to update</param>
        /// <param name="pAlentry">Code of entry to update</param>
        /// <param name="pData">Updated Data</param>
        public void UpdateEntry(MCode pAuthoritylist, MCode pAlentry, MAuthorityListEntryData pData)
        {
            // Two placeholders are filled here, and the names and values arrays must list
            // "authoritylist" and "alentry" in the same order.
            Connection.SendPost<object>("/database/code({database})/authoritylist/code({authoritylist})/entry/code({alentry})", new[] { "authoritylist", "alentry" }, new IMessage[] { pAuthoritylist, pAlentry }, pData);
        }

        /// <summary>
        /// Delete an entry
        /// </summary>
        /// <param name="pAuthoritylist">Code of authority list</param>
        /// <param name="pAlentry">Code of entry to delete</param>
        public void DeleteEntry(MCode pAuthoritylist, MCode pAlentry)
        {
            // Only the entry route is deleted here, while the list itself is removed by Delete on
            // the shorter route.
            Connection.SendDelete<object>("/database/code({database})/authoritylist/code({authoritylist})/entry/code({alentry})", new[] { "authoritylist", "alentry" }, new IMessage[] { pAuthoritylist, pAlentry });
        }

        /// <summary>
        /// Desactivate an authority list
        /// </summary>
        /// <param name="pAuthoritylist">Code of authority list to desactivate</param>
        public void Desactivate(MCode pAuthoritylist)
        {
            // Deactivation is a POST to an action sub-route with a null body, which differs from
            // Delete on the bare code route.
            Connection.SendPost<object>("/database/code({database})/authoritylist/code({authoritylist})/desactivate", new[] { "authoritylist" }, new IMessage[] { pAuthoritylist }, null);
        }

        /// <summary>
        /// Reacivate an authority list
        /// </summary>
        /// <param name="pAuthoritylist">Code of authority list to reactivate</param>
        public void Reactivate(MCode pAuthoritylist)
        {
            // This is the counterpart of Desactivate, also sent with a null body, so the action is
            // carried only by the route suffix.
            Connection.SendPost<object>("/database/code({database})/authoritylist/code({authoritylist})/reactivate", new[] { "authoritylist" }, new IMessage[] { pAuthoritylist }, null);
        }

        /// <summary>
        /// Delete an authority list
        /// </summary>
        /// <param name="pAuthoritylist">Code of authority list to delete</param>
        public void Delete(MCode pAuthoritylist)
        {
            // A DELETE on the list's own code route, which is the same route that Load reads and
            // Update posts to.
            Connection.SendDelete<object>("/database/code({database})/authoritylist/code({authoritylist})", new[] { "authoritylist" }, new IMessage[] { pAuthoritylist });
        }
        #endregion
    }
}
