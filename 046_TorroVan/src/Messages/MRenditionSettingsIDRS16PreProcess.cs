/*
 * Holds image clean-up options applied before recognition, as a JSON message. They cover
 * perspective correction, deskew, dark-border removal, binarization, reverse dithering, despeckle
 * and line removal, each with its own tuning values. Most steps pair a non-nullable on/off flag
 * with nullable parameters, so JSON can omit a parameter or send null for it. The default
 * constructor and Initialize share InitializeSpecificFields, which turns every step off but still
 * gives every parameter a value. As a result, enabling a step later needs no other field to be
 * filled in. The copy constructor copies each field from its source.
 */
using System;

using TorroVan.LowLevel;
using log4net;
using Newtonsoft.Json;
namespace TorroVan.Messages
{
	#pragma warning disable CS0067, CS1591

	#region Using directives


	#endregion

	/// <summary>
	/// Model representing IRIS Document Recognition Preprocess AS16.5
	/// </summary>
	[Serializable]
	public class MRenditionSettingsIDRS16PreProcess : IMessage
	{
		[JsonProperty(PropertyName = "applyPerspectiveCorrection")]
		
		public bool ApplyPerspectiveCorrection;

		[JsonProperty(PropertyName = "applyDeskew")]
		
		public bool ApplyDeskew;

		[JsonProperty(PropertyName = "applyDarkBordersRemoval")]
		
		public bool ApplyDarkBordersRemoval;

		/// <summary>
		/// A JSON null stays null here. A missing property keeps the false set by the default
		/// constructor, because deserialization starts from that constructor's values.
		/// </summary>
		[JsonProperty(PropertyName = "applyDarkBordersCropping")]
		
		public bool? ApplyDarkBordersCropping;

		/// <summary>
		/// The three dark-border colour and delta values default to 80, 80 and 15. The class
		/// applies no range to them.
		/// </summary>
		[JsonProperty(PropertyName = "darkBorderPixelColor")]
		
		public int? DarkBorderPixelColor;

		[JsonProperty(PropertyName = "darkInsidePixelColor")]
		
		public int? DarkInsidePixelColor;

		[JsonProperty(PropertyName = "darkBorderPixelsDelta")]
		
		public int? DarkBorderPixelsDelta;

		/// <summary>
		/// Both maximum sizes default to 0.
		/// </summary>
		[JsonProperty(PropertyName = "darkBorderMaxWidth")]
		
		public int? DarkBorderMaxWidth;

		[JsonProperty(PropertyName = "darkBorderMaxHeight")]
		
		public int? DarkBorderMaxHeight;

		/// <summary>
		/// Off by default. The fixed threshold is also off but preset to 128, so switching it on
		/// alone gives a usable threshold.
		/// </summary>
		[JsonProperty(PropertyName = "applyBinarization")]
		
		public bool ApplyBinarization;

		[JsonProperty(PropertyName = "applyBinarizationFixedThreshold")]
		
		public bool? ApplyBinarizationFixedThreshold;

		[JsonProperty(PropertyName = "binarizationFixedThreshold")]
		
		public int? BinarizationFixedThreshold;

		/// <summary>
		/// Unlike ApplyReverseDitheringOnOutput and ApplyDespeckleOnOutput, this flag is
		/// non-nullable, so a JSON null here fails deserialization instead of clearing the value.
		/// </summary>
		[JsonProperty(PropertyName = "applyPreProcessBinarizationOnOutput")]
		
		public bool ApplyPreProcessBinarizationOnOutput;

		[JsonProperty(PropertyName = "binarizationSmoothingLevel")]
		
		public int? BinarizationSmoothingLevel;

		/// <summary>
		/// Smoothing, contrast and brightness default to 0, 40 and 0.
		/// </summary>
		[JsonProperty(PropertyName = "binarizationContrast")]
		
		public int? BinarizationContrast;

		[JsonProperty(PropertyName = "binarizationBrightness")]
		
		public int? BinarizationBrightness;

		[JsonProperty(PropertyName = "applyReverseDithering")]
		
		public bool ApplyReverseDithering;

		[JsonProperty(PropertyName = "applyReverseDitheringOnOutput")]
		
		public bool? ApplyReverseDitheringOnOutput;

		[JsonProperty(PropertyName = "applyDespeckle")]
		
