using TorroVan.LowLevel;
using Newtonsoft.Json;
using System;

namespace TorroVan.Messages
{
    /// <summary>
    /// Data used to load a messages list.
    /// </summary>
    [Serializable]
    public class MExternalTableListLoadData : MSearchCriteria
    {
        #region Fields

        /// <summary>
        /// An instance of the controller. Unique code created. Mustn't be locked.
        /// </summary>
        [JsonProperty("instance")]
        public MCode Instance;

        /// <summary>
        /// A value for the main column of the table to center on.<br/>
        /// Won't be used when the filter is set.
        /// </summary>
        [JsonProperty("entry")]
        public MCode Entry;

        /// <summary>
        /// The filter value to specify one row.<br/>
        /// When specifying this filter, the pagination is disabled.
        /// </summary>
        [JsonProperty("filter")]
        public MExternalTableEntryFilterBase Filter;

        /// <summary>
        /// The filters.
        /// </summary>
        [JsonProperty("filters")]
        public MExternalTableListFilterList Filters;

        #endregion Fields


        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        public MExternalTableListLoadData()
        {
            // All four fields start as null, so no filter is set unless a caller supplies one.
            InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        public MExternalTableListLoadData(MExternalTableListLoadData toCopy)
            : base(toCopy)
        {
            // Each of these fields is cloned with its runtime type, and a null field stays null.
            Instance = toCopy.Instance != null ? (MCode)Activator.CreateInstance(toCopy.Instance.GetType(), toCopy.Instance) : null;
            Entry = toCopy.Entry != null ? (MCode)Activator.CreateInstance(toCopy.Entry.GetType(), toCopy.Entry) : null;
            // Filter is abstract, so the copy comes from a concrete subclass. The clone keeps that
            // subclass, and with it the matching "sdstype" on serialization.
            Filter = toCopy.Filter != null ? (MExternalTableEntryFilterBase)Activator.CreateInstance(toCopy.Filter.GetType(), toCopy.Filter) : null;
            // Filters is cloned through its copy constructor, which makes new lists but shares the
            // items inside them.
            Filters = toCopy.Filters != null ? (MExternalTableListFilterList)Activator.CreateInstance(toCopy.Filters.GetType(), toCopy.Filters) : null;
        }

        #endregion Constructors


        #region Methods

        /// <summary>
        /// Initialize fields (with default values).
        /// </summary>
        public override void Initialize()
        {
            // The MSearchCriteria defaults are applied first.
            base.Initialize();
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
