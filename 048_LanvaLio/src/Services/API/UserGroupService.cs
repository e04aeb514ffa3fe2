using System.Collections.Generic;
using System.Threading.Tasks;

using LanvaLio.Connection;
using LanvaLio.Messages;

namespace LanvaLio.Services.API
{
    /// <summary>
    /// Exposes the user group routes of a database; every method is a single request on the shared
    /// connection, with a blocking and an asynchronous form that use the same route and arguments.
    /// </summary>
    internal sealed class UserGroupService : IUserGroupService
    {

        #region Constructor

        /// <summary>
        /// The connection is stored as given, with no null check, so a null connection only fails
        /// on the first call.
        /// </summary>
        public UserGroupService(IConnection pConnection)
        {
            Connection = pConnection;
        }

        #endregion

        #region API

        /// <summary>
        /// Connection used to communicate with the server.
        /// </summary>
        /// <value>
        /// The connection.
        /// </value>
        public IConnection Connection { get; }

        /// <summary>
        /// Creates the specified user group.
        /// </summary>
        /// <param name="pDefinition">The definition.</param>
        /// <returns></returns>
        public MCode Create(MUserGroupCreateData pDefinition)
        {
            // The doubled braces in the interpolated string keep "{database}" as literal text.
            // That placeholder has no name in the parameter arrays, so it is left for the
            // connection to fill; the empty arrays mean no route values of this call's own.
            return Connection.SendPost<MCode>($"/database/code({{database}})/usergroup", new string[0], new IMessage[0], pDefinition);
        }

        /// <summary>
        /// Creates the specified user group.
        /// </summary>
        /// <param name="pDefinition">The definition.</param>
        /// <returns></returns>
        public Task<MCode> CreateAsync(MUserGroupCreateData pDefinition)
        {
            // Keep this route and argument list identical to Create, since the two forms are
            // expected to behave the same.
            return Connection.SendPostAsync<MCode>($"/database/code({{database}})/usergroup", new string[0], new IMessage[0], pDefinition);
        }


        /// <summary>
        /// Counts the user group according to a search criteria.
        /// </summary>
        /// <param name="pCriteria">The search criteria.</param>
        /// <returns></returns>
        public MInteger Count(MUserGroupSearchCriteria pCriteria)
        {
            // Count, SearchCode, SearchShortInfo and SearchInfo all GET the same collection route
            // and differ only in the "format" query value. The format decides the response shape,
            // so it must match the generic type requested: "count" is read as an MInteger here.
            // The name arrays and value arrays are matched by position and must stay the same
            // length.
            return Connection.SendGet<MInteger>($"/database/code({{database}})/usergroup", new string[0], new IMessage[0], new string[] { "format", "criteria" }, new IMessage[] { new MCode("count"), pCriteria });
        }

        /// <summary>
        /// Counts the user group according to a search criteria.
        /// </summary>
        /// <param name="pCriteria">The search criteria.</param>
        /// <returns></returns>
        public Task<MInteger> CountAsync(MUserGroupSearchCriteria pCriteria)
        {
            // Same request as Count; the format code and the result type must change together in
            // both forms.
            return Connection.SendGetAsync<MInteger>($"/database/code({{database}})/usergroup", new string[0], new IMessage[0], new string[] { "format", "criteria" }, new IMessage[] { new MCode("count"), pCriteria });
        }


        /// <summary>
        /// Retrieves user group id list according to a search criteria.
        /// </summary>
        /// <param name="pCriteria">The search criteria.</param>
        /// <returns></returns>
        public IList<MCode> SearchCode(MUserGroupSearchCriteria pCriteria)
        {
            // The "code" format returns only identifiers, read as a list of MCode.
            return Connection.SendGet<IList<MCode>>($"/database/code({{database}})/usergroup", new string[0], new IMessage[0], new string[] { "format", "criteria" }, new IMessage[] { new MCode("code"), pCriteria });
        }

