using System.Collections.Generic;
using Newtonsoft.Json;
using TorroVan.Types;
using TorroVan.Messages;

namespace TorroVan.Services
{
    /// <summary>
    /// Service to manage external table list.
    /// </summary>
    public interface IExternalTableListService : IService
    {
        /// <summary>
        /// Create a new external table list base on the supplied data.
        ///
        /// This service requires right "ETL Creation"
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        /// <returns>ID of the created external table list.</returns>
        MCode Create(MExternalTableListCreateData externalTableList_);

        /// <summary>
        /// Returns the number of external table list matching the filter.
        ///
        /// This service requires right "ETL Search"
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        MInteger Count(MExternalTableListSearchCriteria criteria_);

        /// <summary>
        /// Returns the external table list infos matching the filter.
        ///
        /// This service requires right "ETL Search"
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        IList<MExternalTableListInfo> Search(MExternalTableListSearchCriteria criteria_);

        /// <summary>
        /// Returns the external table list infos of the supplied ID.
        ///
        /// This service requires right "ETL List"
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        MExternalTableListInfo Load(MCode externaltablelist_);

        /// <summary>
        /// Returns the number of entries within the external table list using the supplied filter.
        ///
        /// This service requires right "ETL List"
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        MInteger CountEntries(MExternalTableListLoadData criteria_);

        /// <summary>
        /// Returns the entries data within the external table list using the supplied filter.
        ///
        /// This service requires right "ETL List"
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        IList<MExternalTableListEntryData> SearchEntries(MExternalTableListLoadData criteria_);

        /// <summary>
        /// Returns the full entries infos within the external table list using the supplied filter.
        ///
        /// This service requires right "ETL List"
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        IList<MExternalTableListEntryFullInfo> SearchEntriesFullInfo(MExternalTableListLoadData criteria_);

        /// <summary>
        /// Returns the entries within the external table list using the supplied filter and supplied parameters.
        /// 
        /// This service requires right "ETL List"
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        MExternalTableListValuesEntriesData SearchValues(MExternalTableListLoadData data_);

        /// <summary>
        /// Updates the external table list.
        ///
        /// This service requires right "ETL modification"
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        void Update(MCode tmpthisinstance, MExternalTableListData data_);

        /// <summary>
        /// Deactivated an external table list. It can't be used anymore.
        ///
        /// This service requires right "ETL deactivation"
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        void Desactivate(MCode tmpthisinstance);

        /// <summary>
        /// Reactivated an previously external table list and put it into usage again.
        ///
        /// This service requires right "ETL deactivation"
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        void Reactivate(MCode tmpthisinstance);

        /// <summary>
        /// Deletes an external table list.
        ///
        /// This service requires right "ETL deletion"
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        void Delete(MCode tmpthisinstance);
    }
}
