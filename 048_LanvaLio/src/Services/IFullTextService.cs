using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using LanvaLio.Messages;
using TorroVan.Types;

namespace LanvaLio.Services
{
    /// <summary>
    /// Single interface for LanvaLio full text module
    /// </summary>
    public interface IFullTextService : IService
    {
        /// <summary>
        /// Get indexing pending request information
        /// </summary>
        /// <param name="pFulltextrequest">Request identifier</param>
        /// <returns>Indexing pending request information</returns>
        MPendingIndexingInfo Load(MCode pFulltextrequest);

        /// <summary>
        /// Get indexing pending request information
        /// </summary>
        /// <param name="pFulltextrequest">Request identifier</param>
        /// <returns>Indexing pending request information</returns>
        Task<MPendingIndexingInfo> LoadAsync(MCode pFulltextrequest);
        
        /// <summary>
        /// Get available full text engines
        /// </summary>
        /// <returns>Available full text engines capabilities</returns>
        IList<MFullTextCapabilities> GetAvailableEngines();

        /// <summary>
        /// Get available full text engines
        /// </summary>
        /// <returns>Available full text engines capabilities</returns>
        Task<IList<MFullTextCapabilities>> GetAvailableEnginesAsync();

        /// <summary>
        /// Configure the full text search engine
        /// </summary>
        /// <param name="pConfiguration">Configuration parameters</param>
        /// <exception cref="HttpException">Invalid configuration</exception>
        /// <exception cref="HttpException">Operation declined due to current status</exception>
        void ConfigureEngine(MFullTextConfiguration pConfiguration);

        /// <summary>
        /// Configure the full text search engine
        /// </summary>
        /// <param name="pConfiguration">Configuration parameters</param>
        /// <exception cref="HttpException">Invalid configuration</exception>
        /// <exception cref="HttpException">Operation declined due to current status</exception>
        Task ConfigureEngineAsync(MFullTextConfiguration pConfiguration);

        /// <summary>
        /// Get the effective configuration of the full text search engine
        /// </summary>
        /// <returns>Effective configuration of the full text search engine</returns>
        MFullTextConfiguration GetEngineConfiguration();

        /// <summary>
        /// Get the effective configuration of the full text search engine
        /// </summary>
        /// <returns>Effective configuration of the full text search engine</returns>
        Task<MFullTextConfiguration> GetEngineConfigurationAsync();
        
        /// <summary>
        /// Get capabilities of the full text engine
        /// </summary>
        /// <returns>Full text capabilities</returns>
        MFullTextCapabilities GetCapabilities();

        /// <summary>
        /// Get capabilities of the full text engine
        /// </summary>
        /// <returns>Full text capabilities</returns>
        Task<MFullTextCapabilities> GetCapabilitiesAsync();
        
        /// <summary>
        /// Build a query string using specified parameters
        /// </summary>
        /// <param name="pElements">Query string elements</param>
        /// <returns>Constructed query string</returns>
        MString ConstructQueryString(MFullTextQueryElements pElements);

        /// <summary>
        /// Build a query string using specified parameters
        /// </summary>
        /// <param name="pElements">Query string elements</param>
        /// <returns>Constructed query string</returns>
        Task<MString> ConstructQueryStringAsync(MFullTextQueryElements pElements);
        
        /// <summary>
        /// Analyze a query and return a transformed one (tokenization, removal of stop words, stemming)
        /// </summary>
        /// <param name="pQueryString">Query string (see concepts)</param>
        /// <returns>Transformed query string</returns>
        MString AnalyzeQuery(MString pQueryString);

        /// <summary>
        /// Analyze a query and return a transformed one (tokenization, removal of stop words, stemming)
        /// </summary>
        /// <param name="pQueryString">Query string (see concepts)</param>
        /// <returns>Transformed query string</returns>
        Task<MString> AnalyzeQueryAsync(MString pQueryString);
        
        /// <summary>
        /// Analyze a query and return a transformed one (tokenization, removal of stop words, stemming) Compound word queries are served with emphasis word.
        /// </summary>
        /// <param name="pQueryString">Query string (see concepts)</param>
        /// <returns>Transformed query string</returns>
        IList<MString> ExtractWordsFromQueryString(MString pQueryString);

