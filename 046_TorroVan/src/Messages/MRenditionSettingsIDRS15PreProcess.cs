/*
 * Carries the image preprocessing options for the IDRS15 engine as a JSON message: binarization,
 * perspective and skew correction, dark-border handling, reverse dithering, despeckling and line
 * removal. All 36 fields are nullable, so any of them can be left unset. The parameterless
 * constructor and Initialize apply the same defaults through InitializeSpecificFields, which gives
 * every field a value except ApplyDeskew. The copy constructor copies each field unchanged.
 */
using System;
using TorroVan.LowLevel;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
	[Serializable]
	public class MRenditionSettingsIDRS15PreProcess : IMessage
	{
		/// <summary>
		/// Binarization group. The switch and the fixed-threshold flag both default to false, with
		/// the threshold value at 128. Smoothing level, contrast and brightness default to 0, 40
		/// and 0.
		/// </summary>
		[JsonProperty(PropertyName = "applyBinarization")]
		public bool? ApplyBinarization;

		[JsonProperty(PropertyName = "applyBinarizationFixedThreshold")]
		public bool? ApplyBinarizationFixedThreshold;

		[JsonProperty(PropertyName = "binarizationFixedThreshold")]
		public int? BinarizationFixedThreshold;

		/// <summary>
		/// Binarization, reverse dithering, despeckle and line removal each have a matching
		/// ...OnOutput flag besides their main switch, and every one of these flags defaults to
		/// false.
		/// </summary>
		[JsonProperty(PropertyName = "applyPreProcessBinarizationOnOutput")]
		public bool? ApplyPreProcessBinarizationOnOutput;

		[JsonProperty(PropertyName = "binarizationSmoothingLevel")]
		public int? BinarizationSmoothingLevel;

		[JsonProperty(PropertyName = "binarizationContrast")]
		public int? BinarizationContrast;

		[JsonProperty(PropertyName = "binarizationBrightness")]
		public int? BinarizationBrightness;

		[JsonProperty(PropertyName = "applyPerspectiveCorrection")]
		public bool? ApplyPerspectiveCorrection;

		[JsonProperty(PropertyName = "applyDeskew")]
		public bool? ApplyDeskew;

		/// <summary>
		/// Dark-border group. Removal and cropping are separate switches, both false by default.
		/// Border and inside pixel colors both default to 80 with a delta of 15, and maximum width
		/// and height default to 0.
		/// </summary>
		[JsonProperty(PropertyName = "applyDarkBordersRemoval")]
		public bool? ApplyDarkBordersRemoval;

		[JsonProperty(PropertyName = "applyDarkBordersCropping")]
		public bool? ApplyDarkBordersCropping;

		[JsonProperty(PropertyName = "darkBorderPixelColor")]
		public int? DarkBorderPixelColor;

		[JsonProperty(PropertyName = "darkInsidePixelColor")]
		public int? DarkInsidePixelColor;

		[JsonProperty(PropertyName = "darkBorderPixelsDelta")]
		public int? DarkBorderPixelsDelta;

		[JsonProperty(PropertyName = "darkBorderMaxWidth")]
		public int? DarkBorderMaxWidth;

		[JsonProperty(PropertyName = "darkBorderMaxHeight")]
		public int? DarkBorderMaxHeight;

		/// <summary>
		/// Reverse dithering has only its two switches and no numeric parameters.
		/// </summary>
		[JsonProperty(PropertyName = "applyReverseDithering")]
		public bool? ApplyReverseDithering;

		[JsonProperty(PropertyName = "applyReverseDitheringOnOutput")]
		public bool? ApplyReverseDitheringOnOutput;

		/// <summary>
		/// Despeckle defaults to off, with a maximum speckle size of 18 and a dilate value of 0.
		/// </summary>
		[JsonProperty(PropertyName = "applyDespeckle")]
		public bool? ApplyDespeckle;

		[JsonProperty(PropertyName = "speckleMaxSize")]
		public int? SpeckleMaxSize;

		[JsonProperty(PropertyName = "applyDespeckleOnOutput")]
		public bool? ApplyDespeckleOnOutput;

		[JsonProperty(PropertyName = "despeckleDilateValue")]
		public int? DespeckleDilateValue;

		/// <summary>
		/// The two line-removal switches are followed by six parameters for vertical lines and six
		/// for horizontal ones. Both switches default to false.
		/// </summary>
		[JsonProperty(PropertyName = "applyLineRemoval")]
		public bool? ApplyLineRemoval;

		[JsonProperty(PropertyName = "applyLineRemovalOnOutput")]
		public bool? ApplyLineRemovalOnOutput;

		/// <summary>
		/// The vertical set and the horizontal set below match field for field and share the same
		/// defaults: 1 noisy pixel on X and 1 on Y, a maximum gap of 2, a maximum thickness of 16,
		/// a minimum length of 128 and a dilate of 1.
		/// </summary>
		[JsonProperty(PropertyName = "noisyPixelsOnXForVerticalLineRemoval")]
		public int? NoisyPixelsOnXForVerticalLineRemoval;

		[JsonProperty(PropertyName = "noisyPixelsOnYForVerticalLineRemoval")]
		public int? NoisyPixelsOnYForVerticalLineRemoval;

		[JsonProperty(PropertyName = "maxGapForVerticalLineRemoval")]
		public int? MaxGapForVerticalLineRemoval;

		[JsonProperty(PropertyName = "maxThicknessForVerticalLineRemoval")]
		public int? MaxThicknessForVerticalLineRemoval;

		[JsonProperty(PropertyName = "minLengthForVerticalLineRemoval")]
		public int? MinLengthForVerticalLineRemoval;

		[JsonProperty(PropertyName = "dilateForVerticalLineRemoval")]
		public int? DilateForVerticalLineRemoval;

		[JsonProperty(PropertyName = "noisyPixelsOnXForHorizontalLineRemoval")]
		public int? NoisyPixelsOnXForHorizontalLineRemoval;

		[JsonProperty(PropertyName = "noisyPixelsOnYForHorizontalLineRemoval")]
		public int? NoisyPixelsOnYForHorizontalLineRemoval;

		[JsonProperty(PropertyName = "maxGapForHorizontalLineRemoval")]
		public int? MaxGapForHorizontalLineRemoval;

		[JsonProperty(PropertyName = "maxThicknessForHorizontalLineRemoval")]
		public int? MaxThicknessForHorizontalLineRemoval;

		[JsonProperty(PropertyName = "minLengthForHorizontalLineRemoval")]
		public int? MinLengthForHorizontalLineRemoval;

		[JsonProperty(PropertyName = "dilateForHorizontalLineRemoval")]
		public int? DilateForHorizontalLineRemoval;

		/// <summary>
		/// Builds an instance with every default already in place. Newtonsoft.Json also starts from
		/// this constructor, so only the properties present in the JSON overwrite the defaults.
		/// </summary>
		public MRenditionSettingsIDRS15PreProcess()
		{
			InitializeSpecificFields();
		}

		/// <summary>
		/// Copies the 36 values one by one. All are nullable value types, so the copy shares
		/// nothing with the source. A new field has to be added here and in
		/// InitializeSpecificFields, and given a JsonProperty name; otherwise copies and resets
		/// will miss it.
		/// </summary>
		public MRenditionSettingsIDRS15PreProcess(MRenditionSettingsIDRS15PreProcess toCopy)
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

		public virtual void Initialize()
		{
			InitializeSpecificFields();
		}

		/// <summary>
		/// Assigns all 36 fields, so calling Initialize on a used instance discards every earlier
		/// value, including any ApplyDeskew setting.
		/// </summary>
		private void InitializeSpecificFields()
		{
			ApplyBinarization = false;
			ApplyBinarizationFixedThreshold = false;
			BinarizationFixedThreshold = 128;
			ApplyPreProcessBinarizationOnOutput = false;
			BinarizationSmoothingLevel = 0;
			BinarizationContrast = 40;
			BinarizationBrightness = 0;
			ApplyPerspectiveCorrection = false;
			// ApplyDeskew is reset to null (unset), unlike the other switches, which are set to
			// false.
			ApplyDeskew = null;
			ApplyDarkBordersRemoval = false;
			ApplyDarkBordersCropping = false;
			DarkBorderPixelColor = 80;
			DarkInsidePixelColor = 80;
			DarkBorderPixelsDelta = 15;
			DarkBorderMaxWidth = 0;
			DarkBorderMaxHeight = 0;
			ApplyReverseDithering = false;
			ApplyReverseDitheringOnOutput = false;
			ApplyDespeckle = false;
			SpeckleMaxSize = 18;
			ApplyDespeckleOnOutput = false;
			DespeckleDilateValue = 0;
			ApplyLineRemoval = false;
			ApplyLineRemovalOnOutput = false;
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
