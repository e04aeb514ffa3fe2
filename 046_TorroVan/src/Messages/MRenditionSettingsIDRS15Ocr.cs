/*
 * Carries the OCR options for the IDRS15 engine as a JSON message. The parameterless constructor
 * and Initialize apply the same defaults through InitializeSpecificFields, so Initialize can reset
 * an instance already in use. Newtonsoft.Json builds instances through the parameterless
 * constructor, so any property missing from the JSON keeps its default. The copy constructor
 * instead takes every field from the source.
 */
using System;
using System.Collections.Generic;
using TorroVan.LowLevel;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
	[Serializable]
	public class MRenditionSettingsIDRS15Ocr : IMessage
	{
		public static readonly string OCRLANGUAGESTOUSE_ENGLISH = "EN";

		public static readonly string OCRLANGUAGESTOUSE_FRENCH = "FR";

		public static readonly string OCRLANGUAGESTOUSE_DUTCH = "NL";

		public static readonly string OCRLANGUAGESTOUSE_GERMAN = "DE";

		public static readonly string OCRLANGUAGESTOUSE_SPANISH = "ES";

		public static readonly string OCRLANGUAGESTOUSE_ITALIAN = "IT";

		public static readonly string OCRLANGUAGESTOUSE_PORTUGUESE = "PT";

		public static readonly string OCRLANGUAGESTOUSE_FINNISH = "FI";

		public static readonly string OCRLANGUAGESTOUSE_SWEDISH = "SV";

		public static readonly string OCRLANGUAGESTOUSE_DANISH = "DA";

		public static readonly string OCRLANGUAGESTOUSE_NORWEGIAN = "NO";

		public static readonly string OCRLANGUAGESTOUSE_RUSSIAN = "RU";

		public static readonly string OCRLANGUAGESTOUSE_JAPANESE = "JA";

		public static readonly string OCRLANGUAGESTOUSE_ARABIC = "AR";

		/// <summary>
		/// Lists the fourteen two-letter language codes meant for OcrLanguagesToUse, in declaration
		/// order.
		/// </summary>
		public static readonly string[] ALL_OCRLANGUAGESTOUSE = new string[14]
		{
			OCRLANGUAGESTOUSE_ENGLISH, OCRLANGUAGESTOUSE_FRENCH, OCRLANGUAGESTOUSE_DUTCH, OCRLANGUAGESTOUSE_GERMAN, OCRLANGUAGESTOUSE_SPANISH, OCRLANGUAGESTOUSE_ITALIAN, OCRLANGUAGESTOUSE_PORTUGUESE, OCRLANGUAGESTOUSE_FINNISH, OCRLANGUAGESTOUSE_SWEDISH, OCRLANGUAGESTOUSE_DANISH,
			OCRLANGUAGESTOUSE_NORWEGIAN, OCRLANGUAGESTOUSE_RUSSIAN, OCRLANGUAGESTOUSE_JAPANESE, OCRLANGUAGESTOUSE_ARABIC
		};

		public static readonly string OCRPAGERANGEMODE_ALL = "A";

		public static readonly string OCRPAGERANGEMODE_SELECTION = "S";

		/// <summary>
		/// Lists the page-range modes, "A" and "S". InitializeSpecificFields sets "A" as the
		/// default.
		/// </summary>
		public static readonly string[] ALL_OCRPAGERANGEMODE = new string[2] { OCRPAGERANGEMODE_ALL, OCRPAGERANGEMODE_SELECTION };

		/// <summary>
		/// A plain bool, unlike the other switches here, so it can never be unset. The initializer
		/// sets it to true.
		/// </summary>
		[JsonProperty(PropertyName = "enabled")]
		public bool Enabled;

		[JsonProperty(PropertyName = "useVersionLanguage")]
		public bool? UseVersionLanguage;

		/// <summary>
		/// Starts empty and is never filled by the initializer. The copy constructor needs it to be
		/// non-null.
		/// </summary>
		[JsonProperty(PropertyName = "ocrLanguagesToUse")]
		public IList<string> OcrLanguagesToUse = new List<string>();

		[JsonProperty(PropertyName = "ocrPageRangeMode")]
		public string OcrPageRangeMode;

		/// <summary>
		/// StartPageToOcr and NumberOfPagesToOcr get no default, so they stay null unless set in
		/// code or read from JSON.
		/// </summary>
		[JsonProperty(PropertyName = "startPageToOcr")]
		public int? StartPageToOcr;

		[JsonProperty(PropertyName = "numberOfPagesToOcr")]
		public int? NumberOfPagesToOcr;

		[JsonProperty(PropertyName = "ocrWorkDepth")]
		public int? OcrWorkDepth;

		[JsonProperty(PropertyName = "applyOcrTextOrientationDetection")]
		public bool? ApplyOcrTextOrientationDetection;

		[JsonProperty(PropertyName = "applyOcrBinarizationSmoothing")]
		public bool? ApplyOcrBinarizationSmoothing;

		[JsonProperty(PropertyName = "useOcrBinarizationFixedThreshold")]
		public bool? UseOcrBinarizationFixedThreshold;

		[JsonProperty(PropertyName = "ocrBinarizationFixedThreshold")]
		public int? OcrBinarizationFixedThreshold;

		public MRenditionSettingsIDRS15Ocr()
		{
			InitializeSpecificFields();
		}

		public MRenditionSettingsIDRS15Ocr(MRenditionSettingsIDRS15Ocr toCopy)
		{
			Enabled = toCopy.Enabled;
			UseVersionLanguage = toCopy.UseVersionLanguage;
			// Builds a new list with the same codes, so the copy and the source can be edited
			// independently. It throws ArgumentNullException if the source list is null.
			OcrLanguagesToUse = new List<string>(toCopy.OcrLanguagesToUse);
			OcrPageRangeMode = toCopy.OcrPageRangeMode;
			StartPageToOcr = toCopy.StartPageToOcr;
			NumberOfPagesToOcr = toCopy.NumberOfPagesToOcr;
			OcrWorkDepth = toCopy.OcrWorkDepth;
			ApplyOcrTextOrientationDetection = toCopy.ApplyOcrTextOrientationDetection;
			ApplyOcrBinarizationSmoothing = toCopy.ApplyOcrBinarizationSmoothing;
			UseOcrBinarizationFixedThreshold = toCopy.UseOcrBinarizationFixedThreshold;
			OcrBinarizationFixedThreshold = toCopy.OcrBinarizationFixedThreshold;
		}

		public virtual void Initialize()
		{
			InitializeSpecificFields();
		}

		/// <summary>
		/// Sets only five fields. On a reused instance, Initialize leaves OcrLanguagesToUse, both
		/// page numbers and the three apply/use switches as they were. Defaults set here: Enabled
		/// and UseVersionLanguage true, mode "A", work depth 255, fixed threshold 25.
		/// </summary>
		private void InitializeSpecificFields()
		{
			Enabled = true;
			UseVersionLanguage = true;
			OcrPageRangeMode = OCRPAGERANGEMODE_ALL;
			OcrWorkDepth = 255;
			OcrBinarizationFixedThreshold = 25;
		}
	}
}
