using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace LanvaLio.Messages
{
    /// <summary>
    /// List of search info results.
    /// </summary>
    [Serializable]
    public class MDCObjectSearchResultsInfo
        : MSearchResultsBase
    {
        #region Constructors

        /// <summary>
        /// Default constructor
        /// </summary>
        public MDCObjectSearchResultsInfo()
        {
            InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="toCopy">Object to copy.</param>
        public MDCObjectSearchResultsInfo(MDCObjectSearchResultsInfo toCopy)
            : base(toCopy)
        {
            // A new list is made, but the info items are shared with the source; a null Results
            // throws.
            Results = new List<MDCObjectInfo>(toCopy.Results); //Enumerable
        }

        #endregion

        #region Public attributes
       
        /// <summary>
        /// The list of the search results.
        /// </summary>
        [JsonProperty(PropertyName = "results")]
        public IList<MDCObjectInfo> Results { get; set; } = new List<MDCObjectInfo>();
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
