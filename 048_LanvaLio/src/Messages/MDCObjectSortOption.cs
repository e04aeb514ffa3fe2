using System;
using Newtonsoft.Json;

namespace LanvaLio.Messages
{
    /// <summary>
    /// Sort option for MDC object search.
    /// </summary>
    [Serializable]
    public class MDCObjectSortOption
        : IMessage
    {
        #region Constructors

        /// <summary>
        /// Default constructor
        /// </summary>
        public MDCObjectSortOption()
        {
            InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="toCopy">Object to copy.</param>
        public MDCObjectSortOption(MDCObjectSortOption toCopy)
        {
            // Field is cloned through its runtime type's copy constructor; Mode and GroupBy are
            // value types.
            Field = toCopy.Field != null ? Activator.CreateInstance(toCopy.Field.GetType(), toCopy.Field) as MCode : null;
            Mode = toCopy.Mode;
            GroupBy = toCopy.GroupBy;
        }

        #endregion

        #region Public attributes
        
        /// <summary>
        /// MCode
        /// </summary>
        [JsonProperty(PropertyName = "field")]
        public MCode Field { get; set; }

        /// <summary>
        /// ESortDirection
        /// </summary>
        [JsonProperty(PropertyName = "mode")]
        public Enums.ESortDirection Mode { get; set; }

        /// <summary>
        /// Indicate that a sorting option shall be used to create a grouping but not a sorting.
        /// </summary>
        [JsonProperty(PropertyName = "groupBy")]
        public Boolean GroupBy { get; set; }
        #endregion

        #region Public methods
       
        /// <summary>
        /// Default initialization method.
        /// </summary>
        public virtual void Initialize()
        {
            InitializeSpecificFields();
        }
        
        #endregion

        #region Private methods
        /// <summary>
        /// Method to initialize specific fields.
        /// </summary>
        private void InitializeSpecificFields()
        {
            // Without a setting, the sort is ascending and applies as a real sort, not as
            // grouping.
            Mode = Enums.ESortDirection.Ascending;
            GroupBy = false;
        }
        #endregion
    }
}