        /// <summary>
        /// Retrieves user group id list according to a search criteria.
        /// </summary>
        /// <param name="pCriteria">The search criteria.</param>
        /// <returns></returns>
        public Task<IList<MCode>> SearchCodeAsync(MUserGroupSearchCriteria pCriteria)
        {
            return Connection.SendGetAsync<IList<MCode>>($"/database/code({{database}})/usergroup", new string[0], new IMessage[0], new string[] { "format", "criteria" }, new IMessage[] { new MCode("code"), pCriteria });
        }


        /// <summary>
        /// Searches user group short information.
        /// </summary>
        /// <param name="pCriteria">The search criteria.</param>
        /// <returns></returns>
        public IList<MUserGroupShortInfo> SearchShortInfo(MUserGroupSearchCriteria pCriteria)
        {
            // The "shortinfo" format must be read as MUserGroupShortInfo items; pairing it with
            // the full info type would mismatch the response.
            return Connection.SendGet<IList<MUserGroupShortInfo>>($"/database/code({{database}})/usergroup", new string[0], new IMessage[0], new string[] { "format", "criteria" }, new IMessage[] { new MCode("shortinfo"), pCriteria });
        }

        /// <summary>
        /// Searches user group short information.
        /// </summary>
        /// <param name="pCriteria">The search criteria.</param>
        /// <returns></returns>
        public Task<IList<MUserGroupShortInfo>> SearchShortInfoAsync(MUserGroupSearchCriteria pCriteria)
        {
            return Connection.SendGetAsync<IList<MUserGroupShortInfo>>($"/database/code({{database}})/usergroup", new string[0], new IMessage[0], new string[] { "format", "criteria" }, new IMessage[] { new MCode("shortinfo"), pCriteria });
        }


        /// <summary>
        /// Searches user group information.
        /// </summary>
        /// <param name="pCriteria">The search criteria.</param>
        /// <returns></returns>
        public IList<MUserGroupInfo> SearchInfo(MUserGroupSearchCriteria pCriteria)
        {
            // The "info" format returns full records; the criteria goes along unchanged as the
            // second query value.
            return Connection.SendGet<IList<MUserGroupInfo>>($"/database/code({{database}})/usergroup", new string[0], new IMessage[0], new string[] { "format", "criteria" }, new IMessage[] { new MCode("info"), pCriteria });
        }

        /// <summary>
        /// Searches user group information.
        /// </summary>
        /// <param name="pCriteria">The search criteria.</param>
        /// <returns></returns>
        public Task<IList<MUserGroupInfo>> SearchInfoAsync(MUserGroupSearchCriteria pCriteria)
        {
            return Connection.SendGetAsync<IList<MUserGroupInfo>>($"/database/code({{database}})/usergroup", new string[0], new IMessage[0], new string[] { "format", "criteria" }, new IMessage[] { new MCode("info"), pCriteria });
        }


