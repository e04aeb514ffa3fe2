using Newtonsoft.Json;
using System;

namespace LanvaLio.Messages
{
    /// <summary>
    /// Image clean-up options applied before OCR. Each Apply flag turns a step on, and the numbers
    /// next to it only count when that flag is true. Every value is nullable, so an unset value can
    /// be told apart from zero or false.
    /// </summary>
    [Serializable]
    public class MRenditionSettingsIDRSPreProcess : IMessage
    {
        /// <summary>
        /// Whether or not to apply binarization (convert images to strict Black or White, no shade of gray).
        /// </summary>
        [JsonProperty(PropertyName = "applyBinarization")]
        public Boolean? ApplyBinarization { get; set; }
        /// <summary>
        /// Whether or not to apply binarization using fixed threshold.
        /// </summary>
        [JsonProperty(PropertyName = "applyBinarizationFixedThreshold")]
        public Boolean? ApplyBinarizationFixedThreshold { get; set; }
        /// <summary>
        /// Requires 'applyBinarizationFixedThreshold'=true. Binarization fixed threshold (between 0 and 255).
        /// </summary>
        [JsonProperty(PropertyName = "binarizationFixedThreshold")]
        public Int32? BinarizationFixedThreshold { get; set; }
        /// <summary>
        /// Whether or not to apply pre-process binarization on output. Otherwise pre-process binarization will be done on OCR internal buffers only.
        /// </summary>
        [JsonProperty(PropertyName = "applyPreProcessBinarizationOnOutput")]
        public Boolean? ApplyPreProcessBinarizationOnOutput { get; set; }
        /// <summary>
        /// Requires 'applyBinarization'=true. Binarization Smoothing level, goes from 0 (no smoothing) to 100 (maximum smoothing).
        /// </summary>
        [JsonProperty(PropertyName = "binarizationSmoothingLevel")]
        public Int32? BinarizationSmoothingLevel { get; set; }
        /// <summary>
        /// Requires 'applyBinarization'=true. Overall Binarization contrast, goes from -100 to 100.
        /// </summary>
        [JsonProperty(PropertyName = "binarizationContrast")]
        public Int32? BinarizationContrast { get; set; }
        /// <summary>
        /// Requires 'applyBinarization'=true. Overall Binarization brightness, goes from -100 to 100.
        /// </summary>
        [JsonProperty(PropertyName = "binarizationBrightness")]
        public Int32? BinarizationBrightness { get; set; }
        /// <summary>
        /// Whether or not to apply perspective correction.
        /// </summary>
        [JsonProperty(PropertyName = "applyPerspectiveCorrection")]
        public Boolean? ApplyPerspectiveCorrection { get; set; }
        /// <summary>
        /// Whether or not to apply deskew.
        /// </summary>
        [JsonProperty(PropertyName = "applyDeskew")]
        public Boolean? ApplyDeskew { get; set; }
        /// <summary>
        /// Whether or not to apply dark borders removal.
        /// </summary>
        [JsonProperty(PropertyName = "applyDarkBordersRemoval")]
        public Boolean? ApplyDarkBordersRemoval { get; set; }
        /// <summary>
        /// Whether or not to apply dark borders cropping.
        /// </summary>
        [JsonProperty(PropertyName = "applyDarkBordersCropping")]
        public Boolean? ApplyDarkBordersCropping { get; set; }
        /// <summary>
        /// Color/gray limit for dark borders pixels (between 0 and 255).
        /// </summary>
        [JsonProperty(PropertyName = "darkBorderPixelColor")]
        public Int32? DarkBorderPixelColor { get; set; }
        /// <summary>
        /// Color/gray limit for inside pixels (between 0 and 255).
        /// </summary>
        [JsonProperty(PropertyName = "darkInsidePixelColor")]
        public Int32? DarkInsidePixelColor { get; set; }
        /// <summary>
        /// Between the plane of light average pixels and the plane of dark average pixels (between 0 and 255).
        /// </summary>
        [JsonProperty(PropertyName = "darkBorderPixelsDelta")]
        public Int32? DarkBorderPixelsDelta { get; set; }
        /// <summary>
        /// Max width of the area in which a black border can be detected. Default = 0 means using Engine settings (default 150).
        /// </summary>
        [JsonProperty(PropertyName = "darkBorderMaxWidth")]
        public Int32? DarkBorderMaxWidth { get; set; }
        /// <summary>
        /// Max height of the area in which a black border can be detected. Default = 0 means using Engine settings (default 150).
        /// </summary>
        [JsonProperty(PropertyName = "darkBorderMaxHeight")]
        public Int32? DarkBorderMaxHeight { get; set; }
        /// <summary>
        /// Whether or not to apply reverse dithering.
        /// </summary>
        [JsonProperty(PropertyName = "applyReverseDithering")]
        public Boolean? ApplyReverseDithering { get; set; }
        /// <summary>
        /// Whether or not to apply reverse dithering on output. Otherwise reverse dithering will be done on OCR internal buffers only.
        /// </summary>
        [JsonProperty(PropertyName = "applyReverseDitheringOnOutput")]
        public Boolean? ApplyReverseDitheringOnOutput { get; set; }
        /// <summary>
        /// Whether or not to apply despeckle (small black dots removal).
        /// </summary>
        [JsonProperty(PropertyName = "applyDespeckle")]
        public Boolean? ApplyDespeckle { get; set; }
        /// <summary>
        /// Isolated black dots are removed if the area is smaller than (sizeof(border) * speckleMaxSize). Default = 0 means using Engine default settings (default 18).
        /// </summary>
        [JsonProperty(PropertyName = "speckleMaxSize")]
        public Int32? SpeckleMaxSize { get; set; }
        /// <summary>
        /// Whether or not to apply despeckle on Output. Otherwise despeckle will be done on OCR internal only.
        /// </summary>
        [JsonProperty(PropertyName = "applyDespeckleOnOutput")]
        public Boolean? ApplyDespeckleOnOutput { get; set; }
        /// <summary>
        /// Pixels with size = 0 (not isolated) have their size set to 'desepeckleDilateValue'.
        /// </summary>
        [JsonProperty(PropertyName = "despeckleDilateValue")]
        public Int32? DespeckleDilateValue { get; set; }
        /// <summary>
        /// Whether or not to apply line removal.
        /// </summary>
        [JsonProperty(PropertyName = "applyLineRemoval")]
        public Boolean? ApplyLineRemoval { get; set; }
        /// <summary>
        /// Whether or not to apply line removal on Output. Otherwise line removal will be done on OCR internal only.
        /// </summary>
        [JsonProperty(PropertyName = "applyLineRemovalOnOutput")]
        public Boolean? ApplyLineRemovalOnOutput { get; set; }
        /// <summary>
        /// Vertical line removal: number of noisy pixels authorized on X Axis. See engine parameter labeled 'iStrayPixel' in the doc.
        /// </summary>
        [JsonProperty(PropertyName = "noisyPixelsOnXForVerticalLineRemoval")]
        public Int32? NoisyPixelsOnXForVerticalLineRemoval { get; set; }
        /// <summary>
        /// Vertical line removal: number of noisy pixels authorized on Y Axis. See engine parameter labeled 'iNoisePixelTol ' in the doc.
        /// </summary>
        [JsonProperty(PropertyName = "noisyPixelsOnYForVerticalLineRemoval")]
        public Int32? NoisyPixelsOnYForVerticalLineRemoval { get; set; }
        /// <summary>
        /// Vertical line removal: max size between two sets to continue the vertical line. See engine parameter labeled 'iSpaceWithoutContinue' in the doc.
        /// </summary>
        [JsonProperty(PropertyName = "maxGapForVerticalLineRemoval")]
        public Int32? MaxGapForVerticalLineRemoval { get; set; }
        /// <summary>
        /// Vertical line removal: max thickness of the line to detect. See engine parameter labeled 'iMaxThickness' in the doc.
        /// </summary>
        [JsonProperty(PropertyName = "maxThicknessForVerticalLineRemoval")]
        public Int32? MaxThicknessForVerticalLineRemoval { get; set; }
        /// <summary>
        /// Vertical line removal: min Length of the line to detect. See engine parameter labeled 'iMinLength' in the doc.
        /// </summary>
        [JsonProperty(PropertyName = "minLengthForVerticalLineRemoval")]
        public Int32? MinLengthForVerticalLineRemoval { get; set; }
        /// <summary>
        /// Vertical line removal: how much pixel to remove around the line detected. See engine parameter labeled 'iDilateForVerticalLine' in the doc.
        /// </summary>
        [JsonProperty(PropertyName = "dilateForVerticalLineRemoval")]
        public Int32? DilateForVerticalLineRemoval { get; set; }
        /// <summary>
        /// Horizontal line removal: number of noisy pixels authorized on X Axis. See engine parameter labeled 'iStrayPixel' in the doc.
        /// </summary>
        [JsonProperty(PropertyName = "noisyPixelsOnXForHorizontalLineRemoval")]
        public Int32? NoisyPixelsOnXForHorizontalLineRemoval { get; set; }
        /// <summary>
        /// Horizontal line removal: number of noisy pixels authorized on Y Axis. See engine parameter labeled 'iNoisePixelTol ' in the doc.
        /// </summary>
        [JsonProperty(PropertyName = "noisyPixelsOnYForHorizontalLineRemoval")]
        public Int32? NoisyPixelsOnYForHorizontalLineRemoval { get; set; }
        /// <summary>
        /// Horizontal line removal: max size between two sets to continue the horizontal line. See engine parameter labeled 'iSpaceWithoutContinue' in the doc.
        /// </summary>
        [JsonProperty(PropertyName = "maxGapForHorizontalLineRemoval")]
        public Int32? MaxGapForHorizontalLineRemoval { get; set; }
        /// <summary>
        /// Horizontal line removal: max thickness of the line to detect. See engine parameter labeled 'iMaxThickness' in the doc.
        /// </summary>
        [JsonProperty(PropertyName = "maxThicknessForHorizontalLineRemoval")]
        public Int32? MaxThicknessForHorizontalLineRemoval { get; set; }
        /// <summary>
        /// Horizontal line removal: min Length of the line to detect. See engine parameter labeled 'iMinLength' in the doc.
        /// </summary>
        [JsonProperty(PropertyName = "minLengthForHorizontalLineRemoval")]
        public Int32? MinLengthForHorizontalLineRemoval { get; set; }
        /// <summary>
        /// Horizontal line removal: how much pixel to remove around the line detected. See engine parameter labeled 'iDilateForHorizontalLine' in the doc.
        /// </summary>
        [JsonProperty(PropertyName = "dilateForHorizontalLineRemoval")]
        public Int32? DilateForHorizontalLineRemoval { get; set; }

