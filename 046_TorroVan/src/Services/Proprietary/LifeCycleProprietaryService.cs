using TorroVan.LowLevel;
using TorroVan.Messages;

// namespace
namespace TorroVan.Services.Proprietary
{
    /// <summary>
    /// Service on LifeCycle
    /// </summary>
    internal sealed class LifeCycleProprietaryService
        : ILifeCycleService, IService
    {
        #region constructors

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="pConnection">Connection to WEB tier to use for asking services</param>
        public LifeCycleProprietaryService(ConnectionWeb pConnection)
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

        #region methods of ILifeCycleService

        /// <summary>
        /// Create LifeCycle
        /// </summary>
        /// <param name="pLifeCycle">Definition of LifeCycle to create</param>
        public void Create(MFSM pLifeCycle)
        {
            // ask web tier
            this.Connection.SendPost<object>("/database/code({database})/lifecycle", new string[0], new IMessage[0], pLifeCycle);
        }

        /// <summary>
        /// Count LifeCycle according to search criteria
        /// </summary>
        /// <param name="pCriteria">Search criteria</param>
        /// <returns>Number of LifeCycles</returns>
        public MInteger Count(MLifeCycleSearchCriteria pCriteria)
        {
            // ask web tier
            return this.Connection.SendGet<MInteger>("/database/code({database})/lifecycle", new string[0], new IMessage[0], new string[] { "format", "criteria" }, new IMessage[] { new MCode("count"), pCriteria });
        }

        /// <summary>
        /// Search LifeCycles according to search criteria
        /// </summary>
        /// <param name="pCriteria">Search criteria</param>
        /// <returns>LifeCycles searched</returns>
        public System.Collections.Generic.IList<MLifeCycleInfo> Search(MLifeCycleSearchCriteria pCriteria)
        {
            // ask web tier
            return this.Connection.SendGet<System.Collections.Generic.IList<MLifeCycleInfo>>("/database/code({database})/lifecycle", new string[0], new IMessage[0], new string[] { "format", "criteria" }, new IMessage[] { new MCode("info"), pCriteria });
        }

        /// <summary>
        /// Load LifeCycle
        /// </summary>
        /// <param name="pLifecycle">Id of lifecycle to load</param>
        /// <returns>Informations of LifeCycle</returns>
        public MLifeCycleInfo Load(MCode pLifecycle)
        {
            // ask web tier
            return this.Connection.SendGet<MLifeCycleInfo>("/database/code({database})/lifecycle/code({lifecycle})", new string[] { "lifecycle" }, new IMessage[] { pLifecycle }, new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Update LifeCycle
        /// </summary>
        /// <param name="pLifecycle">Id of LifeCycle to update</param>
        /// <param name="pData">Definition of LifeCycle to set</param>
        public void Update(MCode pLifecycle, MFSM pData)
        {
            // ask web tier
            this.Connection.SendPost<object>("/database/code({database})/lifecycle/code({lifecycle})", new string[] { "lifecycle" }, new IMessage[] { pLifecycle }, pData);
        }

        /// <summary>
        /// Deactivate LifeCycle to prevent usage
        /// </summary>
        /// <param name="pLifecycle">Id of LifeCycle to deactivate</param>
        public void Desactivate(MCode pLifecycle)
        {
            // ask web tier
            this.Connection.SendPost<object>("/database/code({database})/lifecycle/code({lifecycle})/desactivate", new string[] { "lifecycle" }, new IMessage[] { pLifecycle }, null);
        }

        /// <summary>
        /// Reactivate LifeCycle to allow usage
        /// </summary>
        /// <param name="pLifecycle">Id of LifeCycle to reactivate</param>
        public void Reactivate(MCode pLifecycle)
        {
            // ask web tier
            this.Connection.SendPost<object>("/database/code({database})/lifecycle/code({lifecycle})/reactivate", new string[] { "lifecycle" }, new IMessage[] { pLifecycle }, null);
        }

        /// <summary>
        /// Delete LifeCycle
        /// </summary>
        /// <param name="pLifecycle">Id of LifeCycle to delete</param>
        public void Delete(MCode pLifecycle)
        {
            // ask web tier
            this.Connection.SendDelete<object>("/database/code({database})/lifecycle/code({lifecycle})", new string[] { "lifecycle" }, new IMessage[] { pLifecycle });
        }

        #endregion
    }
}
