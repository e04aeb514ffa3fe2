using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace LanvaLio.Messages
{
    /// <summary>
    /// List of search results with their index cards.
    /// </summary>
    [Serializable]
    public class MDCObjectSearchResultsIndexCardInfo
        : MSearchResultsBase
    {
        #region Constructors

        /// <summary>
        /// Default constructor
        /// </summary>
        public MDCObjectSearchResultsIndexCardInfo()
        {
            InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="toCopy">Object to copy.</param>
        public MDCObjectSearchResultsIndexCardInfo(MDCObjectSearchResultsIndexCardInfo toCopy)
            : base(toCopy)
        {
            // A new list is made, but the index card items are shared with the source; a null
            // Results throws.
            Results = new List<MDCObjectIndexCardInfo>(toCopy.Results); //Enumerable
        }

        #endregion

        #region Public attributes

        /// <summary>
        /// The list of the search results.
        /// </summary>
        [JsonProperty(PropertyName = "results")]
        public IList<MDCObjectIndexCardInfo> Results { get; set; } = new List<MDCObjectIndexCardInfo>();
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
