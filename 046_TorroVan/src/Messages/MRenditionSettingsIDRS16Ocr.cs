/*
 * Holds OCR options as a JSON-serializable message. The options cover which recognition languages
 * to use, which pages to process, and integer-coded choices for speed versus accuracy, skew
 * handling, font analysis, text-versus-layout sensitivity and the kind of writing expected. The
 * default constructor and Initialize both go through the private InitializeSpecificFields, so a
 * new instance and a reset instance get the same defaults. The copy constructor instead takes
 * every field from its source. The static readonly members list the codes each field is meant to
 * hold, but the class never checks a field against them.
 */
using System;

using System.Collections.Generic;
using TorroVan.LowLevel;
using log4net;
using Newtonsoft.Json;
namespace TorroVan.Messages
{
	#pragma warning disable CS0067, CS1591

	#region Using directives


	#endregion

	/// <summary>
	/// Model representing IRIS Document Recognition OCR AS16.5
	/// </summary>
	[Serializable]
	public class MRenditionSettingsIDRS16Ocr : IMessage
	{
		[JsonProperty(PropertyName = "useVersionLanguage")]
		
		public bool UseVersionLanguage;

		/// <summary>
		/// Starts as an empty list from the field initializer. InitializeSpecificFields does not
		/// touch it, so calling Initialize keeps any languages added before.
		/// </summary>
		[JsonProperty(PropertyName = "languages")]
		public IList<string> Languages  = new List<string>();
		
		public static readonly string LANGUAGES_ENGLISH = "EN";
		public static readonly string LANGUAGES_FRENCH = "FR";
		public static readonly string LANGUAGES_DUTCH = "NL";
		public static readonly string LANGUAGES_GERMAN = "DE";
		public static readonly string LANGUAGES_SPANISH = "ES";
		public static readonly string LANGUAGES_ITALIAN = "IT";
		public static readonly string LANGUAGES_PORTUGUESE = "PT";
		public static readonly string LANGUAGES_FINNISH = "FI";
		public static readonly string LANGUAGES_SWEDISH = "SV";
		public static readonly string LANGUAGES_DANISH = "DA";
		public static readonly string LANGUAGES_NORWEGIAN = "NO";
		public static readonly string LANGUAGES_RUSSIAN = "RU";
		public static readonly string LANGUAGES_JAPANESE = "JA";
		public static readonly string LANGUAGES_ARABIC = "AR";
		
		/// <summary>
		/// Static field initializers run in text order, so this array must stay below the fourteen
		/// codes it lists; placed above them it would hold nulls. Readonly only fixes the array
		/// reference, so callers can still overwrite its entries.
		/// </summary>
		public static readonly string[] ALL_LANGUAGES = new[]
		{
 			LANGUAGES_ENGLISH,
 			LANGUAGES_FRENCH,
 			LANGUAGES_DUTCH,
 			LANGUAGES_GERMAN,
 			LANGUAGES_SPANISH,
 			LANGUAGES_ITALIAN,
 			LANGUAGES_PORTUGUESE,
 			LANGUAGES_FINNISH,
 			LANGUAGES_SWEDISH,
 			LANGUAGES_DANISH,
 			LANGUAGES_NORWEGIAN,
 			LANGUAGES_RUSSIAN,
 			LANGUAGES_JAPANESE,
 			LANGUAGES_ARABIC
		};
 
		/// <summary>
		/// Holds one of the ALL_PAGERANGE codes and is set to PAGERANGE_ALL by default.
		/// </summary>
		[JsonProperty(PropertyName = "pageRange")]
		
		public string PageRange;
		
		public static readonly string PAGERANGE_ALL = "A";
		public static readonly string PAGERANGE_SELECTION = "S";
		
		public static readonly string[] ALL_PAGERANGE = new[]
		{
 			PAGERANGE_ALL,
 			PAGERANGE_SELECTION
		};
 
		/// <summary>
		/// Not set by InitializeSpecificFields, so this and NumberOfPages stay null on a new
		/// instance. Nothing in this class ties them to PAGERANGE_SELECTION.
		/// </summary>
		[JsonProperty(PropertyName = "startPage")]
		
		public int? StartPage;

		[JsonProperty(PropertyName = "numberOfPages")]
		
		public int? NumberOfPages;

		/// <summary>
		/// Ordered scale from 0 (WORKDEPTH_MAXIMUM_SPEED) to 4 (WORKDEPTH_MAXIMUM_ACCURACY); the
		/// default is 4.
		/// </summary>
		[JsonProperty(PropertyName = "workDepth")]
		
