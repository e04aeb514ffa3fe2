using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace LanvaLio.Messages
{
    /// <summary>
    /// The full table description plus its entries. Entries starts empty, not null.
    /// </summary>
    [Serializable]
    public class MExternalTableListFullInfo : MExternalTableListInfo
    {
        #region Properties

        /// <summary>
        /// List of external table list entries
        /// </summary>
        [JsonProperty(PropertyName = "entries")]
        public IList<MExternalTableListEntryData> Entries { get; set; } = new List<MExternalTableListEntryData>();

        #endregion

        /// <summary>
        /// The base chain runs first: the table data defaults set both flags to true, then the
        /// create and info layers run. This layer adds nothing.
        /// </summary>
        public MExternalTableListFullInfo()
        {
            InitializeSpecificFields();

            //----------------------
            // Custom construction
            //----------------------

            //----------------------
        }

        /// <summary>
        /// Copies the whole base chain first. Entries becomes a new list that shares the entry
        /// objects with the source.
        /// </summary>
        public MExternalTableListFullInfo(MExternalTableListFullInfo toCopy) : base(toCopy)
        {
            // Copy construct members
            Entries = new List<MExternalTableListEntryData>(toCopy.Entries);

            //----------------------
            // Copy construction
            //----------------------

            //----------------------
        }

        #region Methods

        /// <summary>
        /// Used to initialize optional properties
        /// </summary>
        public override void Initialize()
        {
            // Runs every base initializer, so Initialize resets the base flags to true.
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
