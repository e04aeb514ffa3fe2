using TorroVan.LowLevel;
using TorroVan.Messages;

// namespace
namespace TorroVan.Services.Proprietary
{
    /// <summary>
    /// Services on Link Categories
    /// </summary>
    internal sealed class LinkCategoryProprietaryService
        : ILinkCategoryService, IService
    {
        #region constructors

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="pConnection">Connection to WEB tier to use for asking services</param>
        public LinkCategoryProprietaryService(ConnectionWeb pConnection)
        {
            // store connection
            this.Connection = pConnection;
        }

        #endregion

        #region properties

        /// <summary>
        /// Connection to WEB tier to use for asking services
        /// </summary>
        public ConnectionWeb Connection { get; }

        #endregion

        #region methods of ILinkCategoryService

        /// <summary>
        /// Create a new link category
        /// </summary>
        /// <param name="pCategory">Definition of link category to create</param>
        /// <returns>Code used to identify the new link category</returns>
        public MCode Create(MLinkCategoryCreateData pCategory)
        {
            // ask web tier
            return this.Connection.SendPost<MCode>("/database/code({database})/linkcategory", new string[0], new IMessage[0], pCategory);
        }

        /// <summary>
        /// Count link categories according to search criteria
        /// </summary>
        /// <param name="pCriteria">Search criteria</param>
        /// <returns>Number of link categories</returns>
        public MInteger Count(MLinkCategorySearchCriteria pCriteria)
        {
            // ask web tier
            return this.Connection.SendGet<MInteger>("/database/code({database})/linkcategory", new string[0], new IMessage[0], new string[] { "format", "criteria" }, new IMessage[] { new MCode("count"), pCriteria });
        }

        /// <summary>
        /// Search link category according to search criteria
        /// </summary>
        /// <param name="pCriteria">Search criteria</param>
        /// <returns>Link categories searched</returns>
        public System.Collections.Generic.IList<MLinkCategoryInfo> Search(MLinkCategorySearchCriteria pCriteria)
        {
            // ask web tier
            return this.Connection.SendGet<System.Collections.Generic.IList<MLinkCategoryInfo>>("/database/code({database})/linkcategory", new string[0], new IMessage[0], new string[] { "format", "criteria" }, new IMessage[] { new MCode("info"), pCriteria });
        }

        /// <summary>
        /// Load link category
        /// </summary>
        /// <param name="pLinkcategory">Id of linkcategory to load</param>
        /// <returns>Information on link category</returns>
        public MLinkCategoryInfo Load(MCode pLinkcategory)
        {
            // ask web tier
            return this.Connection.SendGet<MLinkCategoryInfo>("/database/code({database})/linkcategory/code({linkcategory})", new string[] { "linkcategory" }, new IMessage[] { pLinkcategory }, new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Update link category without rules
        /// </summary>
        /// <param name="pLinkcategory">Id of link category to update</param>
        /// <param name="pCategory">Definition of link category to set</param>
        public void Update(MCode pLinkcategory, MLinkCategoryData pCategory)
        {
            // ask web tier
            this.Connection.SendPost<object>("/database/code({database})/linkcategory/code({linkcategory})", new string[] { "linkcategory" }, new IMessage[] { pLinkcategory }, pCategory);
        }

        /// <summary>
        /// Update rules of link category
        /// </summary>
        /// <param name="pLinkcategory">Id of link category to update</param>
        /// <param name="pRules">Rules of link category to set</param>
        public void UpdateRules(MCode pLinkcategory, MLinkCategoryRules pRules)
        {
            // ask web tier
            this.Connection.SendPost<object>("/database/code({database})/linkcategory/code({linkcategory})/rules", new string[] { "linkcategory" }, new IMessage[] { pLinkcategory }, pRules);
        }

        /// <summary>
        /// Deactivate link category
        /// </summary>
        /// <param name="pLinkcategory">Id of link category</param>
        public void Desactivate(MCode pLinkcategory)
        {
            // ask web tier
            this.Connection.SendPost<object>("/database/code({database})/linkcategory/code({linkcategory})/desactivate", new string[] { "linkcategory" }, new IMessage[] { pLinkcategory }, null);
        }

        /// <summary>
        /// Reactivate link category
        /// </summary>
        /// <param name="pLinkcategory">Id of link category</param>
        public void Reactivate(MCode pLinkcategory)
        {
            // ask web tier
            this.Connection.SendPost<object>("/database/code({database})/linkcategory/code({linkcategory})/reactivate", new string[] { "linkcategory" }, new IMessage[] { pLinkcategory }, null);
        }

        /// <summary>
        /// Delete link category
        /// </summary>
        /// <param name="pLinkcategory">Id of link category</param>
        public void Delete(MCode pLinkcategory)
        {
            // ask web tier
            this.Connection.SendDelete<object>("/database/code({database})/linkcategory/code({linkcategory})", new string[] { "linkcategory" }, new IMessage[] { pLinkcategory });
        }

        #endregion
    }
}
