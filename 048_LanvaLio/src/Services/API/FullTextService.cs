using System.Collections.Generic;
using LanvaLio.Connection;
using LanvaLio.Exceptions;
using LanvaLio.Messages;
using TorroVan.Types;
using System.Threading.Tasks;
namespace LanvaLio.Services.API
{
    /// <summary>
    /// Exposes services around indexing and search
    /// </summary>
    internal sealed class FullTextService :
        IFullTextService, IService
    {
        /// <summary>
        /// Constructor for internal use by Adapter
        /// </summary>
        public FullTextService(IConnection pConnection)
        {
            Connection = pConnection;
        }
        /// <summary> Private connection used for communication </summary>
        public IConnection Connection { get; }
    
        /// <summary>
        /// Provides information about pending indexing enabled a given
        /// object to be indexed
        /// </summary>
        public MPendingIndexingInfo Load(MCode pFulltextrequest)
        {
			// The {database} placeholder gets no entry in the name and value arrays, so the
			// connection must supply it; only {fulltextrequest} is bound from pFulltextrequest, by
			// matching position in the two parallel arrays.
			return Connection.SendGet<MPendingIndexingInfo>("/database/code({database})/fulltext/code({fulltextrequest})", new string[]{"fulltextrequest"}, new IMessage[]{pFulltextrequest}, new string[]{}, new IMessage[]{});
        }
        /// <summary>
        /// Provides information about pending indexing enabled a given
        /// object to be indexed
        /// </summary>
        public Task<MPendingIndexingInfo> LoadAsync(MCode pFulltextrequest) 
        {
			return Connection.SendGetAsync<MPendingIndexingInfo>("/database/code({database})/fulltext/code({fulltextrequest})", new string[]{"fulltextrequest"}, new IMessage[]{pFulltextrequest}, new string[]{}, new IMessage[]{});
        }
        /// <summary>
        /// Enumerates indexing engines supported by IRIS
        /// </summary>
        public IList<MFullTextCapabilities> GetAvailableEngines()
        {
			return Connection.SendGet<IList<MFullTextCapabilities>>("/database/code({database})/fulltext/engine", new string[]{}, new IMessage[]{}, new string[]{}, new IMessage[]{});
        }
        /// <summary>
        /// Enumerates indexing engines supported by IRIS
        /// </summary>
        public Task<IList<MFullTextCapabilities>> GetAvailableEnginesAsync() 
        {
			return Connection.SendGetAsync<IList<MFullTextCapabilities>>("/database/code({database})/fulltext/engine", new string[]{}, new IMessage[]{}, new string[]{}, new IMessage[]{});
        }
        /// <summary>
        /// Configures IRIS to use a given indexing engine with a given
        /// configuration
        /// </summary>
        public void ConfigureEngine(MFullTextConfiguration pConfiguration)
        {
			// PUT replaces the active configuration; the object result type means no response body
			// is used.
			Connection.SendPut<object>("/database/code({database})/fulltext/configuration", new string[]{}, new IMessage[]{}, pConfiguration);
        }
        /// <summary>
        /// Configures IRIS to use a given indexing engine with a given
        /// configuration
        /// </summary>
        public Task ConfigureEngineAsync(MFullTextConfiguration pConfiguration) 
        {
			return Connection.SendPutAsync<object>("/database/code({database})/fulltext/configuration", new string[]{}, new IMessage[]{}, pConfiguration);
        }
        /// <summary>
        /// Provides the active indexing engine configuration set by
        /// <xref href="LanvaLio.Services.API.IFullTextService.ConfigureEngine(LanvaLio.Messages.MFullTextConfiguration)" />
        /// </summary>
        public MFullTextConfiguration GetEngineConfiguration()
        {
			return Connection.SendGet<MFullTextConfiguration>("/database/code({database})/fulltext/configuration", new string[]{}, new IMessage[]{}, new string[]{}, new IMessage[]{});
        }
        /// <summary>
        /// Provides the active indexing engine configuration set by
        /// <xref href="LanvaLio.Services.API.IFullTextService.ConfigureEngine(LanvaLio.Messages.MFullTextConfiguration)" />
        /// </summary>
        public Task<MFullTextConfiguration> GetEngineConfigurationAsync() 
        {
			return Connection.SendGetAsync<MFullTextConfiguration>("/database/code({database})/fulltext/configuration", new string[]{}, new IMessage[]{}, new string[]{}, new IMessage[]{});
        }
        /// <summary>
        /// Provides the capability set of the indexing engine.
        /// </summary>
        public MFullTextCapabilities GetCapabilities()
        {
			return Connection.SendGet<MFullTextCapabilities>("/database/code({database})/fulltext/capability", new string[]{}, new IMessage[]{}, new string[]{}, new IMessage[]{});
        }
        /// <summary>
        /// Provides the capability set of the indexing engine.
        /// </summary>
        public Task<MFullTextCapabilities> GetCapabilitiesAsync() 
        {
			return Connection.SendGetAsync<MFullTextCapabilities>("/database/code({database})/fulltext/capability", new string[]{}, new IMessage[]{}, new string[]{}, new IMessage[]{});
        }
        /// <summary>
        /// Constructs IRIS native query string given a set of specialized
        /// requests.
        /// </summary>
        public MString ConstructQueryString(MFullTextQueryElements pElements)
        {
			// POST is used even though nothing is stored, because the elements object is sent as a
			// request body.
			return Connection.SendPost<MString>("/database/code({database})/fulltext/querystring", new string[]{}, new IMessage[]{}, pElements);
        }
        /// <summary>
        /// Constructs IRIS native query string given a set of specialized
        /// requests.
        /// </summary>
        public Task<MString> ConstructQueryStringAsync(MFullTextQueryElements pElements) 
        {
			return Connection.SendPostAsync<MString>("/database/code({database})/fulltext/querystring", new string[]{}, new IMessage[]{}, pElements);
        }
        /// <summary>
        /// Breaks down a given IRIS native raw query string into a list
        /// looking for special syntactic entries.
        /// </summary>
        public MString AnalyzeQuery(MString pQueryString)
        {
			return Connection.SendPost<MString>("/database/code({database})/fulltext/rawquerystring", new string[]{}, new IMessage[]{}, pQueryString);
        }
        /// <summary>
        /// Breaks down a given IRIS native raw query string into a list
        /// looking for special syntactic entries.
        /// </summary>
        public Task<MString> AnalyzeQueryAsync(MString pQueryString) 
        {
			return Connection.SendPostAsync<MString>("/database/code({database})/fulltext/rawquerystring", new string[]{}, new IMessage[]{}, pQueryString);
        }
        /// <summary>
        /// Breaks down a given IRIS native raw query string into a list of
        /// words
        /// </summary>
        public IList<MString> ExtractWordsFromQueryString(MString pQueryString)
        {
			return Connection.SendPost<IList<MString>>("/database/code({database})/fulltext/wordsfromquerystring", new string[]{}, new IMessage[]{}, pQueryString);
        }
        /// <summary>
        /// Breaks down a given IRIS native raw query string into a list of
        /// words
        /// </summary>
        public Task<IList<MString>> ExtractWordsFromQueryStringAsync(MString pQueryString) 
        {
			return Connection.SendPostAsync<IList<MString>>("/database/code({database})/fulltext/wordsfromquerystring", new string[]{}, new IMessage[]{}, pQueryString);
        }
        /// <summary>
        /// Provides the size of the result-set using provided criteria.
        /// </summary>
        public MInteger Count(MPendingIndexingSearchCriteria pCriteria)
        {
			// The same endpoint serves Count and Search; only the "format" query value differs,
			// "count" here and "info" in Search, and it must stay paired with the criteria by
			// array position.
			return Connection.SendGet<MInteger>("/database/code({database})/fulltext", new string[]{}, new IMessage[]{}, new string[]{"format","criteria"}, new IMessage[]{new MCode("count"), pCriteria});
        }
        /// <summary>
        /// Provides the size of the result-set using provided criteria.
        /// </summary>
        public Task<MInteger> CountAsync(MPendingIndexingSearchCriteria pCriteria) 
        {
			return Connection.SendGetAsync<MInteger>("/database/code({database})/fulltext", new string[]{}, new IMessage[]{}, new string[]{"format","criteria"}, new IMessage[]{new MCode("count"), pCriteria});
        }
        /// <summary>
        /// Search for pending indexing info
        /// </summary>
        public IList<MPendingIndexingInfo> Search(MPendingIndexingSearchCriteria pCriteria)
        {
			// Must send "info" as the format so the server returns records rather than a count;
			// the criteria are sent as a query parameter, not a body.
			return Connection.SendGet<IList<MPendingIndexingInfo>>("/database/code({database})/fulltext", new string[]{}, new IMessage[]{}, new string[]{"format","criteria"}, new IMessage[]{new MCode("info"), pCriteria});
        }
        /// <summary>
        /// Search for pending indexing info
        /// </summary>
        public Task<IList<MPendingIndexingInfo>> SearchAsync(MPendingIndexingSearchCriteria pCriteria) 
        {
			return Connection.SendGetAsync<IList<MPendingIndexingInfo>>("/database/code({database})/fulltext", new string[]{}, new IMessage[]{}, new string[]{"format","criteria"}, new IMessage[]{new MCode("info"), pCriteria});
        }
        /// <summary>
        /// Retry indexing all objects that had errors while being indexed
        /// </summary>
        public void RetryAll()
        {
			// The POST carries a null body; the action is selected entirely by the path segment.
			Connection.SendPost<object>("/database/code({database})/fulltext/retryall", new string[]{}, new IMessage[]{}, null);
        }
        /// <summary>
        /// Retry indexing all objects that had errors while being indexed
        /// </summary>
        public Task RetryAllAsync() 
        {
			return Connection.SendPostAsync<object>("/database/code({database})/fulltext/retryall", new string[]{}, new IMessage[]{}, null);
        }
        /// <summary>
        /// Reindex all objects
        /// </summary>
        public void ReindexAll()
        {
			// Same null-body POST pattern, applied to every object.
			Connection.SendPost<object>("/database/code({database})/fulltext/reindexall", new string[]{}, new IMessage[]{}, null);
        }
        /// <summary>
        /// Reindex all objects
        /// </summary>
        public Task ReindexAllAsync() 
        {
			return Connection.SendPostAsync<object>("/database/code({database})/fulltext/reindexall", new string[]{}, new IMessage[]{}, null);
        }
        /// <summary>
        /// Cancel all indexes in progress
        /// </summary>
        public void CancelAll()
        {
			// Null-body POST; objects already partly indexed are not rolled back by this call, per
			// the per-object Cancel summary.
			Connection.SendPost<object>("/database/code({database})/fulltext/cancelall", new string[]{}, new IMessage[]{}, null);
        }
        /// <summary>
        /// Cancel all indexes in progress
        /// </summary>
        public Task CancelAllAsync() 
        {
			return Connection.SendPostAsync<object>("/database/code({database})/fulltext/cancelall", new string[]{}, new IMessage[]{}, null);
        }
        /// <summary>
        /// Computes a HTML document using IRIS native raw query string
        /// already indexed by IRIS (<xref href="LanvaLio.Services.API.IFullTextService.Retry(LanvaLio.Messages.MCode)" />)
        /// </summary>
        public BinaryData ComputeHtmlHighlightedRendition(MCode pFulltext, MString pRawQueryString)
        {
			// The raw query string travels as the "rawQueryString" query parameter, so its value
			// is encoded into the URL rather than sent as a body.
			return Connection.SendGet<BinaryData>("/database/code({database})/fulltext/code({fulltext})/htmlhighlight", new string[]{"fulltext"}, new IMessage[]{pFulltext}, new string[]{"rawQueryString"}, new IMessage[]{pRawQueryString});
        }
        /// <summary>
        /// Computes a HTML document using IRIS native raw query string
        /// already indexed by IRIS (<xref href="LanvaLio.Services.API.IFullTextService.Retry(LanvaLio.Messages.MCode)" />)
        /// and pipe the result into a local file.
        /// </summary>
        public void ComputeHtmlHighlightedRenditionToFile(MCode pFulltext, MString pRawQueryString, string pDestinationFile)
        {
            // The destination is checked before any request is sent, so a blank path never costs a
            // server round trip or leaves a stream open.
            if (string.IsNullOrWhiteSpace(pDestinationFile))
                throw new System.ArgumentException("Destination file name is null or empty", nameof(pDestinationFile));
            // The using block disposes the rendition even when directory creation or the file copy
            // throws.
            using (var data = ComputeHtmlHighlightedRendition(pFulltext,pRawQueryString))
            {
                // GetDirectoryName returns an empty string for a bare file name such as
                // "out.html"; the check below then skips creation and the file is written relative
                // to the working directory.
                var dir = System.IO.Path.GetDirectoryName(pDestinationFile);
                if (!string.IsNullOrWhiteSpace(dir) && ! System.IO.Directory.Exists(dir))
                {
                    // CreateDirectory builds every missing level of the path, so "a/b/c.html"
                    // creates both "a" and "a/b" when neither exists.
                    System.IO.Directory.CreateDirectory(dir);
                }
                data.CopyToUnmanagedFile(pDestinationFile);
            }
        }
        /// <summary>
        /// Computes a HTML document using IRIS native raw query string
        /// already indexed by IRIS (<xref href="LanvaLio.Services.API.IFullTextService.Retry(LanvaLio.Messages.MCode)" />)
        /// </summary>
        public Task<BinaryData> ComputeHtmlHighlightedRenditionAsync(MCode pFulltext, MString pRawQueryString) 
        {
			return Connection.SendGetAsync<BinaryData>("/database/code({database})/fulltext/code({fulltext})/htmlhighlight", new string[]{"fulltext"}, new IMessage[]{pFulltext}, new string[]{"rawQueryString"}, new IMessage[]{pRawQueryString});
        }
        /// <summary>
        /// Computes a HTML document using IRIS native raw query string
        /// already indexed by IRIS (<xref href="LanvaLio.Services.API.IFullTextService.Retry(LanvaLio.Messages.MCode)" />)
        /// and pipe the result into a local file.
        /// </summary>
        public async Task ComputeHtmlHighlightedRenditionToFileAsync(MCode pFulltext, MString pRawQueryString, string pDestinationFile)
        {
            // The check runs before the first await, but because the method is async the
            // ArgumentException is carried by the returned task instead of being thrown at the
            // call site.
            if (string.IsNullOrWhiteSpace(pDestinationFile))
                throw new System.ArgumentException("Destination file name is null or empty", nameof(pDestinationFile));
            // The awaited rendition is disposed by the using block whether or not the copy to disk
            // succeeds.
            using (var data = await ComputeHtmlHighlightedRenditionAsync(pFulltext,pRawQueryString))
            {
                // An empty directory part, as for a bare file name, means the file is written
                // relative to the working directory and no folder is created.
                var dir = System.IO.Path.GetDirectoryName(pDestinationFile);
                if (!string.IsNullOrWhiteSpace(dir) && ! System.IO.Directory.Exists(dir))
                {
                    System.IO.Directory.CreateDirectory(dir);
                }
                data.CopyToUnmanagedFile(pDestinationFile);
            }
        }
        /// <summary>
        /// Computes a HTML document from an already indexed object
        /// containing a summary of the object indexed (first 20 non stop
        /// words and a generic HTML header)
        /// </summary>
        public BinaryData ComputeHtmlSummary(MCode pFulltext, MString pTheme)
        {
			// The theme travels as a query parameter alongside the fulltext code bound into the
			// path.
			return Connection.SendGet<BinaryData>("/database/code({database})/fulltext/code({fulltext})/htmlsummary", new string[]{"fulltext"}, new IMessage[]{pFulltext}, new string[]{"theme"}, new IMessage[]{pTheme});
        }
        /// <summary>
        /// Computes a HTML document from an already indexed object
        /// containing a summary of the object indexed (first 20 non stop
        /// words and a generic HTML header) and pipe it into the provided
        /// destination file.
        /// </summary>
        public void ComputeHtmlSummaryToFile(MCode pFulltext, MString pTheme, string pDestinationFile)
        {
            // The path is rejected before the summary is requested, so no server work is done for
            // an unusable destination.
            if (string.IsNullOrWhiteSpace(pDestinationFile))
                throw new System.ArgumentException("Destination file name is null or empty", nameof(pDestinationFile));
            // Disposal through using happens even when writing the file fails.
            using (var data = ComputeHtmlSummary(pFulltext,pTheme))
            {
                var dir = System.IO.Path.GetDirectoryName(pDestinationFile);
                if (!string.IsNullOrWhiteSpace(dir) && ! System.IO.Directory.Exists(dir))
                {
                    System.IO.Directory.CreateDirectory(dir);
                }
                data.CopyToUnmanagedFile(pDestinationFile);
            }
        }
        /// <summary>
        /// Computes a HTML document from an already indexed object
        /// containing a summary of the object indexed (first 20 non stop
        /// words and a generic HTML header)
        /// </summary>
        public Task<BinaryData> ComputeHtmlSummaryAsync(MCode pFulltext, MString pTheme) 
        {
			return Connection.SendGetAsync<BinaryData>("/database/code({database})/fulltext/code({fulltext})/htmlsummary", new string[]{"fulltext"}, new IMessage[]{pFulltext}, new string[]{"theme"}, new IMessage[]{pTheme});
        }
        /// <summary>
        /// Computes a HTML document from an already indexed object
        /// containing a summary of the object indexed (first 20 non stop
        /// words and a generic HTML header) and pipe it into the provided
        /// destination file.
        /// </summary>
        public async Task ComputeHtmlSummaryToFileAsync(MCode pFulltext, MString pTheme, string pDestinationFile)
        {
            // As with the other async file writers, this argument error reaches the caller through
            // the task, not synchronously.
            if (string.IsNullOrWhiteSpace(pDestinationFile))
                throw new System.ArgumentException("Destination file name is null or empty", nameof(pDestinationFile));
            using (var data = await ComputeHtmlSummaryAsync(pFulltext,pTheme))
            {
                var dir = System.IO.Path.GetDirectoryName(pDestinationFile);
                if (!string.IsNullOrWhiteSpace(dir) && ! System.IO.Directory.Exists(dir))
                {
                    System.IO.Directory.CreateDirectory(dir);
                }
                data.CopyToUnmanagedFile(pDestinationFile);
            }
        }
        /// <summary>
        /// Extract a weighted theme from a FullTextIndex entry
        /// </summary>
        public IList<MWeightedTheme> ComputeThemes(MCode pFulltext)
        {
			return Connection.SendGet<IList<MWeightedTheme>>("/database/code({database})/fulltext/code({fulltext})/theme", new string[]{"fulltext"}, new IMessage[]{pFulltext}, new string[]{}, new IMessage[]{});
        }
        /// <summary>
        /// Extract a weighted theme from a FullTextIndex entry
        /// </summary>
        public Task<IList<MWeightedTheme>> ComputeThemesAsync(MCode pFulltext) 
        {
			return Connection.SendGetAsync<IList<MWeightedTheme>>("/database/code({database})/fulltext/code({fulltext})/theme", new string[]{"fulltext"}, new IMessage[]{pFulltext}, new string[]{}, new IMessage[]{});
        }
        /// <summary>
        /// Retries indexing the fulltext request if it had errors before
        /// and is still in the indexing queue
        /// </summary>
        public void Retry(MCode pFulltext)
        {
			// The fulltext code is bound into the path; the POST itself sends no body.
			Connection.SendPost<object>("/database/code({database})/fulltext/code({fulltext})/retry", new string[]{"fulltext"}, new IMessage[]{pFulltext}, null);
        }
        /// <summary>
        /// Retries indexing the fulltext request if it had errors before
        /// and is still in the indexing queue
        /// </summary>
        public Task RetryAsync(MCode pFulltext) 
        {
			return Connection.SendPostAsync<object>("/database/code({database})/fulltext/code({fulltext})/retry", new string[]{"fulltext"}, new IMessage[]{pFulltext}, null);
        }
        /// <summary>
        /// Cancels an indexing in progress. The object is left indexed in
        /// a potentially partiallt indexed state.
        /// </summary>
        public void Cancel(MCode pFulltext)
        {
			Connection.SendPost<object>("/database/code({database})/fulltext/code({fulltext})/cancel", new string[]{"fulltext"}, new IMessage[]{pFulltext}, null);
        }
        /// <summary>
        /// Cancels an indexing in progress. The object is left indexed in
        /// a potentially partiallt indexed state.
        /// </summary>
        public Task CancelAsync(MCode pFulltext) 
        {
			return Connection.SendPostAsync<object>("/database/code({database})/fulltext/code({fulltext})/cancel", new string[]{"fulltext"}, new IMessage[]{pFulltext}, null);
        }
    }
}
