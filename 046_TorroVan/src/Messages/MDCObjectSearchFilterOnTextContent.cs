/*
 * A filter on text content made of a raw query string with its language, a MIME type, a size range
 * and a creation-date range, each paired with a Show flag, plus an edit-mode code. The copy
 * constructor copies every field directly. computeSimplifiedCopy returns null when no criterion is
 * set, and otherwise a new filter carrying the criteria and Show flags. InitializeSpecificFields
 * applies the defaults from both the default constructor and Initialize.
 */
#pragma warning disable 0108, 1591

namespace TorroVan.Messages
{

   /*============================================================*/
   /*  MDCObjectSearchFilterOnTextContent                                  */
   /*============================================================*/
   [System.Serializable]
   public class MDCObjectSearchFilterOnTextContent : MDCObjectSearchFilterBase
   {
      // Constructors

      public MDCObjectSearchFilterOnTextContent()
      {
         InitializeSpecificFields();
      }

      /// <summary>
      /// Every field is a string, bool or nullable value, so plain assignment gives a copy that
      /// shares no mutable state with the source.
      /// </summary>
      public MDCObjectSearchFilterOnTextContent(MDCObjectSearchFilterOnTextContent toCopy)
        : base(toCopy)
      {
         this.RawQueryString = toCopy.RawQueryString;
         this.ShowRawQueryString = toCopy.ShowRawQueryString;
         this.QueryLanguage = toCopy.QueryLanguage;
         this.ShowQueryLanguage = toCopy.ShowQueryLanguage;
         this.EditMode = toCopy.EditMode;
         this.MimeType = toCopy.MimeType;
         this.ShowMimeType = toCopy.ShowMimeType;
         this.MinimumSize = toCopy.MinimumSize;
         this.MaximumSize = toCopy.MaximumSize;
         this.ShowSize = toCopy.ShowSize;
         this.MinCreationDate = toCopy.MinCreationDate;
         this.MaxCreationDate = toCopy.MaxCreationDate;
         this.ShowCreationDate = toCopy.ShowCreationDate;
      }
      // Methods

      public override void Initialize()
      {
         base.Initialize();
         InitializeSpecificFields();
      }

      /// <summary>
      /// Turns on all five Show flags and sets EditMode to "O". QueryLanguage, MimeType, sizes and
      /// dates are not set here.
      /// </summary>
      private void InitializeSpecificFields()
      {
         this.ShowRawQueryString = true;
         this.ShowQueryLanguage = true;
         this.EditMode = EDITMODE_OPEN;
         this.ShowMimeType = true;
         this.ShowSize = true;
         this.ShowCreationDate = true;
      }

      #region MODE lists initialization

      /// <summary>
      /// Two-letter codes for QueryLanguage. The field is a plain string and is not checked against
      /// ALL_QUERYLANGUAGE.
      /// </summary>
      public static readonly string QUERYLANGUAGE_ENGLISH = "EN";
      public static readonly string QUERYLANGUAGE_FRENCH = "FR";
      public static readonly string QUERYLANGUAGE_DUTCH = "NL";
      public static readonly string QUERYLANGUAGE_GERMAN = "DE";
      public static readonly string QUERYLANGUAGE_SPANISH = "ES";
      public static readonly string QUERYLANGUAGE_ITALIAN = "IT";
      public static readonly string QUERYLANGUAGE_PORTUGUESE = "PT";
      public static readonly string QUERYLANGUAGE_FINNISH = "FI";
      public static readonly string QUERYLANGUAGE_SWEDISH = "SV";
      public static readonly string QUERYLANGUAGE_DANISH = "DA";
      public static readonly string QUERYLANGUAGE_NORWEGIAN = "NO";
      public static readonly string QUERYLANGUAGE_RUSSIAN = "RU";
      public static readonly string QUERYLANGUAGE_JAPANESE = "JA";
      public static readonly string QUERYLANGUAGE_ARABIC = "AR";