		public int WorkDepth;
		
		public static readonly int WORKDEPTH_MAXIMUM_SPEED = 0;
		public static readonly int WORKDEPTH_FAVOR_SPEED_OVER_ACCURACY = 1;
		public static readonly int WORKDEPTH_BALANCED = 2;
		public static readonly int WORKDEPTH_FAVOR_ACCURACY_OVER_SPEED = 3;
		public static readonly int WORKDEPTH_MAXIMUM_ACCURACY = 4;
 
		[JsonProperty(PropertyName = "orientationDetection")]
		
		public bool OrientationDetection;

		[JsonProperty(PropertyName = "skewDetection")]
		
		public int SkewDetection;
		
		public static readonly int SKEWDETECTION_NEVER = 0;
		public static readonly int SKEWDETECTION_IF_TEXT = 1;
		public static readonly int SKEWDETECTION_ALWAYS = 2;
 
		[JsonProperty(PropertyName = "fontInfoComputation")]
		
		public int FontInfoComputation;
		
		public static readonly int FONTINFOCOMPUTATION_NONE = 0;
		public static readonly int FONTINFOCOMPUTATION_STANDARD = 1;
		public static readonly int FONTINFOCOMPUTATION_OFFICE = 2;
 
		/// <summary>
		/// Same 0 to 4 ordering as WorkDepth, running from most text to most layout; the default is
		/// 0.
		/// </summary>
		[JsonProperty(PropertyName = "textDetectionSensitivity")]
		
		public int TextDetectionSensitivity;
		
		public static readonly int TEXTDETECTIONSENSITIVITY_MAXIMUM_TEXT = 0;
		public static readonly int TEXTDETECTIONSENSITIVITY_FAVOR_TEXT_OVER_LAYOUT = 1;
		public static readonly int TEXTDETECTIONSENSITIVITY_BALANCED = 2;
		public static readonly int TEXTDETECTIONSENSITIVITY_FAVOR_LAYOUT_OVER_TEXT = 3;
		public static readonly int TEXTDETECTIONSENSITIVITY_MAXIMUM_LAYOUT = 4;
 
		[JsonProperty(PropertyName = "textType")]
		
		public int TextType;
		
		public static readonly int TEXTTYPE_PRINTED = 0;
		public static readonly int TEXTTYPE_BLOCK_LETTERS_HANDWRITING = 1;
		public static readonly int TEXTTYPE_CURSIVE_HANDWRITING = 2;
 
		#region Constructors

		public MRenditionSettingsIDRS16Ocr()
		{
			InitializeSpecificFields();
		}
		
		/// <summary>
		/// Copies field by field without running InitializeSpecificFields. Languages gets a new
		/// list holding the same strings, so later edits to one instance's list do not show in the
		/// other. Both toCopy and toCopy.Languages must be non-null, because the List constructor
		/// rejects a null source.
		/// </summary>
		public MRenditionSettingsIDRS16Ocr(MRenditionSettingsIDRS16Ocr toCopy)
		{
			UseVersionLanguage = toCopy.UseVersionLanguage;
			Languages = new List<string>(toCopy.Languages);
			PageRange = toCopy.PageRange;
			StartPage = toCopy.StartPage;
			NumberOfPages = toCopy.NumberOfPages;
			WorkDepth = toCopy.WorkDepth;
			OrientationDetection = toCopy.OrientationDetection;
			SkewDetection = toCopy.SkewDetection;
			FontInfoComputation = toCopy.FontInfoComputation;
			TextDetectionSensitivity = toCopy.TextDetectionSensitivity;
			TextType = toCopy.TextType;
		}

		#endregion

		#region Methods
		/// <summary>
		/// Restores the defaults from InitializeSpecificFields; Languages, StartPage and
		/// NumberOfPages keep their current values.
		/// </summary>
		public virtual void Initialize()
		{
			InitializeSpecificFields();
		}


		private void InitializeSpecificFields()
		{
			UseVersionLanguage = true;
			PageRange = PAGERANGE_ALL;
			WorkDepth = WORKDEPTH_MAXIMUM_ACCURACY;
			OrientationDetection = true;
			SkewDetection = SKEWDETECTION_IF_TEXT;
			FontInfoComputation = FONTINFOCOMPUTATION_STANDARD;
			TextDetectionSensitivity = TEXTDETECTIONSENSITIVITY_MAXIMUM_TEXT;
			TextType = TEXTTYPE_PRINTED;

		} 
		#endregion
	}
}