		public bool ApplyDespeckle;

		/// <summary>
		/// Defaults to 18, with a dilate value of 0 and despeckling itself off.
		/// </summary>
		[JsonProperty(PropertyName = "speckleMaxSize")]
		
		public int? SpeckleMaxSize;

		[JsonProperty(PropertyName = "applyDespeckleOnOutput")]
		
		public bool? ApplyDespeckleOnOutput;

		[JsonProperty(PropertyName = "despeckleDilateValue")]
		
		public int? DespeckleDilateValue;

		[JsonProperty(PropertyName = "applyLineRemoval")]
		
		public bool ApplyLineRemoval;

		/// <summary>
		/// Non-nullable like ApplyLineRemoval, unlike the other OnOutput flags, so JSON must send
		/// true or false here.
		/// </summary>
		[JsonProperty(PropertyName = "applyLineRemovalOnOutput")]
		
		public bool ApplyLineRemovalOnOutput;

		/// <summary>
		/// The six vertical line-removal values mirror the horizontal group below field by field,
		/// and both groups get the same defaults: 1, 1, 2, 16, 128 and 1. Keep the two groups in
		/// step when adding a parameter, in the field list, the copy constructor and
		/// InitializeSpecificFields.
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

		#region Constructors

		public MRenditionSettingsIDRS16PreProcess()
		{
			InitializeSpecificFields();
		}
		
		/// <summary>
		/// Assigns each field from toCopy, which must be non-null. Every field is a value or
		/// nullable value, so nothing is shared with the source. Because this constructor skips
		/// InitializeSpecificFields, a new field not added here would get false, 0 or null in the
		/// copy, not its usual default.
		/// </summary>
		public MRenditionSettingsIDRS16PreProcess(MRenditionSettingsIDRS16PreProcess toCopy)
		{
			ApplyPerspectiveCorrection = toCopy.ApplyPerspectiveCorrection;
			ApplyDeskew = toCopy.ApplyDeskew;
			ApplyDarkBordersRemoval = toCopy.ApplyDarkBordersRemoval;
			ApplyDarkBordersCropping = toCopy.ApplyDarkBordersCropping;
			DarkBorderPixelColor = toCopy.DarkBorderPixelColor;
			DarkInsidePixelColor = toCopy.DarkInsidePixelColor;
			DarkBorderPixelsDelta = toCopy.DarkBorderPixelsDelta;
			DarkBorderMaxWidth = toCopy.DarkBorderMaxWidth;
			DarkBorderMaxHeight = toCopy.DarkBorderMaxHeight;
			ApplyBinarization = toCopy.ApplyBinarization;
			ApplyBinarizationFixedThreshold = toCopy.ApplyBinarizationFixedThreshold;
			BinarizationFixedThreshold = toCopy.BinarizationFixedThreshold;
			ApplyPreProcessBinarizationOnOutput = toCopy.ApplyPreProcessBinarizationOnOutput;
			BinarizationSmoothingLevel = toCopy.BinarizationSmoothingLevel;
			BinarizationContrast = toCopy.BinarizationContrast;
			BinarizationBrightness = toCopy.BinarizationBrightness;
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

		#endregion

		#region Methods
		/// <summary>
		/// Restores every field to its InitializeSpecificFields value, including the parameters of
		/// steps that are switched off.
		/// </summary>
		public virtual void Initialize()
		{
			InitializeSpecificFields();
		}


		/// <summary>
		/// Gives the nullable flags and parameters concrete values too, so no field is null after
		/// construction or Initialize.
		/// </summary>
		private void InitializeSpecificFields()
		{
			ApplyPerspectiveCorrection = false;
			ApplyDeskew = false;
			ApplyDarkBordersRemoval = false;
			ApplyDarkBordersCropping = false;
			DarkBorderPixelColor = 80;
			DarkInsidePixelColor = 80;
			DarkBorderPixelsDelta = 15;
			DarkBorderMaxWidth = 0;
			DarkBorderMaxHeight = 0;
			ApplyBinarization = false;
			ApplyBinarizationFixedThreshold = false;
			BinarizationFixedThreshold = 128;
			ApplyPreProcessBinarizationOnOutput = false;
			BinarizationSmoothingLevel = 0;
			BinarizationContrast = 40;
			BinarizationBrightness = 0;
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
		#endregion
	}
}
