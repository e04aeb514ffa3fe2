/*
 * Declares the contract for a full-text service. Engine-wide calls such as configuration,
 * capabilities, query handling and bulk retry, reindex or cancel take no item code. The members
 * from ComputeHtmlHighlightedRendition onward take an MCode as their first argument, naming the
 * single item they act on.
 */
using TorroVan.LowLevel;
using TorroVan.Messages;
using TorroVan.Types;
using System.Collections.Generic;

namespace TorroVan.Services
{
    public interface IFullTextService : IService
    {
        IList<MFullTextCapabilities> GetAvailableEngines();
        void ConfigureEngine(MFullTextConfiguration configuration_);
        MFullTextConfiguration GetEngineConfiguration();
        MFullTextCapabilities GetCapabilities();
        MString ConstructQueryString(MFullTextQueryElements elements_);
        MString AnalyzeQuery(MString queryString_);
        IList<MString> ExtractWordsFromQueryString(MString queryString_);
        /// <summary>
        /// Count and Search take the same MPendingIndexingSearchCriteria, so one criteria object
        /// can serve both calls.
        /// </summary>
        MInteger Count(MPendingIndexingSearchCriteria criteria_);
        IList<MPendingIndexingInfo> Search(MPendingIndexingSearchCriteria criteria_);
        void RetryAll();
        void ReindexAll();
        void CancelAll();
        BinaryData ComputeHtmlHighlightedRendition(MCode tmpthisinstance, MString rawQueryString_);
        BinaryData ComputeHtmlSummary(MCode tmpthisinstance, MString theme_);
        IList<MWeightedTheme> ComputeThemes(MCode tmpthisinstance);
        void Retry(MCode tmpthisinstance);
        void Cancel(MCode tmpthisinstance);
    }
}
