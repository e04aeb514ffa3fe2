using TorroVan.LowLevel;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace TorroVan.Messages
{
    /// <summary>
    /// Table list for local preferences, with name and label and also entries for this list.
    /// </summary>
    [Serializable]
    public class MExternalTableListFullInfo : MExternalTableListInfo
    {
        #region Fields

        /// <summary>
        /// The entries.
        /// </summary>
        [JsonProperty("entries")]
        public IList<MExternalTableListEntryData> Entries = new List<MExternalTableListEntryData>();

        #endregion Fields


        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        public MExternalTableListFullInfo()
        {
            // The base chain has already set UseCurrentDatabase and UseAscendingOrder to true
            // before this runs.
            InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        public MExternalTableListFullInfo(MExternalTableListFullInfo toCopy)
            : base(toCopy)
        {
            // The entry list is new, but its items are shared with the source.
            Entries = new List<MExternalTableListEntryData>(toCopy.Entries);
        }

        #endregion Constructors


        #region Methods

        /// <summary>
        /// Initialize fields (with default values).
        /// </summary>
        public override void Initialize()
        {
            // The whole base chain runs first, so the true defaults from MExternalTableListData
            // are applied again.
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