        /// <summary>
        /// Loads user group information.
        /// </summary>
        /// <param name="pUsergroup">The user's group to load.</param>
        /// <returns></returns>
        public MUserGroupInfo Load(MCode pUsergroup)
        {
            // "{usergroup}" in the route is paired by position with pUsergroup through the
            // single-entry name and value arrays. No query values are sent.
            return Connection.SendGet<MUserGroupInfo>($"/database/code({{database}})/usergroup/code({{usergroup}})", new string[] { "usergroup" }, new IMessage[] { pUsergroup }, new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Loads user group information.
        /// </summary>
        /// <param name="pUsergroup">The user's group to load.</param>
        /// <returns></returns>
        public Task<MUserGroupInfo> LoadAsync(MCode pUsergroup)
        {
            return Connection.SendGetAsync<MUserGroupInfo>($"/database/code({{database}})/usergroup/code({{usergroup}})", new string[] { "usergroup" }, new IMessage[] { pUsergroup }, new string[0], new IMessage[0]);
        }


        /// <summary>
        /// Updates the specified user groups's information.
        /// </summary>
        /// <param name="pUsergroup">The user's group to update.</param>
        /// <param name="pData">The information to update.</param>
        public void Update(MCode pUsergroup, MUserGroupUpdateData pData)
        {
            // Update POSTs to the same item route that Load reads with GET, so the HTTP verb alone
            // tells them apart. The response is read as object and then discarded.
            Connection.SendPost<object>($"/database/code({{database}})/usergroup/code({{usergroup}})", new string[] { "usergroup" }, new IMessage[] { pUsergroup }, pData);
        }

        /// <summary>
        /// Updates the specified user groups's information.
        /// </summary>
        /// <param name="pUsergroup">The user's group to update.</param>
        /// <param name="pData">The information to update.</param>
        public Task UpdateAsync(MCode pUsergroup, MUserGroupUpdateData pData)
        {
            return Connection.SendPostAsync<object>($"/database/code({{database}})/usergroup/code({{usergroup}})", new string[] { "usergroup" }, new IMessage[] { pUsergroup }, pData);
        }


        /// <summary>
        /// Desactivates the specified user's group.
        /// </summary>
        /// <param name="pUsergroup">The user's group to desactivate.</param>
        public void Desactivate(MCode pUsergroup)
        {
            // Deactivation is its own sub-route with a null body, so the group code in the route
            // is the only input.
            Connection.SendPost<object>($"/database/code({{database}})/usergroup/code({{usergroup}})/desactivate", new string[] { "usergroup" }, new IMessage[] { pUsergroup }, null);
        }

        /// <summary>
        /// Desactivates the specified user's group.
        /// </summary>
        /// <param name="pUsergroup">The user's group to desactivate.</param>
        public Task DesactivateAsync(MCode pUsergroup)
        {
            return Connection.SendPostAsync<object>($"/database/code({{database}})/usergroup/code({{usergroup}})/desactivate", new string[] { "usergroup" }, new IMessage[] { pUsergroup }, null);
        }


        /// <summary>
        /// Reactivates the specified user's group.
        /// </summary>
        /// <param name="pUsergroup">The user's group to reactivate.</param>
        public void Reactivate(MCode pUsergroup)
        {
            // Mirrors Desactivate, changing only the final route segment.
            Connection.SendPost<object>($"/database/code({{database}})/usergroup/code({{usergroup}})/reactivate", new string[] { "usergroup" }, new IMessage[] { pUsergroup }, null);
        }

        /// <summary>
        /// Reactivates the specified user's group.
        /// </summary>
        /// <param name="pUsergroup">The user's group to reactivate.</param>
        public Task ReactivateAsync(MCode pUsergroup)
        {
            return Connection.SendPostAsync<object>($"/database/code({{database}})/usergroup/code({{usergroup}})/reactivate", new string[] { "usergroup" }, new IMessage[] { pUsergroup }, null);
        }


        /// <summary>
        /// Deletes the specified user's group.
        /// </summary>
        /// <param name="pUsergroup">The user's group to delete.</param>
        public void Delete(MCode pUsergroup)
        {
            // An HTTP DELETE on the item route; unlike the personalization service, there is no
            // "/delete" sub-route.
            Connection.SendDelete<object>($"/database/code({{database}})/usergroup/code({{usergroup}})", new string[] { "usergroup" }, new IMessage[] { pUsergroup });
        }

        /// <summary>
        /// Deletes the specified user's group.
        /// </summary>
        /// <param name="pUsergroup">The user's group to delete.</param>
        public Task DeleteAsync(MCode pUsergroup)
        {
            return Connection.SendDeleteAsync<object>($"/database/code({{database}})/usergroup/code({{usergroup}})", new string[] { "usergroup" }, new IMessage[] { pUsergroup });
        }

        #endregion
    }
}
