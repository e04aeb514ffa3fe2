/*
 * Static wrappers for full-text search under /database/code({database})/fulltext, each making one
 * request through the given Connection and caching nothing. Engine setup lists the available
 * engines, reads and writes the configuration with GET and PUT on the same /configuration path,
 * and reports capabilities. Query-string helpers post either query elements or a string and get
 * strings back. The pending-indexing queue is read with a "format" value of count or info. It is
 * acted on either in bulk (retryall, reindexall, cancelall) or for one item by its code. Per-item
 * reads return BinaryData renditions or a list of weighted themes.
 */
namespace TorroVan.Services.API
{
    using System.Collections.Generic;
    using TorroVan.LowLevel;
    using TorroVan.Messages;
    using TorroVan.Services;
    using TorroVan.Types;

    public class FullText
    {
        /// <summary>
        /// The private constructor blocks instantiation; every member of this class is static.
        /// </summary>
        private FullText()
        {
        }         /// <summary>
          /// Retourne la liste des moteurs de recherche full-text disponibles
          /// </summary>
        public static IList<MFullTextCapabilities> GetAvailableEngines(Connection connection_)
        {
            // Returns every available engine as MFullTextCapabilities, the same type
            // GetCapabilities returns for the engine attached to this database.
            return connection_.SendGet<IList<MFullTextCapabilities>>(@"/database/code({database})/fulltext/engine", new string[]{}, new IMessage[]{}, new string[]{}, new IMessage[]{});
        }

        /// <summary>
        /// Configure le moteur de recherche full-text
        /// </summary>
        public static void ConfigureEngine(MFullTextConfiguration configuration_, Connection connection_)
        {
            // This is the one PUT in the class; the response is dropped, and
            // GetEngineConfiguration reads back from this same path.
            connection_.SendPut<object>(@"/database/code({database})/fulltext/configuration", new string[]{}, new IMessage[]{}, configuration_);
        }

        /// <summary>
        /// Retourne la configuration du moteur de recherche full-text
        /// </summary>
        public static MFullTextConfiguration GetEngineConfiguration(Connection connection_)
        {
            return connection_.SendGet<MFullTextConfiguration>(@"/database/code({database})/fulltext/configuration", new string[]{}, new IMessage[]{}, new string[]{}, new IMessage[]{});
        }

        /// <summary>
        /// Permet d'obtenir les capacités du moteur de recherche associé à une base de données
        /// </summary>
        public static MFullTextCapabilities GetCapabilities(Connection connection_)
        {
            return connection_.SendGet<MFullTextCapabilities>(@"/database/code({database})/fulltext/capability", new string[]{}, new IMessage[]{}, new string[]{}, new IMessage[]{});
        }

        public static MString ConstructQueryString(MFullTextQueryElements elements_, Connection connection_)
        {
            // Structured query elements are posted and an assembled query string comes back as an
            // MString.
            return connection_.SendPost<MString>(@"/database/code({database})/fulltext/querystring", new string[]{}, new IMessage[]{}, elements_);
        }

        public static MString AnalyzeQuery(MString queryString_, Connection connection_)
        {
            // Posts a query string to /rawquerystring and reads back an MString;
            // ComputeHtmlHighlightedRendition takes a parameter named rawQueryString.
            return connection_.SendPost<MString>(@"/database/code({database})/fulltext/rawquerystring", new string[]{}, new IMessage[]{}, queryString_);
        }

        public static IList<MString> ExtractWordsFromQueryString(MString queryString_, Connection connection_)
        {
            // Takes the same input as AnalyzeQuery but returns a list of strings from
            // /wordsfromquerystring.
            return connection_.SendPost<IList<MString>>(@"/database/code({database})/fulltext/wordsfromquerystring", new string[]{}, new IMessage[]{}, queryString_);
        }

        /// <summary>
        /// Retourne le nombre d'élément en indexation(s) correspondant(s) au critère
        /// </summary>
        public static MInteger Count(MPendingIndexingSearchCriteria criteria_, Connection connection_)
        {
            // Format "count" returns an MInteger; Search sends "info" on the same URL for the
            // matching pending-indexing records.
            return connection_.SendGet<MInteger>(@"/database/code({database})/fulltext", new string[]{}, new IMessage[]{}, new string[] {"format", "criteria"}, new IMessage[] {new MCode("count"), criteria_});
        }

