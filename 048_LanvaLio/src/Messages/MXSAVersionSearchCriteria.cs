/*
 * Search criteria for versions, filtering by the current flag and by name, with the sort column
 * codes accepted for them.
 */
using Newtonsoft.Json;
using System;

namespace LanvaLio.Messages
{
    [Serializable()]
    public class MXSAVersionSearchCriteria : MSearchCriteria
    {
        public MXSAVersionSearchCriteria()
        {
            InitializeSpecificFields();
        }
        public MXSAVersionSearchCriteria(MXSAVersionSearchCriteria toCopy) : base(toCopy)
        {
            Current = toCopy.Current;
            Name = toCopy.Name;
        }
        /// <summary>
        /// Nullable, unlike Current on MXSAVersionInfo, so a criteria object can leave it unset.
        /// </summary>
        [JsonProperty(PropertyName = "current")]
        public bool? Current { get; set; }
        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }

        /// <summary>
        /// Column codes sent for sorting; CRDATE is also the creation date code in
        /// MXServiceApplicationSearchCriteria.
        /// </summary>
        public static class SortingSortColumn
        {
            public const string Id = "ID";
            public const string CreationDate = "CRDATE";
        }
        public override void Initialize()
        {
            base.Initialize();
            InitializeSpecificFields();
        }
        private void InitializeSpecificFields()
        {
        }

    }
}
