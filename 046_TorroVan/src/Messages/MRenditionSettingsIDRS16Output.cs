/*
 * Holds PDF output options as a JSON message. They cover whether PDFs that already contain text
 * are transformed, compression codes for bitonal and color images, a 0 to 8 quality scale, how
 * text and image layers are combined, the target PDF version, and font and rotation flags.
 * Defaults come from the private InitializeSpecificFields, which both the default constructor and
 * Initialize call. The copy constructor copies each field from its source instead. The fields are
 * plain ints and are not checked against the constants.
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
	/// Model representing IRIS Document Recognition Output AS16.5
	/// </summary>
	[Serializable]
	public class MRenditionSettingsIDRS16Output : IMessage
	{
		[JsonProperty(PropertyName = "transformPDFWithTextContent")]
		
		public bool TransformPDFWithTextContent;

		/// <summary>
		/// The two named codes are 6 and 0, not a run starting at 0, so a value here cannot be
		/// checked as a simple range. The default is BITONALCOMPRESSION_JBIG2.
		/// </summary>
		[JsonProperty(PropertyName = "bitonalCompression")]
		
		public int BitonalCompression;
		
		public static readonly int BITONALCOMPRESSION_JBIG2 = 6;
		public static readonly int BITONALCOMPRESSION_TIFF = 0;
 
		/// <summary>
		/// Like BitonalCompression, the two named codes are scattered (5 and 2). The default is
		/// COLORCOMPRESSION_JPEG2000.
		/// </summary>
		[JsonProperty(PropertyName = "colorCompression")]
		
		public int ColorCompression;
		
		public static readonly int COLORCOMPRESSION_JPEG2000 = 5;
		public static readonly int COLORCOMPRESSION_JPEG = 2;
 
		/// <summary>
		/// Ordered scale from 0 (smallest output) to 8 (best quality); the default is 5.
		/// </summary>
		[JsonProperty(PropertyName = "compressionQuality")]
		
		public int CompressionQuality;
		
		public static readonly int COMPRESSIONQUALITY_MINIMAL_SIZE = 0;
		public static readonly int COMPRESSIONQUALITY_VERY_SMALL_SIZE = 1;
		public static readonly int COMPRESSIONQUALITY_SMALL_SIZE = 2;
		public static readonly int COMPRESSIONQUALITY_FAVOR_SIZE_OVER_QUALITY = 3;
		public static readonly int COMPRESSIONQUALITY_MEDIUM = 4;
		public static readonly int COMPRESSIONQUALITY_FAVOR_QUALITY_OVER_SIZE = 5;
		public static readonly int COMPRESSIONQUALITY_HIGH_QUALITY = 6;
		public static readonly int COMPRESSIONQUALITY_VERY_HIGH_QUALITY = 7;
		public static readonly int COMPRESSIONQUALITY_MAXIMAL_QUALITY = 8;
 
		/// <summary>
		/// Codes 0 to 3; the default is PAGEDISPLAY_IMAGE_OVER_TEXT (2).
		/// </summary>
		[JsonProperty(PropertyName = "pageDisplay")]
		
		public int PageDisplay;
		
		public static readonly int PAGEDISPLAY_TEXT_AND_GRAPHICS = 0;
		public static readonly int PAGEDISPLAY_TEXT_OVER_IMAGE = 1;
		public static readonly int PAGEDISPLAY_IMAGE_OVER_TEXT = 2;
		public static readonly int PAGEDISPLAY_HYPER_COMPRESSION = 3;
 
		/// <summary>
		/// Codes 0 to 14. Their order does not strictly follow the version numbers: 13 and 14 (the
		/// A-2U and A-3U levels) come after the extension levels at 10 to 12, so compare by code,
		/// not by position. The default is 7.
		/// </summary>
		[JsonProperty(PropertyName = "pdfVersion")]
		
		public int PdfVersion;
		
		public static readonly int PDFVERSION_PDF_1_4 = 0;
		public static readonly int PDFVERSION_PDF_1_4_A_1B = 1;
		public static readonly int PDFVERSION_PDF_1_4_A_1A = 2;
		public static readonly int PDFVERSION_PDF_1_5 = 3;
		public static readonly int PDFVERSION_PDF_1_6 = 4;
		public static readonly int PDFVERSION_PDF_1_7 = 5;
		public static readonly int PDFVERSION_PDF_1_7_A_2B = 6;
		public static readonly int PDFVERSION_PDF_1_7_A_2A = 7;
		public static readonly int PDFVERSION_PDF_1_7_A_3B = 8;
		public static readonly int PDFVERSION_PDF_1_7_A_3A = 9;
		public static readonly int PDFVERSION_PDF_1_7_EXT_3 = 10;
		public static readonly int PDFVERSION_PDF_1_7_EXT_5 = 11;
		public static readonly int PDFVERSION_PDF_1_7_EXT_8 = 12;
		public static readonly int PDFVERSION_PDF_1_7_A_2U = 13;
		public static readonly int PDFVERSION_PDF_1_7_A_3U = 14;
 
		[JsonProperty(PropertyName = "useEmbeddedFonts")]
		
		public bool UseEmbeddedFonts;

		[JsonProperty(PropertyName = "useOriginalRotation")]
		
		public bool UseOriginalRotation;

		#region Constructors

		public MRenditionSettingsIDRS16Output()
		{
			InitializeSpecificFields();
		}
		
		/// <summary>
		/// Copies every field from toCopy, which must be non-null. All fields are value types, so
		/// the copy shares nothing with its source.
		/// </summary>
		public MRenditionSettingsIDRS16Output(MRenditionSettingsIDRS16Output toCopy)
		{
			TransformPDFWithTextContent = toCopy.TransformPDFWithTextContent;
			BitonalCompression = toCopy.BitonalCompression;
			ColorCompression = toCopy.ColorCompression;
			CompressionQuality = toCopy.CompressionQuality;
			PageDisplay = toCopy.PageDisplay;
			PdfVersion = toCopy.PdfVersion;
			UseEmbeddedFonts = toCopy.UseEmbeddedFonts;
			UseOriginalRotation = toCopy.UseOriginalRotation;
		}

		#endregion

		#region Methods
		/// <summary>
		/// Restores every field to the values set in InitializeSpecificFields.
		/// </summary>
		public virtual void Initialize()
		{
			InitializeSpecificFields();
		}


		private void InitializeSpecificFields()
		{
			TransformPDFWithTextContent = false;
			BitonalCompression = BITONALCOMPRESSION_JBIG2;
			ColorCompression = COLORCOMPRESSION_JPEG2000;
			CompressionQuality = COMPRESSIONQUALITY_FAVOR_QUALITY_OVER_SIZE;
			PageDisplay = PAGEDISPLAY_IMAGE_OVER_TEXT;
			PdfVersion = PDFVERSION_PDF_1_7_A_2A;
			UseEmbeddedFonts = false;
			UseOriginalRotation = false;

		} 
		#endregion
	}
}
