/*
 * Reports what a full-text engine can do: an engine value from an enum, plus flags for
 * reconfiguration, document search, searching all languages at once, sorting and grouping on
 * metadata, score computation, several HTML renditions and weighted themes. Each member is a value
 * type, so the copy constructor gives a fully independent copy by plain assignment.
 */
using LanvaLio.Enums;
using System;

namespace LanvaLio.Messages
{
    [Serializable()]
    public class MFullTextCapabilities : IMessage
    {
        public MFullTextCapabilities()
        {
            InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        public MFullTextCapabilities(MFullTextCapabilities toCopy)
        {
            // Copying does not run InitializeSpecificFields, so every flag comes from the source
            // alone.
            Name = toCopy.Name;
            SupportsReconfiguration = toCopy.SupportsReconfiguration;
            CanSearchDocuments = toCopy.CanSearchDocuments;
            CanSearchAllLanguagesAtOnce = toCopy.CanSearchAllLanguagesAtOnce;
            CanSortAndGroupDocumentsOnMetadata = toCopy.CanSortAndGroupDocumentsOnMetadata;
            CanComputeScore = toCopy.CanComputeScore;
            CanComputeHtmlKeywordsInContext = toCopy.CanComputeHtmlKeywordsInContext;
            CanComputeHtmlHighlightedRendition = toCopy.CanComputeHtmlHighlightedRendition;
            CanComputeHtmlSummary = toCopy.CanComputeHtmlSummary;
            CanComputeWeightedTheme = toCopy.CanComputeWeightedTheme;
        }

        [Newtonsoft.Json.JsonProperty(PropertyName = "name")]
        public EFullTextEngine Name { get; set; }

        /// <summary>
        /// InitializeSpecificFields sets nothing, so each boolean starts false on a new object and
        /// no capability is claimed until a flag is set.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "supportsReconfiguration")]
        public bool SupportsReconfiguration { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "canSearchDocuments")]
        public bool CanSearchDocuments { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "canSearchAllLanguagesAtOnce")]
        public bool CanSearchAllLanguagesAtOnce { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "canSortAndGroupDocumentsOnMetadata")]
        public bool CanSortAndGroupDocumentsOnMetadata { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "canComputeScore")]
        public bool CanComputeScore { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "canComputeHtmlKeywordsInContext")]
        public bool CanComputeHtmlKeywordsInContext { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "canComputeHtmlHighlightedRendition")]
        public bool CanComputeHtmlHighlightedRendition { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "canComputeHtmlSummary")]
        public bool CanComputeHtmlSummary { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "canComputeWeightedTheme")]
        public bool CanComputeWeightedTheme { get; set; }

        public virtual void Initialize()
        {
            // Resets nothing here because InitializeSpecificFields is empty; existing flags keep
            // their values.
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
    }
}
