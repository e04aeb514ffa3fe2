using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using TorroVan.Types;
using TorroVan.Messages;

namespace TorroVan.Services
{
    /// <summary>
    /// Contract for full-text indexing: engine configuration, query building, pending request
    /// management and highlighting. RetryAll, ReindexAll and CancelAll affect every request, while
    /// Retry and Cancel take one request code. ComputeHtmlHighlightedRendition expects a query
    /// produced by ConstructQueryString, and its output format depends on the installation.
    /// </summary>
    public interface IFullTextService: IService
    {
        /// <summary>
        /// Load the full text indexing requst info.
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        /// <returns>Information about the full text indexing request</returns>
        MPendingIndexingInfo Load(MCode fulltextrequest_);

        /// <summary>
        /// Retrieve the capabilities of the available full text engines.
        ///
        /// This service requires right : "Database configuration command"
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        IList<MFullTextCapabilities> GetAvailableEngines();
        /// <summary>
        /// Configure the current internal full text engine.
        ///
        /// This service requires right : "Database configuration command"
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        void ConfigureEngine(MFullTextConfiguration configuration_);
        /// <summary>
        /// Retrieve the configuration of one or zero internal full text engine.
        ///
        /// This service requires right : "Database configuration command"
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        MFullTextConfiguration GetEngineConfiguration();
        /// <summary>
        /// Retrieve the capabilties of the current internal full text engine.
        ///
        /// This service requires right : "Database configuration command"
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        MFullTextCapabilities GetCapabilities();
        /// <summary>
        /// Builds a full text query using the elements supplied.
        ///
        /// This service requires no right
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        /// <returns>A string containing a valid full text query string</returns>
        MString ConstructQueryString(MFullTextQueryElements elements_);
        /// <summary>
        /// Analyze the queryString to get a string containing a valid query string .
        ///
        /// This service requires no right
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        /// <returns>A string containing a valid full text query string</returns>
        MString AnalyzeQuery(MString queryString_);
        /// <summary>
        /// Extract the words contained in the queryString.
        ///
        /// This service requires no right
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        /// <returns>The list of words of the query string</returns>
        IList<MString> ExtractWordsFromQueryString(MString queryString_);
        /// <summary>
        /// Number of pending full-text indexing requests matching the supplied criteria.
        ///
        /// This service requires no right yet.
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        MInteger Count(MPendingIndexingSearchCriteria criteria_);
        /// <summary>
        /// List pending full-text indexing requests matching the supplied criteria.
        ///
        /// This service requires no right yet.
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        IList<MPendingIndexingInfo> Search(MPendingIndexingSearchCriteria criteria_);
        /// <summary>
        /// Relaunch all full text indexing requests.
        ///
        /// Be assure that it doesn't happens often in production databases!
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        void RetryAll();
        /// <summary>
        /// Conduct Full reindexation.
        ///
        /// Be assure that it doesn't happens often in production databases!
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        void ReindexAll();
        /// <summary>
        /// Cancel all full text indexing requests.
        ///
        /// Be assure that it doesn't happens often in production databases!
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        void CancelAll();
        
        /// <summary>
        /// Computes highlighted match with search query (a query obtained by ConstructQueryString shall be used).
        /// The format is installation-dependent.
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        /// <param name="tmpthisinstance">The DC Object from which we are looking for summary</param>
        /// <param name="rawQueryString_">The search query (a query obtained by ConstructQueryString shall be used)</param>
        BinaryData ComputeHtmlHighlightedRendition(MCode tmpthisinstance, MString rawQueryString_);

        /// <summary>
        /// Computes an html summary using the theme and with the rules defined in the installation.
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        /// <param name="tmpthisinstance">The DC Object from which we are looking for summary</param>
        /// <param name="theme_">The theme we are looking for</param>
        BinaryData ComputeHtmlSummary(MCode tmpthisinstance, MString theme_);

        /// <summary>
        /// Obtains weigthed themes for the given DC Object
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        IList<MWeightedTheme> ComputeThemes(MCode tmpthisinstance);

        /// <summary>
        /// Relaunch a full text indexing requests.
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        void Retry(MCode tmpthisinstance);
        /// <summary>
        /// Cancel a full text indexing requests.
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        void Cancel(MCode tmpthisinstance);
    }
}
