/*
 * Wraps another IFullTextService and forwards every call except GetCapabilities, whose result is
 * cached under one fixed key. The first GetCapabilities call asks the wrapped service and stores
 * the answer, and later calls return the stored object. No method in this class, ConfigureEngine
 * included, removes that entry, so it lives as long as this instance.
 */
namespace TorroVan.Services.Cache
{
    using System;
    using System.Collections.Generic;
	using TorroVan;
    using TorroVan.DataCache;

    using TorroVan.Messages;
    using TorroVan.Types;

    public class PresentationFullTextService : IFullTextService
    {
        private IFullTextService fullTextService;
        /// <summary>
        /// Holds at most one entry, under FULLTEXT.
        /// </summary>
        private Cache<string, MFullTextCapabilities> cache;

        /// <summary>
        /// The only key used with the cache; it carries no meaning beyond that.
        /// </summary>
        private const string FULLTEXT = "fulltext";

        public PresentationFullTextService(IFullTextService fullTextService)
        {
            this.fullTextService = fullTextService;
            this.cache = new Cache<string, MFullTextCapabilities>();
        }

        public MPendingIndexingInfo Load(MCode fulltextrequest)
        {
            return this.fullTextService.Load(fulltextrequest);
        }

        /// <summary>
        /// Engine lists are fetched on every call; only the current engine's capabilities are
        /// cached.
        /// </summary>
        public IList<MFullTextCapabilities> GetAvailableEngines()
        {
            return this.fullTextService.GetAvailableEngines();
        }

        /// <summary>
        /// Passes the configuration through without touching the cached capabilities.
        /// </summary>
        public void ConfigureEngine(MFullTextConfiguration tmpparamconfiguration)
        {
            this.fullTextService.ConfigureEngine(tmpparamconfiguration);
        }

        public MFullTextConfiguration GetEngineConfiguration()
        {
            return this.fullTextService.GetEngineConfiguration();
        }

        public MFullTextCapabilities GetCapabilities()
        {
            // A null from Get is read as a miss; if the service itself returns null, it is asked
            // again on the next call.
            MFullTextCapabilities caps = cache.Get(FULLTEXT);
            if (caps != null)
            {
                return caps;
            }
            caps = this.fullTextService.GetCapabilities();
            cache.Put(FULLTEXT, caps);
            return caps;
        }

        public MString ConstructQueryString(MFullTextQueryElements tmpparamelements)
        {
            return this.fullTextService.ConstructQueryString(tmpparamelements);
        }

        public IList<MString> ExtractWordsFromQueryString(MString tmpparamqueryString)
        {
            return this.fullTextService.ExtractWordsFromQueryString(tmpparamqueryString);
        }

        public MInteger Count(MPendingIndexingSearchCriteria tmpparamcriteria)
        {
            return this.fullTextService.Count(tmpparamcriteria);
        }

        public IList<MPendingIndexingInfo> Search(MPendingIndexingSearchCriteria tmpparamcriteria)
        {
            return this.fullTextService.Search(tmpparamcriteria);
        }

        /// <summary>
        /// Bulk retry, cancel and reindex go straight through, and none of them touch the cache.
        /// </summary>
        public void RetryAll()
        {
            this.fullTextService.RetryAll();
        }

        public void CancelAll()
        {
            this.fullTextService.CancelAll();
        }

        public BinaryData ComputeHtmlHighlightedRendition(MCode tmpthisinstance, MString tmpparamrawQueryString)
        {
            return this.fullTextService.ComputeHtmlHighlightedRendition(tmpthisinstance, tmpparamrawQueryString);
        }

        public BinaryData ComputeHtmlSummary(MCode tmpthisinstance, MString tmpparamtheme)
        {
            return this.fullTextService.ComputeHtmlSummary(tmpthisinstance, tmpparamtheme);
        }

        public IList<MWeightedTheme> ComputeThemes(MCode tmpthisinstance)
        {
            return this.fullTextService.ComputeThemes(tmpthisinstance);
        }

        public void Retry(MCode tmpthisinstance)
        {
            this.fullTextService.Retry(tmpthisinstance);
        }

        public void Cancel(MCode tmpthisinstance)
        {
            this.fullTextService.Cancel(tmpthisinstance);
        }

        public MString AnalyzeQuery(MString tmpparamqueryString)
        {
            return this.fullTextService.AnalyzeQuery(tmpparamqueryString);
        }

        public void ReindexAll()
        {
            this.fullTextService.ReindexAll();
        }
    }
}
