using System;
using Newtonsoft.Json;

namespace LanvaLio.Messages
{
    /// <summary>
    /// Search filter allowing to search on the text content of an object.
    /// </summary>
    [Serializable]
    public class MDCObjectSearchFilterOnTextContent
        : MDCObjectSearchFilterBase
    {
        #region Constructors

        /// <summary>
        /// Default constructor
        /// </summary>
        public MDCObjectSearchFilterOnTextContent()
        {
            InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="toCopy">Object to copy.</param>
        public MDCObjectSearchFilterOnTextContent(MDCObjectSearchFilterOnTextContent toCopy)
            : base(toCopy)
        {
            // All values here are strings, enums, nullables or booleans, so plain assignment gives
            // an independent copy.
            RawQueryString = toCopy.RawQueryString;
            ShowRawQueryString = toCopy.ShowRawQueryString;
            QueryLanguage = toCopy.QueryLanguage;
            ShowQueryLanguage = toCopy.ShowQueryLanguage;
            EditMode = toCopy.EditMode;
            MimeType = toCopy.MimeType;
            ShowMimeType = toCopy.ShowMimeType;
            MinimumSize = toCopy.MinimumSize;
            MaximumSize = toCopy.MaximumSize;
            ShowSize = toCopy.ShowSize;
            MinCreationDate = toCopy.MinCreationDate;
            MaxCreationDate = toCopy.MaxCreationDate;
            ShowCreationDate = toCopy.ShowCreationDate;
        }

        #endregion

        #region Public attributes
        
        /// <summary>
        /// String
        /// </summary>
        [JsonProperty(PropertyName = "rawQueryString")]
        public String RawQueryString { get; set; }

        /// <summary>
        /// True to show the 'rawQueryString' field.
        /// </summary>
        [JsonProperty(PropertyName = "showRawQueryString")]
        public Boolean ShowRawQueryString { get; set; }

        /// <summary>
        /// The language of the 'rawQueryString' content.
        /// </summary>
        [JsonProperty(PropertyName = "queryLanguage")]
        public ELanguage? QueryLanguage { get; set; }

        /// <summary>
        /// True if a 'language' has been specified.
        /// </summary>
        [JsonProperty(PropertyName = "showQueryLanguage")]
        public Boolean ShowQueryLanguage { get; set; }

        /// <summary>
        /// EDCObjectSearchFilterEditMode
        /// </summary>
        [JsonProperty(PropertyName = "editMode")]
        public EDCObjectSearchFilterEditMode EditMode { get; set; }

        /// <summary>
        /// The mime type, as a string, such as received by the client (on upload, or, eg, from instance page).
        /// </summary>
        [JsonProperty(PropertyName = "mimeType")]
        public String MimeType { get; set; }

        /// <summary>
        /// True to show the 'mimeType' field.
        /// </summary>
        [JsonProperty(PropertyName = "showMimeType")]
        public Boolean ShowMimeType { get; set; }

        /// <summary>
        /// The minimum document file size (included).
        /// </summary>
        [JsonProperty(PropertyName = "minimumSize")]
        public Int64? MinimumSize { get; set; }

        /// <summary>
        /// The maximum document file size (included).
        /// </summary>
        [JsonProperty(PropertyName = "maximumSize")]
        public Int64? MaximumSize { get; set; }

        /// <summary>
        /// True to show the size fields.
        /// </summary>
        [JsonProperty(PropertyName = "showSize")]
        public Boolean ShowSize { get; set; }

        /// <summary>
        /// The minimum creation date (included).
        /// </summary>
        [JsonProperty(PropertyName = "minCreationDate")]
        public DateTime? MinCreationDate { get; set; }

        /// <summary>
        /// The maximum creation date (included).
        /// </summary>
        [JsonProperty(PropertyName = "maxCreationDate")]
        public DateTime? MaxCreationDate { get; set; }

        /// <summary>
        /// True to show the creation dates
        /// </summary>
        [JsonProperty(PropertyName = "showCreationDate")]
        public bool ShowCreationDate { get; set; }
        #endregion

        #region Public methods
        
        /// <summary>
        /// Default initialization method.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            InitializeSpecificFields();
        }
        
        /// <summary>
        /// Simplifies the current search filter. Basically if it does not contain any actual
        /// filtering, null is returned.
        /// </summary>
        public override MDCObjectSearchFilterBase ComputeSimplifiedCopy()
        {
            //Key attributes whose value cannot be 'null'
            if((String.IsNullOrWhiteSpace(RawQueryString)) &&
                (MimeType == null) &&
                (MinimumSize == null) &&
                (MaximumSize == null) &&
                (MinCreationDate == null) &&
                (MaxCreationDate == null))
            {
                // A whitespace-only query counts as empty, while an empty MimeType string does
                // not, because only null is tested there. QueryLanguage on its own does not keep
                // the filter.
                return null;
            }

            // EditMode is not copied, so the copy takes Open from the new instance; the Show flags
            // are copied from this filter.
            return new MDCObjectSearchFilterOnTextContent()
            {
                RawQueryString = RawQueryString,
                QueryLanguage = QueryLanguage,
                MinCreationDate = MinCreationDate,
                MaxCreationDate = MaxCreationDate,
                MinimumSize = MinimumSize,
                MaximumSize = MaximumSize,
                MimeType = MimeType,
                ShowRawQueryString = ShowRawQueryString,
                ShowQueryLanguage = ShowQueryLanguage,
                ShowMimeType = ShowMimeType,
                ShowSize = ShowSize,
                ShowCreationDate = ShowCreationDate
            };
        }

        #endregion

        #region Private methods
        /// <summary>
        /// Method to initialize specific fields.
        /// </summary>
        private void InitializeSpecificFields()
        {
            // Every Show flag starts true, and the edit mode starts as Open.
            ShowRawQueryString = true;
            ShowQueryLanguage = true;
            EditMode = EDCObjectSearchFilterEditMode.Open;
            ShowMimeType = true;
            ShowSize = true;
            ShowCreationDate = true;
        }
        #endregion
    }
}
