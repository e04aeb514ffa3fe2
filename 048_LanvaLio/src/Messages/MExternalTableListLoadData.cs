using System;
using Newtonsoft.Json;

namespace LanvaLio.Messages
{
    /// <summary>
    /// Search criteria for loading one external table's entries. Filter and Filters are separate
    /// inputs, and either can be null.
    /// </summary>
    [Serializable]
    public class MExternalTableListLoadData : MSearchCriteria
    {
        /// <summary>
        /// Instance, Entry, Filter and Filters all start as null. Only the search-criteria base may
        /// set defaults.
        /// </summary>
        public MExternalTableListLoadData()
        {
            InitializeSpecificFields();

            //----------------------
            // Custom construction
            //----------------------

            //----------------------
        }

        /// <summary>
        /// Search-criteria members are copied by the base first.
        /// </summary>
        public MExternalTableListLoadData(MExternalTableListLoadData toCopy) : base(toCopy)
        {
            // Copy construct members
            Instance = toCopy.Instance != null ? (MCode)Activator.CreateInstance(toCopy.Instance.GetType(), toCopy.Instance) : null;
            // Rebuilt through the runtime type of the source value, so a subclass stays a subclass
            // in the copy.
            Entry = toCopy.Entry != 
                     null ?(MCode)Activator.CreateInstance(toCopy.Entry.GetType(), toCopy.Entry) : null;
            // Filter is abstract, so the copy depends on the concrete subtype, group or column
            // filter, having its own one-argument copy constructor. For a group, only the list is
            // new and the child filters are shared.
            Filter = toCopy.Filter != null ? (MExternalTableEntryFilterBase)Activator.CreateInstance(toCopy.Filter.GetType(), toCopy.Filter) : null;
            // Rebuilt through its runtime type; the lists inside it are shallow copies.
            Filters = toCopy.Filters != null ? (MExternalTableListFilterList)Activator.CreateInstance(toCopy.Filters.GetType(), toCopy.Filters) : null;

            //----------------------
            // Copy construction
            //----------------------

            //----------------------
        }

        /// <summary>
        /// Code of the instance.
        /// Specific to Context.
        /// Don't use, useful only for internal purpose.
        /// </summary>
        [JsonProperty(PropertyName = "instance")]
        public MCode Instance { get; set; }

        /// <summary>
        /// Code of the ExternalTable list to load
        /// </summary>
        [JsonProperty(PropertyName = "entry")]
        public MCode Entry { get; set; }

        /// <summary>
        /// Filter to apply to external table.
        /// </summary>
        [JsonProperty(PropertyName = "filter")]
        public MExternalTableEntryFilterBase Filter { get; set; }

        /// <summary>
        /// List of filters to apply.
        /// </summary>
        [JsonProperty(PropertyName = "filters")]
        public MExternalTableListFilterList Filters { get; set; }

        #region Methods

        /// <summary>
        /// Used to initialize optional properties
        /// </summary>
        public override void Initialize()
        {
            // Base defaults first, then this class's own.
            base.Initialize();;

            // Re-applies this class's defaults; it currently sets nothing.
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
