using TorroVan.LowLevel;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace TorroVan.Messages
{
    /// <summary>
    /// filter list.
    /// </summary>
    [Serializable]
    public class MExternalTableListFilterList : TorroVan.LowLevel.IMessage
    {
        #region Fields

        /// <summary>
        /// list of available filters and their value.
        /// </summary>
        [JsonProperty("filters")]
        public IList<MExternalTableListFilterValue> Filters = new List<MExternalTableListFilterValue>();

        /// <summary>
        /// list of available extended filters.
        /// </summary>
        [JsonProperty("extendedFilters")]
        public IList<MExternalTableListFilter> ExtendedFilters = new List<MExternalTableListFilter>();

        /// <summary>
        /// list of available filter groups.
        /// </summary>
        [JsonProperty("extensiveFilters")]
        public IList<MExternalTableListFilters> ExtensiveFilters = new List<MExternalTableListFilters>();

        #endregion Fields


        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        public MExternalTableListFilterList()
        {
            // All three lists start empty, never null, on a new object.
            InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        public MExternalTableListFilterList(MExternalTableListFilterList toCopy)
        {
            // Each list is copied into a new list; the filter objects inside are shared with the
            // source.
            Filters = new List<MExternalTableListFilterValue>(toCopy.Filters);
            ExtendedFilters = new List<MExternalTableListFilter>(toCopy.ExtendedFilters);
            // ExtensiveFilters holds groups of MExternalTableListFilter, each with its own list of
            // filters.
            ExtensiveFilters = new List<MExternalTableListFilters>(toCopy.ExtensiveFilters);
        }

        #endregion Constructors


        #region Methods

        /// <summary>
        /// Initialize fields (with default values).
        /// </summary>
        public virtual void Initialize()
        {
            // There are no defaults beyond the empty lists set where the fields are declared.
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
