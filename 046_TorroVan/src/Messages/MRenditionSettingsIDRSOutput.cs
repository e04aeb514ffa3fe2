using TorroVan.Enums;
using TorroVan.LowLevel;
using Newtonsoft.Json;
using System;

namespace TorroVan.Messages
{
    /// <summary>
    /// Output options. OutputFormat and CompressionMode are not nullable, so they are always
    /// written, even when zero.
    /// </summary>
    [Serializable]
    public class MRenditionSettingsIDRSOutput : IMessage
    {
        /// <summary>
        /// The output format for the IDRS rendition.
        /// </summary>
        [JsonProperty(PropertyName = "outputFormat")]
        public EIDRSOutputFormat OutputFormat;
        /// <summary>
        /// Whether or not to embed all fonts in rendition.
        /// </summary>
        [JsonProperty(PropertyName = "useEmbeddedFonts")]
        public Boolean? UseEmbeddedFonts;
        /// <summary>
        /// The compression mode for the IDRS rendition.
        /// </summary>
        [JsonProperty(PropertyName = "compressionMode")]
        public EIDRSCompressionMode CompressionMode;
        /// <summary>
        /// The rendition quality factor for IDRS.
        /// </summary>
        [JsonProperty(PropertyName = "qualityFactor")]
        public EIDRSIhqcQualityFactor? QualityFactor;
        /// <summary>
        /// Requires CompressionMode == NORMAL. Target bitonal compression algorithm, from 'NONE', 'G4', 'GZ', and 'JBIG2'.
        /// </summary>
        [JsonProperty(PropertyName = "bitonalCompression")]
        public EIDRSBitonalCompression? BitonalCompression;
        /// <summary>
        /// Requires CompressionMode == NORMAL. Target color compression algorithm, from 'NONE', 'JPEG', 'LZW', 'ZLIB', and 'JPEG2000'.
        /// </summary>
        [JsonProperty(PropertyName = "colorCompression")]
        public EIDRSColorCompression? ColorCompression;
        /// <summary>
        /// Whether or not to do pdf transformation for pdf input with text content.
        /// </summary>
        [JsonProperty(PropertyName = "doNotTransformPDFWithTextContent")]
        public Boolean DoNotTransformPDFWithTextContent;

        public MRenditionSettingsIDRSOutput()
        {
            InitializeSpecificFields();
        }

        public MRenditionSettingsIDRSOutput(MRenditionSettingsIDRSOutput toCopy)
        {
            OutputFormat = toCopy.OutputFormat;
            UseEmbeddedFonts = toCopy.UseEmbeddedFonts;
            CompressionMode = toCopy.CompressionMode;
            QualityFactor = toCopy.QualityFactor;
            BitonalCompression = toCopy.BitonalCompression;
            ColorCompression = toCopy.ColorCompression;
            DoNotTransformPDFWithTextContent = toCopy.DoNotTransformPDFWithTextContent;
        }

        #region IMessage Implementation

        /// <summary>
        /// Resets and initializes the fields in this class.
        /// </summary>
        public virtual void Initialize()
        {
            InitializeSpecificFields();
        }

        #endregion

        private void InitializeSpecificFields()
        {
            // Compression is None by default, but the bitonal and color algorithms below are still
            // filled in. Those algorithms only apply when CompressionMode is NORMAL.
            OutputFormat = EIDRSOutputFormat.Pdf;
            UseEmbeddedFonts = false;
            CompressionMode = EIDRSCompressionMode.None;
            QualityFactor = EIDRSIhqcQualityFactor.MediumQuality;
            BitonalCompression = EIDRSBitonalCompression.Jbig2;
            ColorCompression = EIDRSColorCompression.Jpeg2000;
            // By default, a PDF input that already has text is left as it is.
            DoNotTransformPDFWithTextContent = true;
        }
    }
}