      public static readonly string[] ALL_QUERYLANGUAGE = new string[] { QUERYLANGUAGE_ENGLISH, QUERYLANGUAGE_FRENCH, QUERYLANGUAGE_DUTCH, QUERYLANGUAGE_GERMAN, QUERYLANGUAGE_SPANISH, QUERYLANGUAGE_ITALIAN, QUERYLANGUAGE_PORTUGUESE, QUERYLANGUAGE_FINNISH, QUERYLANGUAGE_SWEDISH, QUERYLANGUAGE_DANISH, QUERYLANGUAGE_NORWEGIAN, QUERYLANGUAGE_RUSSIAN, QUERYLANGUAGE_JAPANESE, QUERYLANGUAGE_ARABIC };
      /// <summary>
      /// These are the same four codes as the field filter's EDITMODE_ constants, but declared as
      /// separate fields of this class.
      /// </summary>
      public static readonly string EDITMODE_OPEN = "O";
      public static readonly string EDITMODE_VARIABLE = "V";
      public static readonly string EDITMODE_MANDATORY = "M";
      public static readonly string EDITMODE_CLOSED = "C";

      public static readonly string[] ALL_EDITMODE = new string[] { EDITMODE_OPEN, EDITMODE_VARIABLE, EDITMODE_MANDATORY, EDITMODE_CLOSED };

      #endregion

      #region field initialization

      [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "rawQueryString")]
      public string RawQueryString;

      [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "showRawQueryString")]
      public bool ShowRawQueryString;

      [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "queryLanguage")]
      public string QueryLanguage;

      [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "showQueryLanguage")]
      public bool ShowQueryLanguage;

      [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "editMode")]
      public string EditMode;

      [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "mimeType")]
      public string MimeType;

      [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "showMimeType")]
      public bool ShowMimeType;

      /// <summary>
      /// Sizes are nullable longs. Null leaves that bound open and counts as unset in
      /// computeSimplifiedCopy.
      /// </summary>
      [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "minimumSize")]
      public System.Nullable<long> MinimumSize;

      [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "maximumSize")]
      public System.Nullable<long> MaximumSize;

      [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "showSize")]
      public bool ShowSize;

      [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "minCreationDate")]
      public System.Nullable<System.DateTime> MinCreationDate;

      [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "maxCreationDate")]
      public System.Nullable<System.DateTime> MaxCreationDate;

      [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "showCreationDate")]
      public bool ShowCreationDate;

      #endregion

      public override MDCObjectSearchFilterBase computeSimplifiedCopy()
      {
         // Returns null only when all six criteria are unset. RawQueryString counts as unset when
         // it is null or whitespace, but MimeType is only null-checked, so an empty MimeType still
         // counts as set. QueryLanguage alone never keeps the filter. Example: RawQueryString "  "
         // with MinimumSize 1024 survives, and the copy keeps "  " untrimmed.
         if (((this.RawQueryString == null) || (this.RawQueryString.Trim().Length == 0)) &&
             (this.MimeType == null) && (this.MinimumSize == null) && (this.MaximumSize == null) &&
             (this.MinCreationDate == null) && (this.MaxCreationDate == null))
            return null;

         // EditMode is not copied, so it goes back to its default; the Show flags are copied.
         return new MDCObjectSearchFilterOnTextContent()
         {
            RawQueryString = this.RawQueryString,
            QueryLanguage = this.QueryLanguage,
            MinCreationDate = this.MinCreationDate,
            MaxCreationDate = this.MaxCreationDate,
            MinimumSize = this.MinimumSize,
            MaximumSize = this.MaximumSize,
            MimeType = this.MimeType,
            ShowRawQueryString = this.ShowRawQueryString,
            ShowQueryLanguage = this.ShowQueryLanguage,
            ShowMimeType = this.ShowMimeType,
            ShowSize = this.ShowSize,
            ShowCreationDate = this.ShowCreationDate
         };

      }
   }
}
