using System;
using System.Collections.Generic;
using TorroVan.LowLevel;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
    /// <summary>
    /// Contains the Ocr settings for the IDRS rendition engine.
    /// </summary>
    [Serializable]
    public class MRenditionSettingsIDRSOcr : IMessage
    {

        /// <summary>
        /// These are the codes for OcrPageRangeMode. "A" covers every page, and "S" uses
        /// StartPageToOcr together with NumberOfPagesToOcr.
        /// </summary>
        public static readonly String OCRPAGERANGEMODE_ALL = "A";

        public static readonly String OCRPAGERANGEMODE_SELECTION = "S";

        public static readonly String[] ALL_OCRPAGERANGEMODE = {
            OCRPAGERANGEMODE_ALL, OCRPAGERANGEMODE_SELECTION
        };


        /// <summary>
        /// If true, an Ocr process has to be performed during the rendition process
        /// via a IDRS rendition engine.
        /// </summary>
        [JsonProperty("enabled")]
        public bool Enabled;

        /// <summary>
        /// Overwrites the ocr language setting of the rendition related version (if
        /// the file has multiple languages, only the first one will be used for recognition)...
        /// </summary>
        [JsonProperty("useVersionLanguage")]
        public bool? UseVersionLanguage;

        /// <summary>
        /// The ocr languages to use for recognition.  EN:  English DE:  German FR  :
        /// French IT:  Italian RU:  Russian NL:  Dutchen ES:  Spanish SV:  Swedish CA:
        /// Catalan CS:  Czech DA:  Danish FI:  Finnish HU:  Hungarian NO:  Norwegian PL:
        /// Polish PT:  Portugal RO:  Roumain TR: Turc
        /// 
        /// Notes:
        /// These Ocr languages are all supported languages.  16 languages are supported
        /// at this time.  Other languages such as Arabic, Hebrew, Chinese, Japanese and
        /// Korean are for instance not supported.
        /// </summary>
        [JsonProperty("ocrLanguagesToUse")]
        public IList<MString> OcrLanguagesToUse = new List<MString>();

        /// <summary>
        /// The page range mode of the Ocr recognition.  The values are:
        /// 
        /// A - All Pages
        /// S - Specific page range
        /// </summary>
        [JsonProperty("ocrPageRangeMode")]
        public String OcrPageRangeMode;

        /// <summary>
        /// The first page index to ocr.  The index could be negative.  -1 is the last
        /// page of the document, -2 the second-last page and so on, 0 or 1 the first
        /// page, 2 the second page...
        /// </summary>
        [JsonProperty("startPageToOcr")]
        public int? StartPageToOcr;

        /// <summary>
        /// The maximum number of pages to ocr starting at the first page.  If the
        /// number is negative the selected pages will be counted in descending order.
        /// </summary>
        [JsonProperty("numberOfPagesToOcr")]
        public int? NumberOfPagesToOcr;

        /// <summary>
        /// The OCR accuracy optical brightness recognition optional parameter is used
        /// to adjust the OCR accuracy optical character recognition optional parameter.
        /// The range is 0 to 255, with a low recognition value, if the new Validation
        /// process is active in Defaults -> OCR Optical Character Recognition,
        /// some content areas will be uncertain after OCR.  If the programme cannot
        /// recognise data well, then assume that this figure is wrong and adjust
        /// it to a closer match.
        /// The higher this figure, the more dots will be optically recognised from the
        /// original.
        /// </summary>
        [JsonProperty("ocrWorkDepth")]
        public int? OcrWorkDepth;

        /// <summary>
        /// Applying the optional parameter for OCR text orientation detection enables
        /// recognising the document autonomously even if it is rotated in the wrong
        /// way.
        /// </summary>
        [JsonProperty("applyOcrTextOrientationDetection")]
        public bool? ApplyOcrTextOrientationDetection;

        /// <summary>
        /// If a document contains both light and dark text on a dark background, but
        /// the light text exceeds the dark background, in order to recognise both text
        /// colours, the used option for OCR accuracy optical brightness recognition
        /// must drop significantly. In this case, it is a good idea to activate the
        /// binarisation smoothing using the 3 x 3 pixel matrix OCR accuracy optical
        /// brightness recognition optional parameter.  This enables both text colours
        /// to be recognised better at darker OCR accuracy optical brightness recognition
        /// values.
        /// </summary>
        [JsonProperty("applyOcrBinarizationSmoothing")]
        public bool? ApplyOcrBinarizationSmoothing;

        /// <summary>
        /// The threshold image conversion optional parameter enables a common density
        /// value to be set on the scanned document for all blackened pixels.  This
        /// is particularly important when the document to be processed is a very light
        /// scan, for example, and OCR accuracy optical brightness recognition has to
        /// be available to recognise the black/white pixel ratio.
        /// </summary>
        [JsonProperty("useOcrBinarizationFixedThreshold")]
        public bool? UseOcrBinarizationFixedThreshold;

        /// <summary>
        /// The threshold image conversion optional parameter enables a common density
        /// value to be set on the scanned document for all blackened pixels.  This
        /// is particularly important when the document to be processed is a very light
        /// scan, for example, and OCR accuracy optical brightness recognition has to
        /// be available to recognise the black/white pixel ratio.
        /// </summary>
        [JsonProperty("ocrBinarizationFixedThreshold")]
        public int? OcrBinarizationFixedThreshold;


        /// <summary>
        /// Default constructor.
        /// </summary>
        public MRenditionSettingsIDRSOcr()
        {
            // The language list is already an empty list from its field initializer. The scalar
            // defaults are set in InitializeSpecificFields.
            InitializeSpecificFields();
        }


        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="toCopy">object to be copied</param>
        public MRenditionSettingsIDRSOcr(MRenditionSettingsIDRSOcr toCopy)
        {
            // The scalar and nullable settings are value copies, and a null stays null, meaning
            // the setting was not given.
            Enabled = toCopy.Enabled;
            UseVersionLanguage = toCopy.UseVersionLanguage;
            // The languages go into a new list, but each MString element is shared with the
            // source. This throws if the source list is null.
            OcrLanguagesToUse = new List<MString>(toCopy.OcrLanguagesToUse);
            OcrPageRangeMode = toCopy.OcrPageRangeMode;
            StartPageToOcr = toCopy.StartPageToOcr;
            NumberOfPagesToOcr = toCopy.NumberOfPagesToOcr;
            OcrWorkDepth = toCopy.OcrWorkDepth;
            ApplyOcrTextOrientationDetection = toCopy.ApplyOcrTextOrientationDetection;
            ApplyOcrBinarizationSmoothing = toCopy.ApplyOcrBinarizationSmoothing;
            UseOcrBinarizationFixedThreshold = toCopy.UseOcrBinarizationFixedThreshold;
            OcrBinarizationFixedThreshold = toCopy.OcrBinarizationFixedThreshold;
        }

        /// <summary>
        /// Resetting restores the five defaults set below. The other fields, including the language
        /// list, keep their current values.
        /// </summary>
        public virtual void Initialize()
        {
            InitializeSpecificFields();
        }

        /// <summary>
        /// The defaults are OCR enabled, the version's language used, all pages processed, a work
        /// depth of 255 and a fixed threshold of 25.
        /// </summary>
        private void InitializeSpecificFields()
        {
            Enabled = true;
            UseVersionLanguage = true;
            OcrPageRangeMode = OCRPAGERANGEMODE_ALL;
            // 255 is the top of the documented range, which runs from 0 to 255.
            OcrWorkDepth = 255;
            // This value is used with UseOcrBinarizationFixedThreshold. That flag is null by
            // default and is not set here.
            OcrBinarizationFixedThreshold = 25;
        }
    }
}
