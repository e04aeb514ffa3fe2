using System;
using Newtonsoft.Json;

namespace LanvaLio.Messages
{
    /// <summary>
    /// Thumbnail configuration search criteria
    /// </summary>
    [Serializable]
    public class MThumbnailSettingsSearchCriteria : MSearchCriteria
    {
        /// <summary>
        /// Code pattern
        /// </summary>
        [JsonProperty(PropertyName = "codeContaining")]
        public string CodeContaining { get; set; }

        /// <summary>
        /// Label pattern
        /// </summary>
        [JsonProperty(PropertyName = "labelContaining")]
        public string LabelContaining { get; set; }

        /// <summary>
        /// Description pattern
        /// </summary>
        [JsonProperty(PropertyName = "descriptionContaining")]
        public string DescriptionContaining { get; set; }

        /// <summary>
        /// Width requested
        /// </summary>
        [JsonProperty(PropertyName = "width")]
        public int? Width { get; set; }

        /// <summary>
        /// Height requested
        /// </summary>
        [JsonProperty(PropertyName = "height")]
        public int? Height { get; set; }

        public MThumbnailSettingsSearchCriteria()
        {
            InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor: the base copies the common criteria, then the three text patterns and
        /// the nullable width and height are copied as they are. Null on any of them means that
        /// filter is not set.
        /// </summary>
        public MThumbnailSettingsSearchCriteria(MThumbnailSettingsSearchCriteria toCopy) : base(toCopy)
        {
            CodeContaining = toCopy.CodeContaining;

            LabelContaining = toCopy.LabelContaining;

            DescriptionContaining = toCopy.DescriptionContaining;

            Width = toCopy.Width;

            Height = toCopy.Height;
        }

        /// <summary>
        /// The base criteria are reset first; this class's filters keep their values.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }

        /// <summary>
        /// Colonnes de tri / <br />
        /// </summary>		
        public static class SortingSortColumn
        {
            /// <summary>
            /// Code / <br />
            /// Code <br />
            /// </summary>
            public const string Code = "CODE";

            /// <summary>
            /// Libellé / <br />
            /// Title <br />
            /// </summary>
            public const string Label = "LABEL";

            /// <summary>
            /// Description / <br />
            /// Description <br />
            /// </summary>
            public const string Description = "DESCRIPTION";
        }
    }
}
