/*
 * Static wrappers for external table lists under /database/code({database})/externaltablelist,
 * sending one request per call through the given Connection. Two collections are addressed: the
 * lists themselves and their entries under /content. Both take criteria plus a "format" query
 * value. Lists accept count or info, and entries accept count, entry or fullinfo. Per-list
 * operations put the list code in the path. State changes post to that path or to a suffix of it
 * and drop the response.
 */
namespace TorroVan.Services.API
{
    using System.Collections.Generic;
    using TorroVan.LowLevel;
    using TorroVan.Messages;
    using TorroVan.Services;
    using TorroVan.Types;

    public class ExternalTableList
    {
        /// <summary>
        /// The private constructor blocks instantiation; every member of this class is static.
        /// </summary>
        private ExternalTableList()
        {
        }         /// <summary>
          /// Création d'une externaltablelist
          /// </summary>
        public static MCode Create(MExternalTableListCreateData ExternalTableList_, Connection connection_)
        {
            // The create data is the POST body; the returned MCode is the type the per-list
            // methods take to fill {externaltablelist}.
            return connection_.SendPost<MCode>(@"/database/code({database})/externaltablelist", new string[]{}, new IMessage[]{}, ExternalTableList_);
        }

        public static MInteger Count(MExternalTableListSearchCriteria criteria_, Connection connection_)
        {
            return connection_.SendGet<MInteger>(@"/database/code({database})/externaltablelist", new string[]{}, new IMessage[]{}, new string[] {"format", "criteria"}, new IMessage[] {new MCode("count"), criteria_});
        }

        public static IList<MExternalTableListInfo> Search(MExternalTableListSearchCriteria criteria_, Connection connection_)
        {
            return connection_.SendGet<IList<MExternalTableListInfo>>(@"/database/code({database})/externaltablelist", new string[]{}, new IMessage[]{}, new string[] {"format", "criteria"}, new IMessage[] {new MCode("info"), criteria_});
        }

        public static MExternalTableListInfo Load(MCode externaltablelist_, Connection connection_)
        {
            // Unlike the Load methods in the neighbouring classes, this one also sends format
            // "info" as a query parameter.
            return connection_.SendGet<MExternalTableListInfo>(@"/database/code({database})/externaltablelist/code({externaltablelist})", new string[] {"externaltablelist"}, new IMessage[] {externaltablelist_}, new string[] {"format"}, new IMessage[] {new MCode("info")});
        }

        public static MInteger CountEntries(MExternalTableListLoadData criteria_, Connection connection_)
        {
            // Entry queries take an MExternalTableListLoadData as criteria, not a search-criteria
            // type, and that same type feeds SearchEntries, SearchEntriesFullInfo and
            // SearchValues.
            return connection_.SendGet<MInteger>(@"/database/code({database})/externaltablelist/content", new string[]{}, new IMessage[]{}, new string[] {"format", "criteria"}, new IMessage[] {new MCode("count"), criteria_});
        }

        public static IList<MExternalTableListEntryData> SearchEntries(MExternalTableListLoadData criteria_, Connection connection_)
        {
            // Format "entry" returns plain entry data; SearchEntriesFullInfo asks for "fullinfo"
            // on the same /content URL.
            return connection_.SendGet<IList<MExternalTableListEntryData>>(@"/database/code({database})/externaltablelist/content", new string[]{}, new IMessage[]{}, new string[] {"format", "criteria"}, new IMessage[] {new MCode("entry"), criteria_});
        }

        public static IList<MExternalTableListEntryFullInfo> SearchEntriesFullInfo(MExternalTableListLoadData criteria_, Connection connection_)
        {
            return connection_.SendGet<IList<MExternalTableListEntryFullInfo>>(@"/database/code({database})/externaltablelist/content", new string[]{}, new IMessage[]{}, new string[] {"format", "criteria"}, new IMessage[] {new MCode("fullinfo"), criteria_});
        }

        public static MExternalTableListValuesEntriesData SearchValues(MExternalTableListLoadData data_, Connection connection_)
        {
            // Here the load data goes as the POST body rather than as a query parameter, and one
            // aggregated values object comes back.
            return connection_.SendPost<MExternalTableListValuesEntriesData>(@"/database/code({database})/externaltablelist/values", new string[]{}, new IMessage[]{}, data_);
        }

        public static void Update(MCode externaltablelist_, MExternalTableListData data_, Connection connection_)
        {
            // The new data is posted to the list's own path, and the response is read as object
            // and dropped.
            connection_.SendPost<object>(@"/database/code({database})/externaltablelist/code({externaltablelist})", new string[] {"externaltablelist"}, new IMessage[] {externaltablelist_}, data_);
        }

        /// <summary>
        /// Programme le passage à l'état inactif d'une liste
        /// </summary>
        public static void Desactivate(MCode externaltablelist_, Connection connection_)
        {
            // A null body is posted; the /desactivate suffix alone selects the action, and
            // Reactivate mirrors this with /reactivate.
            connection_.SendPost<object>(@"/database/code({database})/externaltablelist/code({externaltablelist})/desactivate", new string[] {"externaltablelist"}, new IMessage[] {externaltablelist_}, null);
        }

        /// <summary>
        /// Passage d'une liste à l'état actif.
        /// </summary>
        public static void Reactivate(MCode externaltablelist_, Connection connection_)
        {
            connection_.SendPost<object>(@"/database/code({database})/externaltablelist/code({externaltablelist})/reactivate", new string[] {"externaltablelist"}, new IMessage[] {externaltablelist_}, null);
        }

        public static void Delete(MCode externaltablelist_, Connection connection_)
        {
            // DELETE targets the same per-list path that Load reads and Update posts to.
            connection_.SendDelete<object>(@"/database/code({database})/externaltablelist/code({externaltablelist})", new string[] {"externaltablelist"}, new IMessage[] {externaltablelist_});
        }

    }
}