        /// <summary>
        /// Retourne la liste des éléments en indexation(s) correspondant(s) au critère
        /// </summary>
        public static IList<MPendingIndexingInfo> Search(MPendingIndexingSearchCriteria criteria_, Connection connection_)
        {
            return connection_.SendGet<IList<MPendingIndexingInfo>>(@"/database/code({database})/fulltext", new string[]{}, new IMessage[]{}, new string[] {"format", "criteria"}, new IMessage[] {new MCode("info"), criteria_});
        }

        /// <summary>
        /// Relance l'indexation de tous les éléments en échec
        /// </summary>
        public static void RetryAll(Connection connection_)
        {
            // The null body and path suffix alone trigger a bulk action scoped to the whole
            // database path; ReindexAll and CancelAll differ only in their suffix.
            connection_.SendPost<object>(@"/database/code({database})/fulltext/retryall", new string[]{}, new IMessage[]{}, null);
        }

        /// <summary>
        /// Relance l'indexation de tous les éléments
        /// </summary>
        public static void ReindexAll(Connection connection_)
        {
            connection_.SendPost<object>(@"/database/code({database})/fulltext/reindexall", new string[]{}, new IMessage[]{}, null);
        }

        /// <summary>
        /// Annule l'indexation de tous les éléments en attente
        /// </summary>
        public static void CancelAll(Connection connection_)
        {
            connection_.SendPost<object>(@"/database/code({database})/fulltext/cancelall", new string[]{}, new IMessage[]{}, null);
        }

        /// <summary>
        /// The item code fills the path, and the raw query string goes as the "rawQueryString"
        /// query parameter; the result is raw BinaryData.
        /// </summary>
        public static BinaryData ComputeHtmlHighlightedRendition(MCode fulltext_, MString rawQueryString_, Connection connection_)
        {
            return connection_.SendGet<BinaryData>(@"/database/code({database})/fulltext/code({fulltext})/htmlhighlight", new string[] {"fulltext"}, new IMessage[] {fulltext_}, new string[] {"rawQueryString"}, new IMessage[] {rawQueryString_});
        }

        public static BinaryData ComputeHtmlSummary(MCode fulltext_, MString theme_, Connection connection_)
        {
            // The theme string travels as the "theme" query parameter; the summary is returned as
            // raw BinaryData.
            return connection_.SendGet<BinaryData>(@"/database/code({database})/fulltext/code({fulltext})/htmlsummary", new string[] {"fulltext"}, new IMessage[] {fulltext_}, new string[] {"theme"}, new IMessage[] {theme_});
        }

        public static IList<MWeightedTheme> ComputeThemes(MCode fulltext_, Connection connection_)
        {
            // Takes no query parameters; one item code yields a list of MWeightedTheme.
            return connection_.SendGet<IList<MWeightedTheme>>(@"/database/code({database})/fulltext/code({fulltext})/theme", new string[] {"fulltext"}, new IMessage[] {fulltext_}, new string[]{}, new IMessage[]{});
        }

        /// <summary>
        /// Relance l'indexation d'un élément.
        /// </summary>
        public static void Retry(MCode fulltext_, Connection connection_)
        {
            // Per-item counterpart of RetryAll, posting a null body to the item's /retry path;
            // Cancel does the same with /cancel.
            connection_.SendPost<object>(@"/database/code({database})/fulltext/code({fulltext})/retry", new string[] {"fulltext"}, new IMessage[] {fulltext_}, null);
        }

        /// <summary>
        /// Annule l'indexation d'un élément.
        /// </summary>
        public static void Cancel(MCode fulltext_, Connection connection_)
        {
            connection_.SendPost<object>(@"/database/code({database})/fulltext/code({fulltext})/cancel", new string[] {"fulltext"}, new IMessage[] {fulltext_}, null);
        }

    }
}
