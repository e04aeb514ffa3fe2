using System.Collections.Generic;
using NLog;
using Newtonsoft.Json;
using System.Threading.Tasks;
using LanvaLio.Connection;
using LanvaLio.Exceptions;
using LanvaLio.Messages;

namespace LanvaLio.Services.API
{
    /// <summary>
    /// LinkCategory Service.
    /// </summary>
    sealed class LinkCategoryService : ILinkCategoryService, IService
    {
        /// <summary>
        /// Construct an instance of this object using the given connection.
        /// </summary>
        /// <param name="pConnection">The connection.</param>
        public LinkCategoryService(IConnection pConnection)
        {
            // The connection is stored without a null check. Every call below depends on it.
            Connection = pConnection;
        }

        /// <summary>
        /// The connection to the server.
        /// </summary>
        public IConnection Connection { get; }

        /// <summary>
        /// Creates a new link category.
        /// </summary>
        /// <param name="pCategory">The definition for the new category.</param>
        /// <returns>The code of the new linkcategory if the creation is successful.</returns>
        public MCode Create(MLinkCategoryCreateData pCategory)
        {
            // Unlike the lifecycle Create, this reads an MCode back from the response, so the
            // caller receives the new category's code.
            return Connection.SendPost<MCode>("/database/code({database})/linkcategory",
                new string[0], new IMessage[0],
                pCategory);
        }

        /// <summary>
        /// Creates a new link category.
        /// </summary>
        /// <param name="pCategory">The definition for the new category.</param>
        /// <returns>The code of the new linkcategory if the creation is successful.</returns>
        public Task<MCode> CreateAsync(MLinkCategoryCreateData pCategory)
        {
            // This has the same route and body as Create and yields the new code when the task
            // completes.
            return Connection.SendPostAsync<MCode>("/database/code({database})/linkcategory",
                new string[0], new IMessage[0],
                pCategory);
        }

        /// <summary>
        /// Counts the number of link categories which match the given criteria.
        /// </summary>
        /// <param name="pCriteria">The criteria against which to count the objects.</param>
        /// <returns>An integer object containing the count.</returns>
        public MInteger Count(MLinkCategorySearchCriteria pCriteria)
        {
            // The query names and values are matched by position. "format" set to the count code
            // makes the server reply with a number instead of entries.
            return Connection.SendGet<MInteger>("/database/code({database})/linkcategory",
                new string[0], new IMessage[0],
                new string[] { "format", "criteria" },
                new IMessage[] { new MCode("count"), pCriteria });
        }

        /// <summary>
        /// Counts the number of link categories which match the given criteria.
        /// </summary>
        /// <param name="pCriteria">The criteria against which to count the objects.</param>
        /// <returns>An integer object containing the count.</returns>
        public Task<MInteger> CountAsync(MLinkCategorySearchCriteria pCriteria)
        {
            // This uses the same URL as SearchAsync; only the format code selects count or info.
            return Connection.SendGetAsync<MInteger>("/database/code({database})/linkcategory",
                new string[0], new IMessage[0],
                new string[] { "format", "criteria" },
                new IMessage[] { new MCode("count"), pCriteria });
        }

        /// <summary>
        /// Search for link categories which match the given criteria.
        /// </summary>
        /// <param name="pCriteria">The criteria against which to match the categories.</param>
        /// <returns>The matching link category objects.</returns>
        public IList<MLinkCategoryInfo> Search(MLinkCategorySearchCriteria pCriteria)
        {
            // Format "info" makes this URL return category entries. Count uses the same criteria
            // with format "count".
            return Connection.SendGet<IList<MLinkCategoryInfo>>("/database/code({database})/linkcategory",
                new string[0], new IMessage[0],
                new string[] { "format", "criteria" },
                new IMessage[] { new MCode("info"), pCriteria });
        }

        /// <summary>
        /// Search for link categories which match the given criteria.
        /// </summary>
        /// <param name="pCriteria">The criteria against which to match the categories.</param>
        /// <returns>The matching link category objects.</returns>
        public Task<IList<MLinkCategoryInfo>> SearchAsync(MLinkCategorySearchCriteria pCriteria)
        {
            // The names and values arrays must stay aligned: "format" first, "criteria" second.
            return Connection.SendGetAsync<IList<MLinkCategoryInfo>>("/database/code({database})/linkcategory",
                new string[0], new IMessage[0],
                new string[] { "format", "criteria" },
                new IMessage[] { new MCode("info"), pCriteria });
        }

