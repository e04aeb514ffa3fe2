/*
 * Carries the output options for the IDRS15 engine as a JSON message: PDF format, font embedding
 * and image compression, with separate settings for JPEG and for IHQC compression. The
 * parameterless constructor and Initialize both give all eight fields their defaults through
 * InitializeSpecificFields. The copy constructor copies all eight fields from the source.
 */
using System;
using TorroVan.LowLevel;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
	[Serializable]
	public class MRenditionSettingsIDRS15Output : IMessage
	{
		public static readonly string OUTPUTFORMAT_PDF = "PDF";

		public static readonly string OUTPUTFORMAT_PDF_A1A = "PDFA1A";

		public static readonly string OUTPUTFORMAT_PDF_A2A = "PDFA2A";

		/// <summary>
		/// Lists the accepted output formats. InitializeSpecificFields picks plain "PDF" as the
		/// default.
		/// </summary>
		public static readonly string[] ALL_OUTPUTFORMAT = new string[3] { OUTPUTFORMAT_PDF, OUTPUTFORMAT_PDF_A1A, OUTPUTFORMAT_PDF_A2A };

		public static readonly string COMPRESSIONMODE_NONE = "N";

		public static readonly string COMPRESSIONMODE_JPEG = "J";

		public static readonly string COMPRESSIONMODE_JPEG2000 = "2";

		public static readonly string COMPRESSIONMODE_IHQC = "I";

		/// <summary>
		/// Compression modes are one-character codes; JPEG2000 uses the digit "2" rather than a
		/// letter. The default is "N".
		/// </summary>
		public static readonly string[] ALL_COMPRESSIONMODE = new string[4]
		{
			COMPRESSIONMODE_NONE, COMPRESSIONMODE_JPEG, COMPRESSIONMODE_JPEG2000, COMPRESSIONMODE_IHQC
		};

		/// <summary>
		/// The IHQC quality scale runs from 0 (minimal size) up to 8 (maximal quality). These are
		/// ints with no ALL_ array, unlike the string constant groups.
		/// </summary>
		public static readonly int IHQCQUALITYFACTOR_MAXIMAL_QUALITY = 8;

		public static readonly int IHQCQUALITYFACTOR_VERY_HIGH_QUALITY = 7;

		public static readonly int IHQCQUALITYFACTOR_HIGH_QUALITY = 6;

		public static readonly int IHQCQUALITYFACTOR_QUALITY_OVER_SIZE = 5;

		public static readonly int IHQCQUALITYFACTOR_MEDIUM_QUALITY = 4;

		public static readonly int IHQCQUALITYFACTOR_SIZE_OVER_QUALITY = 3;

		public static readonly int IHQCQUALITYFACTOR_SMALL_SIZE = 2;

		public static readonly int IHQCQUALITYFACTOR_VERY_SMALL_SIZE = 1;

		public static readonly int IHQCQUALITYFACTOR_MINIMAL_SIZE = 0;

		public static readonly string IHQCCOMPRESSIONLEVEL_LEVEL_I = "LEVEL_I";

		public static readonly string IHQCCOMPRESSIONLEVEL_LEVEL_III = "LEVEL_III";

		public static readonly string[] ALL_IHQCCOMPRESSIONLEVEL = new string[2] { IHQCCOMPRESSIONLEVEL_LEVEL_I, IHQCCOMPRESSIONLEVEL_LEVEL_III };

		[JsonProperty(PropertyName = "outputFormat")]
		public string OutputFormat;

		[JsonProperty(PropertyName = "useEmbeddedFonts")]
		public bool? UseEmbeddedFonts;

		[JsonProperty(PropertyName = "compressionMode")]
		public string CompressionMode;

		[JsonProperty(PropertyName = "jpegCompressionQualityFactor")]
		public int? JpegCompressionQualityFactor;

		/// <summary>
		/// A plain int, unlike the other numeric settings here, so it always holds a value. The
		/// default is 5, IHQCQUALITYFACTOR_QUALITY_OVER_SIZE.
		/// </summary>
		[JsonProperty(PropertyName = "ihqcQualityFactor")]
		public int IhqcQualityFactor;

		[JsonProperty(PropertyName = "ihqcCompressionLevel")]
		public string IhqcCompressionLevel;

		[JsonProperty(PropertyName = "ihqcUseHighResolutionForeground")]
		public bool? IhqcUseHighResolutionForeground;

		[JsonProperty(PropertyName = "ihqcApplySmoothing")]
		public bool? IhqcApplySmoothing;

		public MRenditionSettingsIDRS15Output()
		{
			InitializeSpecificFields();
		}

		public MRenditionSettingsIDRS15Output(MRenditionSettingsIDRS15Output toCopy)
		{
			OutputFormat = toCopy.OutputFormat;
			UseEmbeddedFonts = toCopy.UseEmbeddedFonts;
			CompressionMode = toCopy.CompressionMode;
			JpegCompressionQualityFactor = toCopy.JpegCompressionQualityFactor;
			IhqcQualityFactor = toCopy.IhqcQualityFactor;
			IhqcCompressionLevel = toCopy.IhqcCompressionLevel;
			IhqcUseHighResolutionForeground = toCopy.IhqcUseHighResolutionForeground;
			IhqcApplySmoothing = toCopy.IhqcApplySmoothing;
		}

		public virtual void Initialize()
		{
			InitializeSpecificFields();
		}

		/// <summary>
		/// Resets all eight fields, so Initialize fully restores the defaults: plain PDF, no
		/// compression, fonts not embedded, IHQC level III with smoothing on and high-resolution
		/// foreground off.
		/// </summary>
		private void InitializeSpecificFields()
		{
			OutputFormat = OUTPUTFORMAT_PDF;
			UseEmbeddedFonts = false;
			CompressionMode = COMPRESSIONMODE_NONE;
			// Defaults to 150. Unlike the IHQC factor, this value has no named constants.
			JpegCompressionQualityFactor = 150;
			IhqcQualityFactor = IHQCQUALITYFACTOR_QUALITY_OVER_SIZE;
			IhqcCompressionLevel = IHQCCOMPRESSIONLEVEL_LEVEL_III;
			IhqcUseHighResolutionForeground = false;
			IhqcApplySmoothing = true;
		}
	}
}
