/*
 * Adds a list of synonym strings to a localized item. The list starts empty, and the copy
 * constructor copies it after the base class has copied its own part.
 */
using LanvaLio.Enums;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace LanvaLio.Messages
{
    /// <summary>
    /// Synonyms within a micro thesaurus
    /// </summary>
    [Serializable]
    public class MThesaurusSynonym : MLocalizedItem
    {

        /// <summary>
        /// Synonyms
        /// </summary>
        [JsonProperty(PropertyName = "synonyms")]
        public IList<string> Synonyms { get; set; } = new List<string>();

        public MThesaurusSynonym()
        {
            InitializeSpecificFields();
        }

        public MThesaurusSynonym(MThesaurusSynonym toCopy) : base(toCopy)
        {
            // The copy gets its own list, and strings are immutable, so the two objects cannot
            // change each other's values. A null source list throws ArgumentNullException.
            Synonyms = new List<string>(toCopy.Synonyms);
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
