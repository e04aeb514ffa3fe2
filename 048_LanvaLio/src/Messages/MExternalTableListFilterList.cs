using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace LanvaLio.Messages
{
    /// <summary>
    /// Holds three filter forms side by side. Filters is the deprecated value form. ExtendedFilters
    /// is a flat list of expression filters. ExtensiveFilters is a list of filter combinations. All
    /// three start empty, not null.
    /// </summary>
    [Serializable]
    public class MExternalTableListFilterList : IMessage
    {
        #region Properties

        /// <summary>
        /// External table list fitlers
        /// Deprecated
        /// </summary>
        [JsonProperty(PropertyName = "filters")]
        public IList<MExternalTableListFilterValue> Filters { get; set; } = new List<MExternalTableListFilterValue>();

        /// <summary>
        /// List of filters
        /// </summary>
        [JsonProperty(PropertyName = "extendedFilters")]
        public IList<MExternalTableListFilter> ExtendedFilters { get; set; } = new List<MExternalTableListFilter>();

        /// <summary>
        /// List of combinations of filters
        /// </summary>
        [JsonProperty(PropertyName = "extensiveFilters")]
        public IList<MExternalTableListFilters> ExtensiveFilters { get; set; } = new List<MExternalTableListFilters>();

        #endregion

        /// <summary>
        /// Construction leaves all three lists empty. This class sets no other defaults.
        /// </summary>
        public MExternalTableListFilterList()
        {
            InitializeSpecificFields();

            //----------------------
            // Custom construction
            //----------------------

            //----------------------
        }

        /// <summary>
        /// Each of the three lists becomes a new list. The filter objects inside are shared with
        /// the source. A null list on the source throws.
        /// </summary>
        public MExternalTableListFilterList(MExternalTableListFilterList toCopy)
        {
            // Copy construct members
            Filters = new List<MExternalTableListFilterValue>(toCopy.Filters);
            // Shallow copy: same filter instances as the source.
            ExtendedFilters = new List<MExternalTableListFilter>(toCopy.ExtendedFilters);
            // Shallow copy: each inner combination is the same instance as in the source.
            ExtensiveFilters = new List<MExternalTableListFilters>(toCopy.ExtensiveFilters);

            //----------------------
            // Copy construction
            //----------------------

            //----------------------
        }

        #region Methods

        /// <summary>
        /// Used to initialize optional properties
        /// </summary>
        public virtual void Initialize()
        {

            // Re-applies defaults; none are defined, so the lists are left as they are.
            InitializeSpecificFields();

            //----------------------
            // Custom Initialization
            //----------------------


            //----------------------
        }

        /// <summary>
        /// Initializes class specific fields
        /// <remarks>
        /// Use this method to initialize a Mandatory property with a default value.
        /// It will be called during construction or at deserialization time.
        /// </remarks>
        /// </summary>
        private void InitializeSpecificFields()
        {
            //----------------------
            // Field Initialization
            //----------------------

            // Each mandatory property shall be initialized to a valid default value too.


            //----------------------
        }

        #endregion
    }
}
