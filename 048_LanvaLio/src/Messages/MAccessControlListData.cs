using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace LanvaLio.Messages
{
    /// <summary>
    /// The updatable part of an access control list: its entries.
    /// </summary>
    [Serializable]
    public class MAccessControlListData : IMessage
    {
        public MAccessControlListData()
        {
            InitializeSpecificFields();
        }

        /// <summary>
        /// Each entry is copied through its runtime type.
        /// </summary>
        public MAccessControlListData(MAccessControlListData toCopy)
        {
            Entries = toCopy.Entries?.Select(e => (MAccessControlListEntryData)Activator.CreateInstance(e.GetType(), e)).ToList();
        }

        [JsonProperty(PropertyName = "entries")]
        public IList<MAccessControlListEntryData> Entries { get; set; } = new List<MAccessControlListEntryData>();

        public virtual void Initialize()
        {
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
    }
}
