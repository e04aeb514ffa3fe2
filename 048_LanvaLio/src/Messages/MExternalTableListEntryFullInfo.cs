using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace LanvaLio.Messages
{
    /// <summary>
    /// Class MExternalTableListEntryFullInfo
    /// </summary>
    [Serializable]
    public class MExternalTableListEntryFullInfo : MExternalTableListEntryData
    {
        #region Properties

        /// <summary>
        /// List of external table list value entries
        /// </summary>
        [JsonProperty(PropertyName = "columns")]
        public IList<MExternalTableListValueEntryData> Columns { get; set; } = new List<MExternalTableListValueEntryData>();

        #endregion

        /// <summary>
        /// Adds the per-column values of the entry. Columns starts empty, not null.
        /// </summary>
        public MExternalTableListEntryFullInfo()
        {
            InitializeSpecificFields();

            //----------------------
            // Custom construction
            //----------------------
            //----------------------
        }

        /// <summary>
        /// Base members are copied first. Then the column list is a new list whose elements are
        /// shared with the source.
        /// </summary>
        public MExternalTableListEntryFullInfo(MExternalTableListEntryFullInfo toCopy) : base(toCopy)
        {
            // Copy construct members
            Columns = new List<MExternalTableListValueEntryData>(toCopy.Columns);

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
