using LanvaLio.Enums;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace LanvaLio.Messages
{
    /// <summary>
    /// OCR options. The nullable flags keep null apart from false, so an option that was never set
    /// is not sent as off.
    /// </summary>
    [Serializable]
    public class MRenditionSettingsIDRSOcr : IMessage
    {
        /// <summary>
        /// Whether or not to apply OCR.
        /// </summary>
        [JsonProperty(PropertyName = "enabled")]
        public Boolean Enabled { get; set; }
        /// <summary>
        /// Whether or not to use the language corresponding to the version of the document being transformed.
        /// If checked, the language setting enumerated in 'ocrLanguagesToUse' will be ignored.
        /// </summary>
        [JsonProperty(PropertyName = "useVersionLanguage")]
        public Boolean? UseVersionLanguage { get; set; }
        /// <summary>
        /// List of languages (corresponding to language codes) to use for OCR, in no specific priority order.
        /// Using Europe languages is recommended.
        /// </summary>
        [JsonProperty(PropertyName = "ocrLanguagesToUse")]
        public IList<String> OcrLanguagesToUse { get; set; } = new List<String>();
        /// <summary>
        /// Selects the document page range to perform OCR on. Can either be:
        /// > ALL (all pages are processed for OCR),
        /// > FIRST (only the first 100 pages are processed for OCR),
        /// > CUSTOM (use 'startPageToOcr' and 'numberOfPagesToOcr' to process a custom range of pages.).
        /// </summary>
        [JsonProperty(PropertyName = "ocrPageRangeMode")]
        public EIDRSPageRange? OcrPageRangeMode { get; set; }
        /// <summary>
        /// First page for OCR process. Mandatory for CUSTOM page range selection mode.
        /// </summary>
        [JsonProperty(PropertyName = "startPageToOcr")]
        public Int32? StartPageToOcr { get; set; }
        /// <summary>
        /// Number of pages to process for OCR from 'startPageToOcr'. Mandatory for CUSTOM page range selection mode.
        /// </summary>
        [JsonProperty(PropertyName = "numberOfPagesToOcr")]
        public Int32? NumberOfPagesToOcr { get; set; }
        /// <summary>
        /// OCR work depth, from 'FAST_FOR_SATELLIZE', 'FAST_FOR_CHARS', 'MEDIUM', and 'MAXIMUM_ACCURACY'.
        /// </summary>
        [JsonProperty(PropertyName = "ocrWorkDepth")]
        public EIDRSOcrWorkDepth? OcrWorkDepth { get; set; }
        /// <summary>
        /// Whether or not to apply OCR text orientation detection.
        /// </summary>
        [JsonProperty(PropertyName = "applyOcrTextOrientationDetection")]
        public Boolean? ApplyOcrTextOrientationDetection { get; set; }
        /// <summary>
        /// Whether or not to apply OCR binarization smoothing.
        /// </summary>
        [JsonProperty(PropertyName = "applyOcrBinarizationSmoothing")]
        public Boolean? ApplyOcrBinarizationSmoothing { get; set; }
        /// <summary>
        /// Whether or not to apply OCR binarization using fixed threshold.
        /// </summary>
        [JsonProperty(PropertyName = "useOcrBinarizationFixedThreshold")]
        public Boolean? UseOcrBinarizationFixedThreshold { get; set; }
        /// <summary>
        /// Requires 'useOcrBinarizationFixedThreshold'=true. OCR binarization fixed threshold.
        /// </summary>
        [JsonProperty(PropertyName = "ocrBinarizationFixedThreshold")]
        public Int32? OcrBinarizationFixedThreshold { get; set; }

        public MRenditionSettingsIDRSOcr()
        {
            InitializeSpecificFields();
        }

        public MRenditionSettingsIDRSOcr(MRenditionSettingsIDRSOcr toCopy)
        {
            Enabled = toCopy.Enabled;
            UseVersionLanguage = toCopy.UseVersionLanguage;
            // Throws if the source list is null. The new list keeps the source's language order.
            OcrLanguagesToUse = new List<String>(toCopy.OcrLanguagesToUse);
            OcrPageRangeMode = toCopy.OcrPageRangeMode;
            StartPageToOcr = toCopy.StartPageToOcr;
            NumberOfPagesToOcr = toCopy.NumberOfPagesToOcr;
            OcrWorkDepth = toCopy.OcrWorkDepth;
            ApplyOcrTextOrientationDetection = toCopy.ApplyOcrTextOrientationDetection;
            ApplyOcrBinarizationSmoothing = toCopy.ApplyOcrBinarizationSmoothing;
            UseOcrBinarizationFixedThreshold = toCopy.UseOcrBinarizationFixedThreshold;
            OcrBinarizationFixedThreshold = toCopy.OcrBinarizationFixedThreshold;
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
            // These are the defaults. With UseVersionLanguage true, the language list, which
            // starts empty, is not used.
            Enabled = true;
            UseVersionLanguage = true;
            OcrPageRangeMode = EIDRSPageRange.All;
            // StartPageToOcr and NumberOfPagesToOcr stay null, so a CUSTOM range must set both
            // before use.
            OcrWorkDepth = EIDRSOcrWorkDepth.MaximumAccuracy;
            // The threshold is set even though UseOcrBinarizationFixedThreshold stays null. It
            // only counts once that flag is true.
            OcrBinarizationFixedThreshold = 25;
        }
    }
}
