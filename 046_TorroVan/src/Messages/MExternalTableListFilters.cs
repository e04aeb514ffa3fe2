using TorroVan.LowLevel;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace TorroVan.Messages
{
    /// <summary>
    /// filters.
    /// </summary>
    [Serializable]
    public class MExternalTableListFilters : TorroVan.LowLevel.IMessage
    {
        #region Fields

        /// <summary>
        /// The filters.
        /// </summary>
        [JsonProperty("filters")]
        public IList<MExternalTableListFilter> Filters = new List<MExternalTableListFilter>();

        #endregion Fields


        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        public MExternalTableListFilters()
        {
            // The list starts empty on a new object.
            InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        public MExternalTableListFilters(MExternalTableListFilters toCopy)
        {
            // This is a new list, but it holds the same filter instances as the source.
            Filters = new List<MExternalTableListFilter>(toCopy.Filters);
        }

        #endregion Constructors


        #region Methods

        /// <summary>
        /// Initialize fields (with default values).
        /// </summary>
        public virtual void Initialize()
        {
            // Initialize leaves the filter list as it is.
            InitializeSpecificFields();
        }

        /// <summary>
        /// Initialize specific fields (with default values).
        /// </summary>
        private void InitializeSpecificFields()
        {
        }

        #endregion Methods
    }
}
