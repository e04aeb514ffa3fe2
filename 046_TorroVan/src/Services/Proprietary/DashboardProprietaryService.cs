using System.Collections.Generic;
using TorroVan.LowLevel;
using TorroVan.Messages;

namespace TorroVan.Services.Proprietary
{
    /// <summary>
    /// Proprietary implementation of <see cref="IDashboardService"/>
    /// </summary>
    internal sealed class DashboardProprietaryService : IDashboardService
    {
        /// <summary>
        /// Constructor of <see cref="DashboardProprietaryService"/>
        /// </summary>
        /// <param name="pConnection">Connection exclusively used by this service</param>
        public DashboardProprietaryService(ConnectionWeb pConnection)
        {
            // All dashboard routes are scoped to the database that this connection resolves.
            Connection = pConnection;
        }

        /// <summary>
        /// Connection exclusively used by this service
        /// </summary>
        public ConnectionWeb Connection { get; }

        #region IDashboardService Members

        /// <summary>
        /// Create a dashboard
        /// </summary>
        /// <param name="pCreateData">Data to create dashboard</param>
        /// <returns>Code of dashboard created</returns>
        public MCode Create(MDashboardCreateData pCreateData)
        {
            // Creation posts to the collection route and returns only the new dashboard's code.
            return Connection.SendPost<MCode>("/database/code({database})/dashboard", new string[0], new IMessage[0], pCreateData);
        }

        /// <summary>
        /// Search dashboards with creteria
        /// </summary>
        /// <param name="pCriteria">Criteria of dashboards to search</param>
        /// <returns>Dashboard found</returns>
        public IList<MDashboardInfo> Search(MDashboardSearchCriteria pCriteria)
        {
            // The format code "info" returns the list, and "count" in Count returns a number from
            // the same route.
            return Connection.SendGet<IList<MDashboardInfo>>("/database/code({database})/dashboard", new string[0], new IMessage[0], new[] { "format", "criteria" }, new IMessage[] { new MCode("info"), pCriteria });
        }

        /// <summary>
        /// Count dashboards with criteria
        /// </summary>
        /// <param name="pCriteria">Criteria of dashboards to count</param>
        /// <returns>Count result</returns>
        public MInteger Count(MDashboardSearchCriteria pCriteria)
        {
            // Pass the same criteria object as to Search to get a count that matches that search.
            return Connection.SendGet<MInteger>("/database/code({database})/dashboard", new string[0], new IMessage[0], new[] { "format", "criteria" }, new IMessage[] { new MCode("count"), pCriteria });
        }

        /// <summary>
        /// Load dahsoard with his code
        /// </summary>
        /// <param name="pDashboard">Code of dashboard to load</param>
        /// <returns>Dashboard found</returns>
        public MDashboardInfo Load(MCode pDashboard)
        {
            // The code is bound to "{dashboard}" by position in the names and values arrays.
            return Connection.SendGet<MDashboardInfo>("/database/code({database})/dashboard/code({dashboard})", new[] { "dashboard" }, new IMessage[] { pDashboard }, new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Update a dashboard
        /// </summary>
        /// <param name="pDashboard">Code of dashboard to update</param>
        /// <param name="pUpdateData">Data of dashboard with new value</param>
        public void Update(MCode pDashboard, MDashboardUpdateData pUpdateData)
        {
            // An update is a POST to the item route, and the result is ignored.
            Connection.SendPost<object>("/database/code({database})/dashboard/code({dashboard})", new[] { "dashboard" }, new IMessage[] { pDashboard }, pUpdateData);
        }

        /// <summary>
        /// Delete an dashboard
        /// </summary>
        /// <param name="pDashboard">Code of dashboard to delete</param>
        public void Delete(MCode pDashboard)
        {
            // A DELETE on the dashboard's own code route.
            Connection.SendDelete<object>("/database/code({database})/dashboard/code({dashboard})", new[] { "dashboard" }, new IMessage[] { pDashboard });
        }
        #endregion
    }
}
