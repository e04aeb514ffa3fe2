using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using TorroVan.Types;
using TorroVan.Messages;

namespace TorroVan.Services
{
    /// <summary>
    /// Contract for dashboards. Its rights texts reuse the DC Object Type right names: create needs
    /// "Create DC Object Type", update needs "Update DC Object Type" and delete needs "Delete DC
    /// Object Type". Delete only applies to a validated dashboard. Search and Count require "Search
    /// all objects" in addition to "Search" when ignoreRestrictedResults_ is false.
    /// </summary>
    public interface IDashboardService: IService
    {
        /// <summary>
        /// Create a Dashboard.
        ///
        /// This service requires right " Create DC Object Type"
        /// 
        /// This service is compatible with v6.10.x.
        /// </summary>
        /// <returns>ID of the created Dashboard.</returns>
        MCode Create(MDashboardCreateData createData_);
        /// <summary>
        /// List the Dashboard matching the supplied filter.
        /// This service requires right "Search" plus "Search all objects" right if "ignoreRestrictedResults_" is false.
        /// 
        /// This service is compatible with v6.10.x.
        /// </summary>
        /// <returns>A list of Dashboard.</returns>
        IList<MDashboardInfo> Search(MDashboardSearchCriteria criteria_);
        /// <summary>
        /// Count Dashboard matching the supplied filter.
        /// This service requires right "Search" plus "Search all objects" right if "ignoreRestrictedResults_" is false.
        /// 
        /// This service is compatible with v6.10.x.
        /// </summary>
        /// <returns>The number of Dashboard.</returns>
        MInteger Count(MDashboardSearchCriteria criteria_);
        /// <summary>
        /// Load a Dashboard given its Id.
        /// This service requires right "Read".
        /// 
        /// This service is compatible with v6.10.x.
        /// </summary>
        MDashboardInfo Load(MCode dashboard_);
        /// <summary>
        /// Updates the a Dashboard.
        /// This service requires right "Update DC Object Type".
        /// 
        /// This service is compatible with v6.10.x.
        /// </summary>
        void Update(MCode tmpthisinstance, MDashboardUpdateData updateData_);
        /// <summary>
        /// Delete a Dashboard.
        /// Can only be applied on validated Dashboard.
        /// This service requires right "Delete DC Object Type"
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        void Delete(MCode tmpthisinstance);
    }
}
