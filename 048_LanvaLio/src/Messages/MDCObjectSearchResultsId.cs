using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace LanvaLio.Messages
{
    /// <summary>
    /// List of search results identifiers (droplets).
    /// </summary>
    [Serializable]
    public class MDCObjectSearchResultsId
        : MSearchResultsBase
    {
        #region Constructors

        /// <summary>
        /// Default constructor
        /// </summary>
        public MDCObjectSearchResultsId()
        {
            InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="toCopy">Object to copy.</param>
        public MDCObjectSearchResultsId(MDCObjectSearchResultsId toCopy)
            : base(toCopy)
        {
            // A new list is made, but the MCode items are shared with the source; a null Results
            // throws.
            Results = new List<MCode>(toCopy.Results); //Enumerable
        }

        #endregion

        #region Public attributes
        
        /// <summary>
        /// The list of the search results identifiers.
        /// </summary>
        [JsonProperty(PropertyName = "results")]
        public IList<MCode> Results { get; set; } = new List<MCode>();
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
