using System.Collections.Generic;
using System.Threading.Tasks;
using LanvaLio.Connection;
using LanvaLio.Messages;

namespace LanvaLio.Services.API
{
    /// <summary>
    /// Service that allow to work with Authority List
    /// </summary>
    sealed class AuthorityListService : IAuthorityListService, IService
    {

        /// <summary>
        /// The connection passed in is kept for the lifetime of the service.
        /// </summary>
        public AuthorityListService(IConnection pConnection)
        {
            Connection = pConnection;
        }

        public IConnection Connection { get; }

        /// <summary>
        /// Create an Authority list entry
        /// </summary>
        /// <param name="pAuthorityList">The authority list to create</param>
        public MCode Create(MAuthorityListCreateData pAuthorityList)
        {
            // A POST to the collection creates a list, and the server's reply is read back as the
            // new list's code.
            return Connection.SendPost<MCode>("/database/code({database})/authoritylist", new string[] { }, new IMessage[] { }
                    , pAuthorityList);
        }

        /// <summary>
        /// Create an Authority list entry
        /// </summary>
        /// <param name="pAuthorityList">The authority list to create</param>
        public Task<MCode> CreateAsync(MAuthorityListCreateData pAuthorityList)
        {
            return Connection.SendPostAsync<MCode>("/database/code({database})/authoritylist", new string[] { }, new IMessage[] { }
                , pAuthorityList);
        }

        /// <summary>
        /// Count the Authority list entries that match the specified search criteria
        /// </summary>
        /// <param name="pCriteria">The search criteria</param>
        public MInteger Count(MAuthorityListSearchCriteria pCriteria)
        {
            // Count and Search hit the same route. Only the "format" query value, "count" or
            // "info", decides whether a number or a list comes back. The criteria object goes in
            // the query string, not the body.
            return Connection.SendGet<MInteger>("/database/code({database})/authoritylist", new string[] { }, new IMessage[] { }
                    , new[] {"format", "criteria"}, new IMessage[] { new MCode("count"), pCriteria });
        }

        /// <summary>
        /// Count the Authority list entries that match the specified search criteria
        /// </summary>
        /// <param name="pCriteria">The search criteria</param>
        public Task<MInteger> CountAsync(MAuthorityListSearchCriteria pCriteria)
        {
            return Connection.SendGetAsync<MInteger>("/database/code({database})/authoritylist", new string[] { }, new IMessage[] { }
                , new[] {"format", "criteria"}, new IMessage[] { new MCode("count"), pCriteria });
        }

        /// <summary>
        /// Search the Authority list entries that match the specified search criteria
        /// </summary>
        /// <param name="pCriteria">The search criteria</param>
        public IList<MAuthorityListInfo> Search(MAuthorityListSearchCriteria pCriteria)
        {
            // The "format" value must stay "info" here, because the response is read as a list of
            // info records.
            return Connection.SendGet<IList<MAuthorityListInfo>>("/database/code({database})/authoritylist", new string[] { }, new IMessage[] { }
                    , new[] {"format", "criteria"}, new IMessage[] { new MCode("info"), pCriteria });
        }

        /// <summary>
        /// Search the Authority list entries that match the specified search criteria
        /// </summary>
        /// <param name="pCriteria">The search criteria</param>
        public Task<IList<MAuthorityListInfo>> SearchAsync(MAuthorityListSearchCriteria pCriteria)
        {
            return Connection.SendGetAsync<IList<MAuthorityListInfo>>("/database/code({database})/authoritylist", new string[] { }, new IMessage[] { }
                , new[] {"format", "criteria"}, new IMessage[] { new MCode("info"), pCriteria });
        }

        /// <summary>
        /// Load the AuthorityList
        /// </summary>
        /// <param name="pAuthoritylist">The identifier of the Authority list to load</param>
        public MAuthorityListInfo Load(MCode pAuthoritylist)
        {
            // Loading by code returns a single info record through the same shape Search uses.
            return Connection.SendGet<MAuthorityListInfo>("/database/code({database})/authoritylist/code({authoritylist})", new[] {"authoritylist"}, new IMessage[] {pAuthoritylist}
                    , new string[] { }, new IMessage[] { });
        }

        /// <summary>
        /// Load the AuthorityList
        /// </summary>
        /// <param name="pAuthoritylist">The identifier of the Authority list to load</param>
        public Task<MAuthorityListInfo> LoadAsync(MCode pAuthoritylist)
        {
            return Connection.SendGetAsync<MAuthorityListInfo>("/database/code({database})/authoritylist/code({authoritylist})", new[] {"authoritylist"}, new IMessage[] {pAuthoritylist}
                , new string[] { }, new IMessage[] { });
        }

