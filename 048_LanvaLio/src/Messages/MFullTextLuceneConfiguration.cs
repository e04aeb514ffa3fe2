/*
 * Adds an index store string, a hit cap and a leading-wildcard flag to the base full-text
 * settings.
 */
using System;

namespace LanvaLio.Messages
{
    [Serializable()]
    public class MFullTextLuceneConfiguration : MFullTextConfiguration
    {
        public MFullTextLuceneConfiguration()
        {
            InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        public MFullTextLuceneConfiguration(MFullTextLuceneConfiguration toCopy) : base(toCopy)
        {
            // Engine and display fields come from base(toCopy); this copies the three members of
            // this class.
            IndexStore = toCopy.IndexStore;
            MaxHits = toCopy.MaxHits;
            AllowsLeadingWildcard = toCopy.AllowsLeadingWildcard;
        }

        [Newtonsoft.Json.JsonProperty(PropertyName = "indexStore")]
        public string IndexStore { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "maxHits")]
        public int MaxHits { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "allowsLeadingWildcard")]
        public bool AllowsLeadingWildcard { get; set; }

        public override void Initialize()
        {
            base.Initialize();
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
            // The default constructor runs the base defaults and then this, so a new object has
            // MaxHits 1500 and no leading wildcards; Initialize reapplies both values but leaves
            // IndexStore as it is.
            MaxHits = 1500;
            AllowsLeadingWildcard = false;
        }
    }
}