        /// <summary>
        /// Analyze a query and return a transformed one (tokenization, removal of stop words, stemming) Compound word queries are served with emphasis word.
        /// </summary>
        /// <param name="pQueryString">Query string (see concepts)</param>
        /// <returns>Transformed query string</returns>
        Task<IList<MString>> ExtractWordsFromQueryStringAsync(MString pQueryString);
        
        /// <summary>
        /// Get how many pending requests are waiting for execution
        /// </summary>
        /// <param name="pCriteria">Search criteria</param>
        /// <returns>Number of matching entries</returns>
        MInteger Count(MPendingIndexingSearchCriteria pCriteria);

        /// <summary>
        /// Get how many pending requests are waiting for execution
        /// </summary>
        /// <param name="pCriteria">Search criteria</param>
        /// <returns>Number of matching entries</returns>
        Task<MInteger> CountAsync(MPendingIndexingSearchCriteria pCriteria);

        /// <summary>
        /// Get the current pending indexing requests
        /// </summary>
        /// <param name="pCriteria">Search criteria</param>
        /// <returns>List of pending indexing requests information</returns>
        IList<MPendingIndexingInfo> Search(MPendingIndexingSearchCriteria pCriteria);

        /// <summary>
        /// Get the current pending indexing requests
        /// </summary>
        /// <param name="pCriteria">Search criteria</param>
        /// <returns>List of pending indexing requests information</returns>
        Task<IList<MPendingIndexingInfo>> SearchAsync(MPendingIndexingSearchCriteria pCriteria);

        /// <summary>
        /// Retry all failed indexing requests (no data will be really reindexd)
        /// </summary>
        void RetryAll();

        /// <summary>
        /// Retry all failed indexing requests (no data will be really reindexd)
        /// </summary>
        Task RetryAllAsync();

        /// <summary>
        /// Ask a complete reindexing of the full text search engine (all archives)
        /// </summary>
        void ReindexAll();

        /// <summary>
        /// Ask a complete reindexing of the full text search engine (all archives)
        /// </summary>
        Task ReindexAllAsync();
        
        /// <summary>
        /// Cancel all indexing requests (planned ones and failed ones)
        /// </summary>
        void CancelAll();

        /// <summary>
        /// Cancel all indexing requests (planned ones and failed ones)
        /// </summary>
        Task CancelAllAsync();
        
        /// <summary>
        /// Get a version of the text content of the specified instance with highlighted words from the raw user query
        /// </summary>
        /// <param name="pInstance">Analyzed content instance identifier</param>
        /// <param name="pRawQueryString">Raw query (as the user expressed it)</param>
        /// <returns>Page content</returns>
        /// <exception cref="HttpException">Generation failed</exception>
        BinaryData ComputeHtmlHighlightedRendition(MCode pInstance, MString pRawQueryString);

        /// <summary>
        /// Get a version of the text content of the specified instance with highlighted words from the raw user query
        /// </summary>
        /// <param name="pInstance">Analyzed content instance identifier</param>
        /// <param name="pRawQueryString">Raw query (as the user expressed it)</param>
        /// <returns>Page content</returns>
        /// <exception cref="HttpException">Generation failed</exception>
        Task<BinaryData> ComputeHtmlHighlightedRenditionAsync(MCode pInstance, MString pRawQueryString);

        /// <summary>
        /// Compute a version of the text content of the specified instance with highlighted words from the raw user query
        /// </summary>
        /// <param name="pInstance">Analyzed content instance identifier</param>
        /// <param name="pRawQueryString">Raw query (as the user expressed it)</param>
        /// <param name="pDestinationFile">Destination file on the client side</param>
        /// <exception cref="HttpException">Generation failed</exception>
        void ComputeHtmlHighlightedRenditionToFile(MCode pInstance, MString pRawQueryString, string pDestinationFile);

