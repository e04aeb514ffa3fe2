/*
 * Implements IFullTextService by delegating every call, with the stored Connection appended, to
 * the static FullText helper and returning its result unchanged. Calls cover engine configuration,
 * query-string handling, the pending-indexing queue and per-item operations keyed by an MCode. The
 * class itself keeps no state besides the connection and enforces no call order.
 */
using TorroVan.Messages;
using System.Collections.Generic;
using Newtonsoft.Json;
using TorroVan.LowLevel;
using TorroVan.Services.API;
using TorroVan.Types;

namespace TorroVan.Services.Proprietary
{
    internal class FullTextProprietaryService : IFullTextService
    {
        /// <summary>
        /// Connection captured at construction and shared by every FullText call.
        /// </summary>
        private Connection dcc;

        public FullTextProprietaryService(Connection dcc)
        {
            this.dcc = dcc;
        }
        public IList<MFullTextCapabilities> GetAvailableEngines()
        {
            return FullText.GetAvailableEngines(this.dcc);
        }

        /// <summary>
        /// Paired with GetEngineConfiguration; both exchange the same MFullTextConfiguration type,
        /// so a configuration read there can be modified and sent back here.
        /// </summary>
        public void ConfigureEngine(MFullTextConfiguration configuration_)
        {
            FullText.ConfigureEngine(configuration_, this.dcc);
        }

        public MFullTextConfiguration GetEngineConfiguration()
        {
            return FullText.GetEngineConfiguration(this.dcc);
        }

        public MFullTextCapabilities GetCapabilities()
        {
            return FullText.GetCapabilities(this.dcc);
        }

        public MString ConstructQueryString(MFullTextQueryElements elements_)
        {
            return FullText.ConstructQueryString(elements_, this.dcc);
        }

        public MString AnalyzeQuery(MString queryString_)
        {
            return FullText.AnalyzeQuery(queryString_, this.dcc);
        }

        public IList<MString> ExtractWordsFromQueryString(MString queryString_)
        {
            return FullText.ExtractWordsFromQueryString(queryString_, this.dcc);
        }

        /// <summary>
        /// Count and Search take the same MPendingIndexingSearchCriteria, so one criteria object
        /// serves both.
        /// </summary>
        public MInteger Count(MPendingIndexingSearchCriteria criteria_)
        {
            return FullText.Count(criteria_, this.dcc);
        }

        public IList<MPendingIndexingInfo> Search(MPendingIndexingSearchCriteria criteria_)
        {
            return FullText.Search(criteria_, this.dcc);
        }

        /// <summary>
        /// RetryAll, ReindexAll and CancelAll take no argument and act through the connection
        /// alone; Retry and Cancel below are the variants that take an MCode.
        /// </summary>
        public void RetryAll()
        {
            FullText.RetryAll(this.dcc);
        }

        public void ReindexAll()
        {
            FullText.ReindexAll(this.dcc);
        }

        public void CancelAll()
        {
            FullText.CancelAll(this.dcc);
        }

        /// <summary>
        /// The remaining methods all take the MCode in tmpthisinstance as their first argument; the
        /// highlighted rendition and the summary come back as BinaryData.
        /// </summary>
        public BinaryData ComputeHtmlHighlightedRendition(MCode tmpthisinstance, MString rawQueryString_)
        {
            return FullText.ComputeHtmlHighlightedRendition(tmpthisinstance, rawQueryString_, this.dcc);
        }

        public BinaryData ComputeHtmlSummary(MCode tmpthisinstance, MString theme_)
        {
            return FullText.ComputeHtmlSummary(tmpthisinstance, theme_, this.dcc);
        }

        public IList<MWeightedTheme> ComputeThemes(MCode tmpthisinstance)
        {
            return FullText.ComputeThemes(tmpthisinstance, this.dcc);
        }

        public void Retry(MCode tmpthisinstance)
        {
            FullText.Retry(tmpthisinstance, this.dcc);
        }

        public void Cancel(MCode tmpthisinstance)
        {
            FullText.Cancel(tmpthisinstance, this.dcc);
        }
    }
}
