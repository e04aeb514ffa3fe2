using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace LanvaLio.Messages
{
    /// <summary>
    /// List of search short info results.
    /// </summary>
    [Serializable]
    public class MDCObjectSearchResultsShortInfo
        : MSearchResultsBase
    {
        #region Constructors

        /// <summary>
        /// Default constructor
        /// </summary>
        public MDCObjectSearchResultsShortInfo()
        {
            InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="toCopy">Object to copy.</param>
        public MDCObjectSearchResultsShortInfo(MDCObjectSearchResultsShortInfo toCopy)
            : base(toCopy)
        {
            // A new list is made, but the short info items are shared with the source; a null
            // Results throws.
            Results = new List<MDCObjectShortInfo>(toCopy.Results); //Enumerable
        }

        #endregion

        #region Public attributes
        
        /// <summary>
        /// The list of the search results.
        /// </summary>
        [JsonProperty(PropertyName = "results")]
        public IList<MDCObjectShortInfo> Results { get; set; } = new List<MDCObjectShortInfo>();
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
        
        #endregion

        #region Private methods
        /// <summary>
        /// Empty initialization method.
        /// </summary>
        private void InitializeSpecificFields()
        {
            
        }
        #endregion
    }
}