        /// <summary>
        /// Compute a version of the text content of the specified instance with highlighted words from the raw user query
        /// </summary>
        /// <param name="pInstance">Analyzed content instance identifier</param>
        /// <param name="pRawQueryString">Raw query (as the user expressed it)</param>
        /// <param name="pDestinationFile">Destination file on the client side</param>
        /// <exception cref="HttpException">Generation failed</exception>
        Task ComputeHtmlHighlightedRenditionToFileAsync(MCode pInstance, MString pRawQueryString, string pDestinationFile);
        
        /// <summary>
        /// Get a version of the text content of the specified instance with highlighted words from the requested theme
        /// </summary>
        /// <param name="pInstance">Analyzed content instance identifier</param>
        /// <param name="pTheme">Theme</param>
        /// <returns>Page content</returns>
        /// <exception cref="HttpException">Generation failed</exception>
        BinaryData ComputeHtmlSummary(MCode pInstance, MString pTheme);

        /// <summary>
        /// Get a version of the text content of the specified instance with highlighted words from the requested theme
        /// </summary>
        /// <param name="pInstance">Analyzed content instance identifier</param>
        /// <param name="pTheme">Theme</param>
        /// <returns>Page content</returns>
        /// <exception cref="HttpException">Generation failed</exception>
        Task<BinaryData> ComputeHtmlSummaryAsync(MCode pInstance, MString pTheme);

        /// <summary>
        /// Compute a version of the text content of the specified instance with highlighted words from the requested
        /// </summary>
        /// <param name="pInstance">Analyzed content instance identifier</param>
        /// <param name="pTheme">Theme</param>
        /// <param name="pDestinationFile">Destination file on the client side</param>
        /// <exception cref="HttpException">Generation failed</exception>
        void ComputeHtmlSummaryToFile(MCode pInstance, MString pTheme, string pDestinationFile);

        /// <summary>
        /// Compute a version of the text content of the specified instance with highlighted words from the requested
        /// </summary>
        /// <param name="pInstance">Analyzed content instance identifier</param>
        /// <param name="pTheme">Theme</param>
        /// <param name="pDestinationFile">Destination file on the client side</param>
        /// <exception cref="HttpException">Generation failed</exception>
        Task ComputeHtmlSummaryToFileAsync(MCode pInstance, MString pTheme, string pDestinationFile);
        
        /// <summary>
        /// List the available themes in the specified instance
        /// </summary>
        /// <param name="pInstance">Analyzed content instance identifier</param>
        /// <returns>List of weighted themes</returns>
        IList<MWeightedTheme> ComputeThemes(MCode pInstance);
        
        /// <summary>
        /// List the available themes in the specified instance
        /// </summary>
        /// <param name="pInstance">Analyzed content instance identifier</param>
        /// <returns>List of weighted themes</returns>
        Task<IList<MWeightedTheme>> ComputeThemesAsync(MCode pInstance);

        /// <summary>
        /// Retry an indexing request
        /// </summary>
        /// <param name="pInstance">Request identifier</param>
        /// <exception cref="HttpException">Request does not exist</exception>
        /// <exception cref="HttpException">Operation declined due to current status on requested module</exception>
        void Retry(MCode pInstance);

        /// <summary>
        /// Retry an indexing request
        /// </summary>
        /// <param name="pInstance">Request identifier</param>
        /// <exception cref="HttpException">Request does not exist</exception>
        /// <exception cref="HttpException">Operation declined due to current status on requested module</exception>
        Task RetryAsync(MCode pInstance);

        /// <summary>
        /// Cancel an indexing request
        /// </summary>
        /// <param name="pInstance">Request identifier</param>
        /// <exception cref="HttpException">Request does not exist</exception>
        /// <exception cref="HttpException">Operation declined due to current status on requested module</exception>
        void Cancel(MCode pInstance);

        /// <summary>
        /// Cancel an indexing request
        /// </summary>
        /// <param name="pInstance">Request identifier</param>
        /// <exception cref="HttpException">Request does not exist</exception>
        /// <exception cref="HttpException">Operation declined due to current status on requested module</exception>
        Task CancelAsync(MCode pInstance);
    }
}
