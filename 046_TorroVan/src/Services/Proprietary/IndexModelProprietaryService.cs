using TorroVan.LowLevel;
using TorroVan.Messages;

// namespace
namespace TorroVan.Services.Proprietary
{
    /// <summary>
    /// Services on Index Models
    /// </summary>
    internal sealed class IndexModelProprietaryService
        : IIndexModelService, IService
    {
        #region constructors

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="pConnection">Connection to WEB tier to use for asking services</param>
        public IndexModelProprietaryService(ConnectionWeb pConnection)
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

        #region methods of IIndexModelService

        /// <summary>
        /// Create a new Index Model
        /// </summary>
        /// <param name="pDefinition">Definition of Index Model to create</param>
        /// <returns>Code used to identify the new model</returns>
        public MCode Create(MIndexModelCreateData pDefinition)
        {
            // ask web tier
            return this.Connection.SendPost<MCode>("/database/code({database})/indexmodel", new string[0], new IMessage[0], pDefinition);
        }

        /// <summary>
        /// Load Index Model
        /// </summary>
        /// <param name="pIndexmodel">Id of index model to load</param>
        /// <returns>Detailed information on Index Model</returns>
        public MIndexModelInfo Load(MCode pIndexmodel)
        {
            // ask web tier
            return this.Connection.SendGet<MIndexModelInfo>("/database/code({database})/indexmodel/code({indexmodel})", new string[] { "indexmodel" }, new IMessage[] { pIndexmodel }, new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Couunt Index Model according to search criteria
        /// </summary>
        /// <param name="pCriteria">Search criteria</param>
        /// <returns>Number of Index Models</returns>
        public MInteger Count(MIndexModelSearchCriteria pCriteria)
        {
            // ask web tier
            return this.Connection.SendGet<MInteger>("/database/code({database})/indexmodel", new string[0], new IMessage[0], new string[] { "format", "criteria" }, new IMessage[] { new MCode("count"), pCriteria });
        }

        /// <summary>
        /// Search Index Model id according to search criteria
        /// </summary>
        /// <param name="pCriteria">Search criteria</param>
        /// <returns>Id of Index Model matching criteria</returns>
        public System.Collections.Generic.IList<MCode> SearchId(MIndexModelSearchCriteria pCriteria)
        {
            // ask web tier
            return this.Connection.SendGet<System.Collections.Generic.IList<MCode>>("/database/code({database})/indexmodel", new string[0], new IMessage[0], new string[] { "format", "criteria" }, new IMessage[] { new MCode("code"), pCriteria });
        }

        /// <summary>
        /// Serch Index Model according to search criteria
        /// </summary>
        /// <param name="pCriteria">Search criteria</param>
        /// <returns>Informations on Index Models matching criteria</returns>
        public System.Collections.Generic.IList<MIndexModelInfo> SearchWithCriteria(MIndexModelSearchCriteria pCriteria)
        {
            // ask web tier
            return this.Connection.SendGet<System.Collections.Generic.IList<MIndexModelInfo>>("/database/code({database})/indexmodel", new string[0], new IMessage[0], new string[] { "format", "criteria" }, new IMessage[] { new MCode("info"), pCriteria });
        }

        /// <summary>
        /// Consult Index Models
        /// </summary>
        /// <returns>Index Models getted</returns>
        public System.Collections.Generic.IList<MIndexModelInfo> Search()
        {
            // ask web tier
            return this.Connection.SendGet<System.Collections.Generic.IList<MIndexModelInfo>>("/database/code({database})/indexmodel/all", new string[0], new IMessage[0], new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Update an Index Model
        /// </summary>
        /// <param name="pIndexmodel">Id of model</param>
        /// <param name="pModel">Definition of model to set</param>
        public void Update(MCode pIndexmodel, MIndexModelData pModel)
        {
            // ask web tier
            this.Connection.SendPost<object>("/database/code({database})/indexmodel/code({indexmodel})", new string[] { "indexmodel" }, new IMessage[] { pIndexmodel }, pModel);
        }

        /// <summary>
        /// Deactivate an index model to prevent usage
        /// </summary>
        /// <param name="pIndexmodel">Id of index model to deactivate</param>
        public void Desactivate(MCode pIndexmodel)
        {
            // ask web tier
            this.Connection.SendPost<object>("/database/code({database})/indexmodel/code({indexmodel})/desactivate", new string[] { "indexmodel" }, new IMessage[] { pIndexmodel }, null);
        }

        /// <summary>
        /// Reactivate an index model to allow usage
        /// </summary>
        /// <param name="pIndexmodel">Id of index model to reactivate</param>
        public void Reactivate(MCode pIndexmodel)
        {
            // ask web tier
            this.Connection.SendPost<object>("/database/code({database})/indexmodel/code({indexmodel})/reactivate", new string[] { "indexmodel" }, new IMessage[] { pIndexmodel }, null);
        }

        /// <summary>
        /// Delete Index Model
        /// </summary>
        /// <param name="pIndexmodel">Id of model to delete</param>
        public void Delete(MCode pIndexmodel)
        {
            // ask web tier
            this.Connection.SendDelete<object>("/database/code({database})/indexmodel/code({indexmodel})", new string[] { "indexmodel" }, new IMessage[] { pIndexmodel });
        }

        #endregion
    }
}