        /// <summary>
        /// Update the meta-data of the Authority list
        /// </summary>
        /// <param name="pAuthoritylist">The identifier of the Authority list to update</param>
        /// <param name="pData">The Authority list to update</param>
        public void Update(MCode pAuthoritylist, MAuthorityListData pData)
        {
            // This update uses POST on the list's own route, not PUT as the other services do.
            // Replacing it with PUT would be a different request to the server.
            Connection.SendPost<object>("/database/code({database})/authoritylist/code({authoritylist})", new[] {"authoritylist"}, new IMessage[] {pAuthoritylist}
                    , pData);
        }

        /// <summary>
        /// Update the meta-data of the Authority list
        /// </summary>
        /// <param name="pAuthoritylist">The identifier of the Authority list to update</param>
        /// <param name="pData">The Authority list to update</param>
        public Task UpdateAsync(MCode pAuthoritylist, MAuthorityListData pData)
        {
            return Connection.SendPostAsync<object>("/database/code({database})/authoritylist/code({authoritylist})", new[] {"authoritylist"}, new IMessage[] {pAuthoritylist}
                , pData);
        }

        /// <summary>
        /// Append or replace entry of an Authority list. Used to avoid heavy transfer
        /// </summary>
        /// <param name="pAuthoritylist">The identifier of the Authority list</param>
        /// <param name="pPartialData">The Authority list partial update</param>
        public void PartialUpdate(MCode pAuthoritylist, MAuthorityListPartialUpdateData pPartialData)
        {
            // The partial update goes to its own sub-route, so only the entries described in
            // pPartialData are sent instead of the whole list.
            Connection.SendPost<object>("/database/code({database})/authoritylist/code({authoritylist})/partialupdate", new[] {"authoritylist"}, new IMessage[] {pAuthoritylist}
                    , pPartialData);
        }

        /// <summary>
        /// Append or replace entry of an Authority list. Used to avoid heavy transfer
        /// </summary>
        /// <param name="pAuthoritylist">The identifier of the Authority list</param>
        /// <param name="pPartialData">The Authority list partial update</param>
        public Task PartialUpdateAsync(MCode pAuthoritylist, MAuthorityListPartialUpdateData pPartialData)
        {
            return Connection.SendPostAsync<object>("/database/code({database})/authoritylist/code({authoritylist})/partialupdate", new[] {"authoritylist"}, new IMessage[] {pAuthoritylist}
                , pPartialData);
        }

        /// <summary>
        /// Add an entry to the specified Authority list
        /// </summary>
        /// <param name="pAuthoritylist">The identifier of the Authority list</param>
        /// <param name="pAlentry">The Authority list entry to add</param>
        public MCode AddEntry(MCode pAuthoritylist, MAuthorityListEntryInfo pAlentry)
        {
            // Adding an entry returns the server-assigned code of that entry. UpdateEntry and
            // DeleteEntry need that code.
            return Connection.SendPost<MCode>("/database/code({database})/authoritylist/code({authoritylist})/entry", new[] {"authoritylist"}, new IMessage[] {pAuthoritylist}
                    , pAlentry);
        }

        /// <summary>
        /// Add an entry to the specified Authority list
        /// </summary>
        /// <param name="pAuthoritylist">The identifier of the Authority list</param>
        /// <param name="pAlentry">The Authority list entry to add</param>
        public Task<MCode> AddEntryAsync(MCode pAuthoritylist, MAuthorityListEntryInfo pAlentry)
        {
            return Connection.SendPostAsync<MCode>("/database/code({database})/authoritylist/code({authoritylist})/entry", new[] {"authoritylist"}, new IMessage[] {pAuthoritylist}
                , pAlentry);
        }

        /// <summary>
        /// Update an entry of the specified Authority list
        /// </summary>
        /// <param name="pAuthoritylist">The identifier of the Authority list</param>
        /// <param name="pAlentry">The identifier of the entry to update</param>
        /// <param name="pData">The updated entry of the Authority list</param>
        public void UpdateEntry(MCode pAuthoritylist, MCode pAlentry, MAuthorityListEntryInfo pData)
        {
            // There are two path values here, and "authoritylist" and "alentry" bind by position
            // to pAuthoritylist and pAlentry. Swapping the order would target the wrong resource.
            Connection.SendPost<object>("/database/code({database})/authoritylist/code({authoritylist})/entry/code({alentry})", new[] {"authoritylist", "alentry"}, new IMessage[] {pAuthoritylist, pAlentry}
                    , pData);
        }

