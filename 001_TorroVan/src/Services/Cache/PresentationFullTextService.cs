/*
 * Passes full-text calls through to another IFullTextService and caches exactly one value, the
 * engine capabilities, under a constant key. Every other method forwards each call unchanged and
 * keeps nothing. This covers engine configuration, query building, pending-indexing search, and
 * retry or cancel.
 */
using System;
using System.Collections.Generic;

using TorroVan.DataCache;
using TorroVan.Messages;
using TorroVan.Services;
using TorroVan.Types;

namespace TorroVan.Services.Cache
{
	public class PresentationFullTextService : IFullTextService, IService
	{
		private IFullTextService fullTextService;
		/// <summary>
		/// Only ever holds the FULLTEXT key, so it acts as a single slot for the capabilities.
		/// </summary>
		private Cache<string, MFullTextCapabilities> cache;

		private const string FULLTEXT = "fulltext";
		
		public PresentationFullTextService(IFullTextService fullTextService)
			: base()
		{
			this.fullTextService = fullTextService;

			cache = new Cache<string, MFullTextCapabilities>();

		}

		public IList<MFullTextCapabilities> GetAvailableEngines()
		{
			return this.fullTextService.GetAvailableEngines();
		}

		/// <summary>
		/// Configuring the engine does not clear the capabilities slot, so GetCapabilities keeps
		/// returning what it read before this call.
		/// </summary>
		public void ConfigureEngine(MFullTextConfiguration tmpparamconfiguration)
		{
			this.fullTextService.ConfigureEngine(tmpparamconfiguration);
		}

		public MFullTextConfiguration GetEngineConfiguration()
		{
			return this.fullTextService.GetEngineConfiguration();
		}

		/// <summary>
		/// Once a non-null result is cached, it is returned on every later call for the life of
		/// this object, because nothing in this class removes it. Until then, each call asks the
		/// wrapped service.
		/// </summary>
		public MFullTextCapabilities GetCapabilities()
		{
			MFullTextCapabilities data = cache.Get(FULLTEXT);
			if (data != null)
			{
				return data;
			}
			data = this.fullTextService.GetCapabilities();
			cache.Put(FULLTEXT, data);
			return data;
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

		/// <summary>
		/// Reindexing also leaves the cached capabilities in place.
		/// </summary>
		public void ReindexAll()
		{
			this.fullTextService.ReindexAll();
		}
	}
	
}
