using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace LanvaLio.Messages
{
    /// <summary>
    /// One combination of expression filters. Its list starts empty, not null.
    /// </summary>
    [Serializable]
    public class MExternalTableListFilters : IMessage
    {
        #region Properties

        /// <summary>
        /// External table list fitlers
        /// </summary>
        [JsonProperty(PropertyName = "filters")]
        public IList<MExternalTableListFilter> Filters { get; set; } = new List<MExternalTableListFilter>();

        #endregion

        /// <summary>
        /// Construction only sets the empty list through the property initializer.
        /// </summary>
        public MExternalTableListFilters()
        {
            InitializeSpecificFields();

            //----------------------
            // Custom construction
            //----------------------

            //----------------------
        }

        /// <summary>
        /// New list over the same filter instances. A null source list throws.
        /// </summary>
        public MExternalTableListFilters(MExternalTableListFilters toCopy)
        {
            // Copy construct members
            Filters = new List<MExternalTableListFilter>(toCopy.Filters);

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

            // Re-applies defaults; none are defined.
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