        /// <summary>
        /// Loads the given link category.
        /// </summary>
        /// <param name="pLinkcategory">The code of the link category.</param>
        /// <returns>The link category information.</returns>
        public MLinkCategoryInfo Load(MCode pLinkcategory)
        {
            // The "linkcategory" name must match the {linkcategory} placeholder in the path for
            // the code to be substituted.
            return Connection.SendGet<MLinkCategoryInfo>("/database/code({database})/linkcategory/code({linkcategory})",
                new string[] { "linkcategory" }, new IMessage[] { pLinkcategory },
                new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Loads the given link category.
        /// </summary>
        /// <param name="pLinkcategory">The code of the link category.</param>
        /// <returns>The link category information.</returns>
        public Task<MLinkCategoryInfo> LoadAsync(MCode pLinkcategory)
        {
            // There are no query parameters, so both query arrays are empty.
            return Connection.SendGetAsync<MLinkCategoryInfo>("/database/code({database})/linkcategory/code({linkcategory})",
                new string[] { "linkcategory" }, new IMessage[] { pLinkcategory },
                new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Updates the given link category.
        /// </summary>
        /// <param name="pLinkcategory">The link category code.</param>
        /// <param name="pCategory">The definition for the updated category.</param>
        public void Update(MCode pLinkcategory, MLinkCategoryData pCategory)
        {
            // This posts the category data to the item path. Rules use a separate "/rules" route
            // and body type, so this call does not replace them.
            Connection.SendPost<object>("/database/code({database})/linkcategory/code({linkcategory})",
                new string[] { "linkcategory" }, new IMessage[] { pLinkcategory },
                pCategory);
        }

        /// <summary>
        /// Updates the given link category.
        /// </summary>
        /// <param name="pLinkcategory">The link category code.</param>
        /// <param name="pCategory">The definition for the updated category.</param>
        public Task UpdateAsync(MCode pLinkcategory, MLinkCategoryData pCategory)
        {
            // This is the same request as Update, returned as a task.
            return Connection.SendPostAsync<object>("/database/code({database})/linkcategory/code({linkcategory})",
                new string[] { "linkcategory" }, new IMessage[] { pLinkcategory },
                pCategory);
        }

        /// <summary>
        /// Updates the rules of the given link category.
        /// </summary>
        /// <param name="pLinkcategory">The link category code.</param>
        /// <param name="pRules">The new link category rules</param>
        /// <remarks>Changes in rules don't have any retroactive effects. Rules will be applied on upcoming link instances.</remarks>
        public void UpdateRules(MCode pLinkcategory, MLinkCategoryRules pRules)
        {
            // Rules go to their own subpath with an MLinkCategoryRules body. Per the remarks,
            // links that already exist keep the rules in force when they were made.
            Connection.SendPost<object>("/database/code({database})/linkcategory/code({linkcategory})/rules",
                new string[] { "linkcategory" }, new IMessage[] { pLinkcategory },
                pRules);
        }

        /// <summary>
        /// Updates the rules of the given link category.
        /// </summary>
        /// <param name="pLinkcategory">The link category code.</param>
        /// <param name="pRules">The new link category rules</param>
        /// <remarks>Changes in rules don't have any retroactive effects. Rules will be applied on upcoming link instances.</remarks>
        public Task UpdateRulesAsync(MCode pLinkcategory, MLinkCategoryRules pRules)
        {
            // This is the same request as UpdateRules, returned as a task.
            return Connection.SendPostAsync<object>("/database/code({database})/linkcategory/code({linkcategory})/rules",
                new string[] { "linkcategory" }, new IMessage[] { pLinkcategory },
                pRules);
        }

        /// <summary>
        /// Desactivate the given link category if not used.
        /// </summary>
        /// <param name="pLinkcategory">The link category code.</param>
        public void Desactivate(MCode pLinkcategory)
        {
            // The action is given by the path segment with a null body. The usage check is made by
            // the server.
            Connection.SendPost<object>("/database/code({database})/linkcategory/code({linkcategory})/desactivate",
                new string[] { "linkcategory" }, new IMessage[] { pLinkcategory },
                null);
        }

        /// <summary>
        /// Desactivate the given link category if not used.
        /// </summary>
        /// <param name="pLinkcategory">The link category code.</param>
        public Task DesactivateAsync(MCode pLinkcategory)
        {
            // This is the same request as Desactivate, returned as a task.
            return Connection.SendPostAsync<object>("/database/code({database})/linkcategory/code({linkcategory})/desactivate",
                new string[] { "linkcategory" }, new IMessage[] { pLinkcategory },
                null);
        }

        /// <summary>
        /// Reactivate the given link category.
        /// </summary>
        /// <param name="pLinkcategory">The link category code.</param>
        public void Reactivate(MCode pLinkcategory)
        {
            // This reverses Desactivate through the "reactivate" segment, also with a null body.
            Connection.SendPost<object>("/database/code({database})/linkcategory/code({linkcategory})/reactivate",
                new string[] { "linkcategory" }, new IMessage[] { pLinkcategory },
                null);
        }

        /// <summary>
        /// Reactivate the given link category.
        /// </summary>
        /// <param name="pLinkcategory">The link category code.</param>
        public Task ReactivateAsync(MCode pLinkcategory)
        {
            // This is the same request as Reactivate, returned as a task.
            return Connection.SendPostAsync<object>("/database/code({database})/linkcategory/code({linkcategory})/reactivate",
                new string[] { "linkcategory" }, new IMessage[] { pLinkcategory },
                null);
        }

        /// <summary>
        /// Deletes the given link category. The category must have been previously desactivated without any associated links.
        /// </summary>
        /// <param name="pLinkcategory">The link category code.</param>
        public void Delete(MCode pLinkcategory)
        {
            // This is a DELETE with only the path binding and no body. The preconditions in the
            // summary are left to the server.
            Connection.SendDelete<object>("/database/code({database})/linkcategory/code({linkcategory})",
                new string[] { "linkcategory" }, new IMessage[] { pLinkcategory });
        }

        /// <summary>
        /// Deletes the given link category. The category must have been previously desactivated without any associated links.
        /// </summary>
        /// <param name="pLinkcategory">The link category code.</param>
        public Task DeleteAsync(MCode pLinkcategory)
        {
            // This is the same request as Delete, returned as a task.
            return Connection.SendDeleteAsync<object>("/database/code({database})/linkcategory/code({linkcategory})",
                new string[] { "linkcategory" }, new IMessage[] { pLinkcategory });
        }
    }
}
