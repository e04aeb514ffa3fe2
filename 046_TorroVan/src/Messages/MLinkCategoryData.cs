/*
 * Holds the settings of a link category as a JSON message: tree-view flags for the forward and
 * inverse side, a directional and a constraint-free flag, localized descriptions for each
 * direction, and a list of rules. The default constructor gets three empty lists from the field
 * initializers and then sets all four flags to false. The copy constructor instead builds new
 * lists over the same elements. Initialize resets only the flags, so any descriptions or rules
 * added earlier stay in place.
 */
using TorroVan.LowLevel;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

#pragma warning disable 1574

namespace TorroVan.Messages
{
    [Serializable]
    public class MLinkCategoryData : IMessage
    {
        /// <summary>
        /// Instantiates the object MLinkCategoryData with default values.
        /// </summary>
        public MLinkCategoryData()
        {
         InitializeSpecificFields();
        }
        /// <summary>
        /// Copy constructor for the object MLinkCategoryData.
        /// </summary>
        /// <param name="toCopy">The object from which to copy all data.</param>
        public MLinkCategoryData(MLinkCategoryData toCopy)
        {

            // Each list is new, but its entries are the same MLocalizedDescription and
            // MLinkCategoryRule objects as in toCopy. Editing an entry therefore shows in both
            // objects, while adding or removing one affects only this copy. The List constructor
            // throws on a null source, so every list in toCopy must be non-null, as the field
            // initializers leave them.
            this.Descriptions = new System.Collections.Generic.List<MLocalizedDescription>(toCopy.Descriptions);
            this.InverseDescriptions = new System.Collections.Generic.List<MLocalizedDescription>(toCopy.InverseDescriptions);
            this.AppearsInTreeview = toCopy.AppearsInTreeview;
            this.InverseAppearsInTreeview = toCopy.InverseAppearsInTreeview;
            this.Directional = toCopy.Directional;
            this.ConstraintFree = toCopy.ConstraintFree;
            this.Rules = new System.Collections.Generic.List<MLinkCategoryRule>(toCopy.Rules);
        }
        [JsonProperty(PropertyName = "appearsInTreeview")]
        public bool AppearsInTreeview;
        [JsonProperty(PropertyName = "inverseAppearsInTreeview")]
        public bool InverseAppearsInTreeview;

        [JsonProperty(PropertyName = "directional")]
        public bool Directional;

        [JsonProperty(PropertyName = "constraintFree")]
        public bool ConstraintFree;

        [JsonProperty(PropertyName = "descriptions")]
        public System.Collections.Generic.IList<MLocalizedDescription> Descriptions = new System.Collections.Generic.List<MLocalizedDescription>();

        [JsonProperty(PropertyName = "inverseDescriptions")]
        public System.Collections.Generic.IList<MLocalizedDescription> InverseDescriptions = new System.Collections.Generic.List<MLocalizedDescription>();

        [JsonProperty(PropertyName = "rules")]
        public System.Collections.Generic.IList<MLinkCategoryRule> Rules = new System.Collections.Generic.List<MLinkCategoryRule>();

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        public virtual void Initialize()
        {
         InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {

            AppearsInTreeview = false;

            InverseAppearsInTreeview = false;

            Directional = false;

            ConstraintFree = false;
        }
    }
}
