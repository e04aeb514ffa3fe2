using TorroVan.LowLevel;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace TorroVan.Messages
{
    /// <summary>
    /// Messages list entry with additional information.
    /// </summary>
    [Serializable]
    public class MExternalTableListEntryFullInfo : MExternalTableListEntryData
    {
        #region Public attributes

        /// <summary>
        /// The list of the columns for this particular row.
        /// </summary>
        [JsonProperty("columns")]
        public IList<MExternalTableListValueEntryData> Columns = new List<MExternalTableListValueEntryData>();

        #endregion Public attributes


        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        public MExternalTableListEntryFullInfo()
        {
            // The base constructor runs first, so the row fields start out the same as in
            // MExternalTableListEntryData.
            InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        public MExternalTableListEntryFullInfo(MExternalTableListEntryFullInfo toCopy)
            : base(toCopy)
        {
            // The column list is new, but each column entry in it is shared with the source.
            Columns = new List<MExternalTableListValueEntryData>(toCopy.Columns);
        }

        #endregion Constructors


        #region Methods

        /// <summary>
        /// Initialize fields (with default values).
        /// </summary>
        public override void Initialize()
        {
            // The row's defaults are applied first, then this class's own.
            base.Initialize();
            InitializeSpecificFields();
        }

        /// <summary>
        /// Initialize fields (with default values).
        /// </summary>
        private void InitializeSpecificFields()
        {
        }

        #endregion Methods
    }
}
