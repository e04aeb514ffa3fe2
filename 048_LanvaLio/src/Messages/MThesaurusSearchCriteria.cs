using System;
using Newtonsoft.Json;

namespace LanvaLio.Messages
{
	/// <summary>
    /// Thesaurus search criteria
    /// </summary>
	[Serializable]
	public class MThesaurusSearchCriteria : MSearchCriteria 
	{
		/// <summary>
        /// Thesaurus label pattern
        /// </summary>
        [JsonProperty(PropertyName = "labelContaining")]
        public string LabelContaining { get; set; }

		/// <summary>
        /// Thesaurus description pattern
        /// </summary>
        [JsonProperty(PropertyName = "descriptionContaining")]
        public string DescriptionContaining { get; set; }

		public MThesaurusSearchCriteria()
		{
			InitializeSpecificFields();
		}

        /// <summary>
        /// Copy constructor: the base copies the common search criteria, then the two text patterns
        /// are copied as they are; null means that filter is not set.
        /// </summary>
        public MThesaurusSearchCriteria(MThesaurusSearchCriteria toCopy) : base(toCopy)
        {
            LabelContaining = toCopy.LabelContaining;

            DescriptionContaining = toCopy.DescriptionContaining;
        }

		/// <summary>
		/// The base criteria are reset first, then this class's own fields, of which there are
		/// none.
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
			/// Label / <br />
            /// Title <br />
			/// </summary>
			public const string Label = "LABEL";
			
			/// <summary>
			/// Description / <br />
            /// Description <br />
			/// </summary>
			public const string Description = "DESCRIPTION";

			/// <summary>
			/// Creation date / <br />
            /// The file creation date <br />
			/// </summary>
			public const string CreationDate = "CRDATE";	
			
			/// <summary>
			/// Date of modification / <br />
            /// Last update date <br />
			/// </summary>
			public const string UpdateDate = "UPDATE";	

		}
	}
}
