using System;
using System.Linq;
using Newtonsoft.Json;
using TorroVan.LowLevel;

namespace TorroVan.Messages
{
    #region public class MFullTextCapabilities : IMessage

    /// <summary>
    /// Message representing a fulltext capabilities
    /// </summary>
    [Serializable]
    public class MFullTextCapabilities : IMessage
    {
        #region constants

        /// <summary>
        /// No engine
        /// </summary>
        public static readonly string NAME_ENGINE_NONE = "none";

        /// <summary>
        /// Engine DB2
        /// </summary>
        public static readonly string NAME_ENGINE_DB2 = "db2";

        /// <summary>
        /// Engine Lucene
        /// </summary>
        public static readonly string NAME_ENGINE_LUCENE = "lucene";

        /// <summary>
        /// Engine Solr
        /// </summary>
        public static readonly string NAME_ENGINE_SOLR = "solr";

        /// <summary>
        /// Engine MsIndex
        /// </summary>
        public static readonly string NAME_ENGINE_MSINDEX = "msindex";

        /// <summary>
        /// Engine OracleText
        /// </summary>
        public static readonly string NAME_ENGINE_ORACLETEXT = "oracletext";

        /// <summary>
        /// Engine OracleText alternative
        /// </summary>
        public static readonly string NAME_ENGINE_ORACLETEXTALT = "oracletextalt";

        /// <summary>
        /// Engine Postgres
        /// </summary>
        public static readonly string NAME_ENGINE_POSTGRES = "postgres";

        /// <summary>
        /// All name
        /// </summary>
        public static readonly string[] ALL_NAME = new string[] { NAME_ENGINE_NONE, NAME_ENGINE_DB2, NAME_ENGINE_LUCENE, NAME_ENGINE_SOLR, NAME_ENGINE_MSINDEX, NAME_ENGINE_ORACLETEXT, NAME_ENGINE_ORACLETEXTALT, NAME_ENGINE_POSTGRES };

        #endregion

        #region fields

        /// <summary>
        /// Engine name
        /// </summary>
        [JsonProperty(PropertyName = "name")]
        public string Name;

        /// <summary>
        /// Indicates if the engine is allowed to have his configuration modified
        /// </summary>
        [JsonProperty(PropertyName = "supportsReconfiguration")]
        public bool SupportsReconfiguration;

        /// <summary>
        /// Can search documents
        /// </summary>
        [JsonProperty(PropertyName = "canSearchDocuments")]
        public bool CanSearchDocuments;

        /// <summary>
        /// Can search in all languages at the same time
        /// </summary>
        [JsonProperty(PropertyName = "canSearchAllLanguagesAtOnce")]
        public bool CanSearchAllLanguagesAtOnce;

        /// <summary>
        /// Can sort and group the results on metadata
        /// </summary>
        [JsonProperty(PropertyName = "canSortAndGroupDocumentsOnMetadata")]
        public bool CanSortAndGroupDocumentsOnMetadata;

        /// <summary>
        /// Can compute a score
        /// </summary>
        [JsonProperty(PropertyName = "canComputeScore")]
        public bool CanComputeScore;

        /// <summary>
        /// Can compute html Keywords In Context
        /// </summary>
        [JsonProperty(PropertyName = "canComputeHtmlKeywordsInContext")]
        public bool CanComputeHtmlKeywordsInContext;

        /// <summary>
        /// Can compute html highlighted rendition
        /// </summary>
        [JsonProperty(PropertyName = "canComputeHtmlHighlightedRendition")]
        public bool CanComputeHtmlHighlightedRendition;

        /// <summary>
        /// Can compute a summary
        /// </summary>
        [JsonProperty(PropertyName = "canComputeHtmlSummary")]
        public bool CanComputeHtmlSummary;

        /// <summary>
        /// Can compute a weighted theme
        /// </summary>
        [JsonProperty(PropertyName = "canComputeWeightedTheme")]
        public bool CanComputeWeightedTheme;

        #endregion

        #region constructors

        /// <summary>
        /// Default message constructor
        /// </summary>
        public MFullTextCapabilities()
        {
            // No capability has a default, so every flag starts false and Name starts null. A
            // fresh instance therefore claims no capabilities until it is filled.
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        public MFullTextCapabilities(MFullTextCapabilities toCopy)
        {
            // Name is copied without checking it against ALL_NAME, so an unknown engine name
            // carries over unchanged.
            this.Name = toCopy.Name;
            // Every capability is a plain bool, so the copy is fully independent of the source.
            this.SupportsReconfiguration = toCopy.SupportsReconfiguration;
            this.CanSearchDocuments = toCopy.CanSearchDocuments;
            this.CanSearchAllLanguagesAtOnce = toCopy.CanSearchAllLanguagesAtOnce;
            this.CanSortAndGroupDocumentsOnMetadata = toCopy.CanSortAndGroupDocumentsOnMetadata;
            this.CanComputeScore = toCopy.CanComputeScore;
            this.CanComputeHtmlKeywordsInContext = toCopy.CanComputeHtmlKeywordsInContext;
            this.CanComputeHtmlHighlightedRendition = toCopy.CanComputeHtmlHighlightedRendition;
            this.CanComputeHtmlSummary = toCopy.CanComputeHtmlSummary;
            this.CanComputeWeightedTheme = toCopy.CanComputeWeightedTheme;

        }

        #endregion

        #region methods


        /// <Summary Inherited from IMessage />
        public virtual void Initialize()
        {
            // This has no effect; the engine name and flags keep their values, so it does not
            // revert to the no-capability state.
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Initializes all fields
        /// </summary>
        private void InitializeSpecificFields()
        {
        }
        #endregion
    }
    #endregion
}
