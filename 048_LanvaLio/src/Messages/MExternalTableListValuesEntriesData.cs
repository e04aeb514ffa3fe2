using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace LanvaLio.Messages
{
    /// <summary>
    /// A list of column values. It starts empty, not null.
    /// </summary>
    [Serializable]
    public class MExternalTableListValuesEntriesData : IMessage
    {
        #region Properties

        /// <summary>
        /// List of values
        /// </summary>
        [JsonProperty(PropertyName = "entries")]
        public IList<MExternalTableListValueEntryData> Entries { get; set; } = new List<MExternalTableListValueEntryData>();

        #endregion

        /// <summary>
        /// Construction only sets the empty list through the property initializer.
        /// </summary>
        public MExternalTableListValuesEntriesData()
        {
            InitializeSpecificFields();

            //----------------------
            // Custom construction
            //----------------------

            //----------------------
        }

        /// <summary>
        /// New list over the same entry objects. A null source list throws.
        /// </summary>
        public MExternalTableListValuesEntriesData(MExternalTableListValuesEntriesData toCopy)
        {
            // Copy construct members
            Entries = new List<MExternalTableListValueEntryData>(toCopy.Entries);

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
