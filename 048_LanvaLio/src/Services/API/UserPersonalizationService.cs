using System.Collections.Generic;
using System.Threading.Tasks;
using LanvaLio.Connection;
using LanvaLio.Messages;

namespace LanvaLio.Services.API
{
    /// <summary>
    /// Exposes the personalization key routes. Unlike user groups, search, load and delete are all
    /// POSTs to named action routes, so these route suffixes must not be swapped for the verb-based
    /// pattern used there.
    /// </summary>
    internal sealed class UserPersonalizationService : IUserPersonalizationService
    {
        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="UserPersonalizationService"/> class.
        /// </summary>
        /// <param name="pConnection">The connection to the server.</param>
        public UserPersonalizationService(IConnection pConnection)
        {
            // Stored without validation; a null connection fails only when a method is called.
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

        #region Create
        /// <summary>
        /// Creates the specified personalization key name.
        /// </summary>
        /// <param name="pPersonalizationKey">The key personalization key.</param>
        /// <returns></returns>
        public MCode Create(MUserPersonalizationKeyCreateData pPersonalizationKey)
        {
            // Creation goes to an explicit "/create" action route, and the response body is read
            // as the new key's code.
            return Connection.SendPost<MCode>($"/database/code({{database}})/userpersonalization/create", new string[0], new IMessage[0], pPersonalizationKey);
        }

        /// <summary>
        /// Creates the specified personalization key name.
        /// </summary>
        /// <param name="pPersonalizationKey">The key personalization key.</param>
        /// <returns></returns>
        public Task<MCode> CreateAsync(MUserPersonalizationKeyCreateData pPersonalizationKey)
        {
            return Connection.SendPostAsync<MCode>($"/database/code({{database}})/userpersonalization/create", new string[0], new IMessage[0], pPersonalizationKey);
        }
        #endregion

        #region Search
        /// <summary>
        /// Search for the specifed personalization key.
        /// </summary>
        /// <param name="pCriteria">The search criteria.</param>
        /// <returns></returns>
        public IList<MUserPersonalizationKeyInfo> Search(MUserPersonalizationKeySearchCriteria pCriteria)
        {
            // The criteria is sent as a POST body rather than as a query value, so search results
            // come back from a POST.
            return Connection.SendPost<IList<MUserPersonalizationKeyInfo>>($"/database/code({{database}})/userpersonalization/search", new string[0], new IMessage[0], pCriteria);
        }

        /// <summary>
        /// Search for the specifed personalization key.
        /// </summary>
        /// <param name="pCriteria">The search criteria.</param>
        /// <returns></returns>
        public Task<IList<MUserPersonalizationKeyInfo>> SearchAsync(MUserPersonalizationKeySearchCriteria pCriteria)
        {
            return Connection.SendPostAsync<IList<MUserPersonalizationKeyInfo>>($"/database/code({{database}})/userpersonalization/search", new string[0], new IMessage[0], pCriteria);
        }
        #endregion

        #region Load
        /// <summary>
        /// Loads the specifed personalization key.
        /// </summary>
        /// <param name="pUserpersonalization">The personalization key name.</param>
        /// <returns></returns>
        public MUserPersonalizationKeyInfo Load(MCode pUserpersonalization)
        {
            // Loading is a POST with a null body to a "/load" sub-route, and
            // "{userpersonalization}" is filled from the single positional route value.
            return Connection.SendPost<MUserPersonalizationKeyInfo>($"/database/code({{database}})/userpersonalization/code({{userpersonalization}})/load", new[] { "userpersonalization" }, new IMessage[] { pUserpersonalization }, null);
        }

        /// <summary>
        /// Loads the specifed personalization key.
        /// </summary>
        /// <param name="pUserpersonalization">The personalization key name.</param>
        /// <returns></returns>
        public Task<MUserPersonalizationKeyInfo> LoadAsync(MCode pUserpersonalization)
        {
            return Connection.SendPostAsync<MUserPersonalizationKeyInfo>($"/database/code({{database}})/userpersonalization/code({{userpersonalization}})/load", new[] { "userpersonalization" }, new IMessage[] { pUserpersonalization }, null);
        }
        #endregion

        #region Update

        /// <summary>
        /// Updates the specifed personalization key.
        /// </summary>
        /// <param name="pUserpersonalization">The personalization key name.</param>
        /// <param name="pData">The new data.</param>
        public void Update(MCode pUserpersonalization, MUserPersonalizationKeyInfo pData)
        {
            // The update body has the same type Load returns, so a loaded value can be edited and
            // sent back. The item route carries no action suffix.
            Connection.SendPost<object>($"/database/code({{database}})/userpersonalization/code({{userpersonalization}})", new[] { "userpersonalization" }, new IMessage[] { pUserpersonalization }, pData);
        }


        /// <summary>
        /// Updates the specifed personalization key.
        /// </summary>
        /// <param name="pUserpersonalization">The personalization key name.</param>
        /// <param name="pData">The new data.</param>
        public Task UpdateAsync(MCode pUserpersonalization, MUserPersonalizationKeyInfo pData)
        {
            return Connection.SendPostAsync<object>($"/database/code({{database}})/userpersonalization/code({{userpersonalization}})", new[] { "userpersonalization" }, new IMessage[] { pUserpersonalization }, pData);
        }
        #endregion

        #region Delete
        /// <summary>
        /// Deletes the specifed personalization key.
        /// </summary>
        /// <param name="pUserpersonalization">The personalization key name.</param>
        public void Delete(MCode pUserpersonalization)
        {
            // Deletion is a POST to a "/delete" sub-route with no body, not an HTTP DELETE.
            Connection.SendPost<object>($"/database/code({{database}})/userpersonalization/code({{userpersonalization}})/delete", new[] { "userpersonalization" }, new IMessage[] { pUserpersonalization }, null);
        }

        /// <summary>
        /// Deletes the specifed personalization key.
        /// </summary>
        /// <param name="pUserpersonalization">The personalization key name.</param>
        public Task DeleteAsync(MCode pUserpersonalization)
        {
            return Connection.SendPostAsync<object>($"/database/code({{database}})/userpersonalization/code({{userpersonalization}})/delete", new[] { "userpersonalization" }, new IMessage[] { pUserpersonalization }, null);
        }
        #endregion
        #endregion
    }
}