        public MRenditionSettingsIDRSPreProcess()
        {
            InitializeSpecificFields();
        }

        /// <summary>
        /// Every value is a nullable scalar, so this is a full copy. A new property must also be
        /// added here, or copies will silently drop it.
        /// </summary>
        public MRenditionSettingsIDRSPreProcess(MRenditionSettingsIDRSPreProcess toCopy)
        {
            ApplyBinarization = toCopy.ApplyBinarization;
            ApplyBinarizationFixedThreshold = toCopy.ApplyBinarizationFixedThreshold;
            BinarizationFixedThreshold = toCopy.BinarizationFixedThreshold;
            ApplyPreProcessBinarizationOnOutput = toCopy.ApplyPreProcessBinarizationOnOutput;
            BinarizationSmoothingLevel = toCopy.BinarizationSmoothingLevel;
            BinarizationContrast = toCopy.BinarizationContrast;
            BinarizationBrightness = toCopy.BinarizationBrightness;
            ApplyPerspectiveCorrection = toCopy.ApplyPerspectiveCorrection;
            ApplyDeskew = toCopy.ApplyDeskew;
            ApplyDarkBordersRemoval = toCopy.ApplyDarkBordersRemoval;
            ApplyDarkBordersCropping = toCopy.ApplyDarkBordersCropping;
            DarkBorderPixelColor = toCopy.DarkBorderPixelColor;
            DarkInsidePixelColor = toCopy.DarkInsidePixelColor;
            DarkBorderPixelsDelta = toCopy.DarkBorderPixelsDelta;
            DarkBorderMaxWidth = toCopy.DarkBorderMaxWidth;
            DarkBorderMaxHeight = toCopy.DarkBorderMaxHeight;
            ApplyReverseDithering = toCopy.ApplyReverseDithering;
            ApplyReverseDitheringOnOutput = toCopy.ApplyReverseDitheringOnOutput;
            ApplyDespeckle = toCopy.ApplyDespeckle;
            SpeckleMaxSize = toCopy.SpeckleMaxSize;
            ApplyDespeckleOnOutput = toCopy.ApplyDespeckleOnOutput;
            DespeckleDilateValue = toCopy.DespeckleDilateValue;
            ApplyLineRemoval = toCopy.ApplyLineRemoval;
            ApplyLineRemovalOnOutput = toCopy.ApplyLineRemovalOnOutput;
            NoisyPixelsOnXForVerticalLineRemoval = toCopy.NoisyPixelsOnXForVerticalLineRemoval;
            NoisyPixelsOnYForVerticalLineRemoval = toCopy.NoisyPixelsOnYForVerticalLineRemoval;
            MaxGapForVerticalLineRemoval = toCopy.MaxGapForVerticalLineRemoval;
            MaxThicknessForVerticalLineRemoval = toCopy.MaxThicknessForVerticalLineRemoval;
            MinLengthForVerticalLineRemoval = toCopy.MinLengthForVerticalLineRemoval;
            DilateForVerticalLineRemoval = toCopy.DilateForVerticalLineRemoval;
            NoisyPixelsOnXForHorizontalLineRemoval = toCopy.NoisyPixelsOnXForHorizontalLineRemoval;
            NoisyPixelsOnYForHorizontalLineRemoval = toCopy.NoisyPixelsOnYForHorizontalLineRemoval;
            MaxGapForHorizontalLineRemoval = toCopy.MaxGapForHorizontalLineRemoval;
            MaxThicknessForHorizontalLineRemoval = toCopy.MaxThicknessForHorizontalLineRemoval;
            MinLengthForHorizontalLineRemoval = toCopy.MinLengthForHorizontalLineRemoval;
            DilateForHorizontalLineRemoval = toCopy.DilateForHorizontalLineRemoval;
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
            // All steps are off by default. The parameter values below are kept so that turning a
            // flag on gives usable settings at once.
            ApplyBinarization = false;
            ApplyBinarizationFixedThreshold = false;
            // The value 128 is the middle of the documented 0 to 255 range.
            BinarizationFixedThreshold = 128;
            ApplyPreProcessBinarizationOnOutput = false;
            BinarizationSmoothingLevel = 0;
            // Contrast and brightness are in the range -100 to 100, so 40 raises contrast and 0
            // leaves brightness unchanged.
            BinarizationContrast = 40;
            BinarizationBrightness = 0;
            // ApplyDeskew is reset to null (unset). After Initialize it is null again, and on a
            // new instance it stays null.
            ApplyDeskew = null;
            ApplyPerspectiveCorrection = false;
            ApplyDarkBordersRemoval = false;
            ApplyDarkBordersCropping = false;
            // Both gray limits fall inside 0 to 255, and the delta of 15 is the gap between the
            // light and dark planes.
            DarkBorderPixelColor = 80;
            DarkInsidePixelColor = 80;
            DarkBorderPixelsDelta = 15;
            // A value of 0 means the engine's own limit is used, which is 150 according to the
            // property comments.
            DarkBorderMaxWidth = 0;
            DarkBorderMaxHeight = 0;
            ApplyReverseDithering = false;
            ApplyReverseDitheringOnOutput = false;
            ApplyDespeckle = false;
            // This sets 18 directly, while the property comment says 0 means the engine default,
            // which is also 18. Both give the same result.
            SpeckleMaxSize = 18;
            ApplyDespeckleOnOutput = false;
            DespeckleDilateValue = 0;
            ApplyLineRemoval = false;
            ApplyLineRemovalOnOutput = false;
            // The vertical and horizontal line settings share the same defaults, so both
            // directions act alike unless changed. For example, lines at least 128 long and at
            // most 16 thick, with gaps of up to 2, are detected.
            NoisyPixelsOnXForVerticalLineRemoval = 1;
            NoisyPixelsOnYForVerticalLineRemoval = 1;
            MaxGapForVerticalLineRemoval = 2;
            MaxThicknessForVerticalLineRemoval = 16;
            MinLengthForVerticalLineRemoval = 128;
            DilateForVerticalLineRemoval = 1;
            NoisyPixelsOnXForHorizontalLineRemoval = 1;
            NoisyPixelsOnYForHorizontalLineRemoval = 1;
            MaxGapForHorizontalLineRemoval = 2;
            MaxThicknessForHorizontalLineRemoval = 16;
            MinLengthForHorizontalLineRemoval = 128;
            DilateForHorizontalLineRemoval = 1;
        }
    }
}
