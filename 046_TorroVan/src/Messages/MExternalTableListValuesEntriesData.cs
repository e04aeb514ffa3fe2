using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
    /// <summary>
    /// List of columns for an entry.
    /// </summary>
    [Serializable]
    public class MExternalTableListValuesEntriesData : TorroVan.LowLevel.IMessage
    {
        #region Fields

        /// <summary>
        /// The entries.
        /// </summary>
        [JsonProperty("entries")]
        public IList<MExternalTableListValueEntryData> Entries = new List<MExternalTableListValueEntryData>();

        #endregion Fields


        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        public MExternalTableListValuesEntriesData()
        {
            // The entry list starts empty, never null.
            InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        public MExternalTableListValuesEntriesData(MExternalTableListValuesEntriesData toCopy)
        {
            // This is a new list holding the same entry instances as the source.
            Entries = new List<MExternalTableListValueEntryData>(toCopy.Entries);
        }

        #endregion Constructors


        #region Methods

        /// <summary>
        /// Initialize fields (with default values).
        /// </summary>
        public virtual void Initialize()
        {
            // Initialize leaves the entries as they are.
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
