/*
 * Implements IExternalTableListService by passing each call's arguments, followed by the
 * Connection captured at construction, to the static method of the same name on ExternalTableList.
 * It returns that result untouched. The connection is the only state, and no validation, caching
 * or call ordering happens here.
 */
using TorroVan.Messages;
using System.Collections.Generic;
using Newtonsoft.Json;
using TorroVan.LowLevel;
using TorroVan.Services.API;

namespace TorroVan.Services.Proprietary
{
    internal class ExternalTableListProprietaryService : IExternalTableListService
    {
        /// <summary>
        /// Connection shared by all calls of this instance; assigned once and never replaced.
        /// </summary>
        private Connection dcc;

        public ExternalTableListProprietaryService(Connection dcc)
        {
            this.dcc = dcc;
        }
        public MCode Create(MExternalTableListCreateData ExternalTableList_)
        {
            return ExternalTableList.Create(ExternalTableList_, this.dcc);
        }

        public MInteger Count(MExternalTableListSearchCriteria criteria_)
        {
            return ExternalTableList.Count(criteria_, this.dcc);
        }

        public IList<MExternalTableListInfo> Search(MExternalTableListSearchCriteria criteria_)
        {
            return ExternalTableList.Search(criteria_, this.dcc);
        }

        public MExternalTableListInfo Load(MCode externaltablelist_)
        {
            return ExternalTableList.Load(externaltablelist_, this.dcc);
        }

        /// <summary>
        /// CountEntries, SearchEntries, SearchEntriesFullInfo and SearchValues all take the same
        /// MExternalTableListLoadData argument. One criteria object can therefore be reused to
        /// count entries and then fetch them through any of the three search methods.
        /// </summary>
        public MInteger CountEntries(MExternalTableListLoadData criteria_)
        {
            return ExternalTableList.CountEntries(criteria_, this.dcc);
        }

        public IList<MExternalTableListEntryData> SearchEntries(MExternalTableListLoadData criteria_)
        {
            return ExternalTableList.SearchEntries(criteria_, this.dcc);
        }

        public IList<MExternalTableListEntryFullInfo> SearchEntriesFullInfo(MExternalTableListLoadData criteria_)
        {
            return ExternalTableList.SearchEntriesFullInfo(criteria_, this.dcc);
        }

        public MExternalTableListValuesEntriesData SearchValues(MExternalTableListLoadData data_)
        {
            return ExternalTableList.SearchValues(data_, this.dcc);
        }

        /// <summary>
        /// tmpthisinstance is the MCode of the list to act on; Desactivate, Reactivate and Delete
        /// take it in the same way.
        /// </summary>
        public void Update(MCode tmpthisinstance, MExternalTableListData data_)
        {
            ExternalTableList.Update(tmpthisinstance, data_, this.dcc);
        }

        public void Desactivate(MCode tmpthisinstance)
        {
            ExternalTableList.Desactivate(tmpthisinstance, this.dcc);
        }

        public void Reactivate(MCode tmpthisinstance)
        {
            ExternalTableList.Reactivate(tmpthisinstance, this.dcc);
        }

        public void Delete(MCode tmpthisinstance)
        {
            ExternalTableList.Delete(tmpthisinstance, this.dcc);
        }
    }
}