        /// <summary>
        /// Update an entry of the specified Authority list
        /// </summary>
        /// <param name="pAuthoritylist">The identifier of the Authority list</param>
        /// <param name="pAlentry">The identifier of the entry to update</param>
        /// <param name="pData">The updated entry of the Authority list</param>
        public Task UpdateEntryAsync(MCode pAuthoritylist, MCode pAlentry, MAuthorityListEntryInfo pData)
        {
            return Connection.SendPostAsync<object>("/database/code({database})/authoritylist/code({authoritylist})/entry/code({alentry})", new[] {"authoritylist", "alentry"}, new IMessage[] {pAuthoritylist, pAlentry}
                , pData);
        }

        /// <summary>
        /// Delete an entry of the specified Authority List
        /// </summary>
        /// <param name="pAuthoritylist">The identifier of the Authority List</param>
        /// <param name="pAlentry">The identifier of the entry to delete</param>
        public void DeleteEntry(MCode pAuthoritylist, MCode pAlentry)
        {
            // Deleting an entry leaves the list itself in place, whereas Delete below removes the
            // list and its entries.
            Connection.SendDelete<object>("/database/code({database})/authoritylist/code({authoritylist})/entry/code({alentry})", new[] {"authoritylist", "alentry"}, new IMessage[] {pAuthoritylist, pAlentry});
        }

        /// <summary>
        /// Delete an entry of the specified Authority List
        /// </summary>
        /// <param name="pAuthoritylist">The identifier of the Authority List</param>
        /// <param name="pAlentry">The identifier of the entry to delete</param>
        public Task DeleteEntryAsync(MCode pAuthoritylist, MCode pAlentry)
        {
            return Connection.SendDeleteAsync<object>("/database/code({database})/authoritylist/code({authoritylist})/entry/code({alentry})", new[] {"authoritylist", "alentry"}, new IMessage[] {pAuthoritylist, pAlentry});
        }

        /// <summary>
        /// Desactivate an Authority list and all its entries
        /// </summary>
        /// <param name="pAuthoritylist">The identifier of the Authority list to desactivate</param>
        public void Desactivate(MCode pAuthoritylist)
        {
            // The action is carried entirely by the /desactivate route, so the body is
            // deliberately null. Reactivate has the same shape.
            Connection.SendPost<object>("/database/code({database})/authoritylist/code({authoritylist})/desactivate", new[] {"authoritylist"}, new IMessage[] {pAuthoritylist}
                    , null);
        }

        /// <summary>
        /// Desactivate an Authority list and all its entries
        /// </summary>
        /// <param name="pAuthoritylist">The identifier of the Authority list to desactivate</param>
        public Task DesactivateAsync(MCode pAuthoritylist)
        {
            return Connection.SendPostAsync<object>("/database/code({database})/authoritylist/code({authoritylist})/desactivate", new[] {"authoritylist"}, new IMessage[] {pAuthoritylist}
                , null);
        }

        /// <summary>
        /// Reactivate an Authority list and all its entries
        /// </summary>
        /// <param name="pAuthoritylist">The identifier of the Authority list to reactivate</param>
        public void Reactivate(MCode pAuthoritylist)
        {
            // This mirrors Desactivate with a null body. Only the last route segment differs.
            Connection.SendPost<object>("/database/code({database})/authoritylist/code({authoritylist})/reactivate", new[] {"authoritylist"}, new IMessage[] {pAuthoritylist}
                    , null);
        }

        /// <summary>
        /// Reactivate an Authority list and all its entries
        /// </summary>
        /// <param name="pAuthoritylist">The identifier of the Authority list to reactivate</param>
        public Task ReactivateAsync(MCode pAuthoritylist)
        {
            return Connection.SendPostAsync<object>("/database/code({database})/authoritylist/code({authoritylist})/reactivate", new[] {"authoritylist"}, new IMessage[] {pAuthoritylist}
                , null);
        }

        /// <summary>
        /// Delete an authority list, delete all associated entries
        /// </summary>
        /// <param name="pAuthoritylist">The identifier of the Authority list to delete</param>
        public void Delete(MCode pAuthoritylist)
        {
            // This DELETE shares its route with Load and Update. Only the verb distinguishes them.
            Connection.SendDelete<object>("/database/code({database})/authoritylist/code({authoritylist})", new[] {"authoritylist"}, new IMessage[] {pAuthoritylist});
        }

        /// <summary>
        /// Delete an authority list, delete all associated entries
        /// </summary>
        /// <param name="pAuthoritylist">The identifier of the Authority list to delete</param>
        public Task DeleteAsync(MCode pAuthoritylist)
        {
            return Connection.SendDeleteAsync<object>("/database/code({database})/authoritylist/code({authoritylist})", new[] {"authoritylist"}, new IMessage[] {pAuthoritylist});
        }
    }}
