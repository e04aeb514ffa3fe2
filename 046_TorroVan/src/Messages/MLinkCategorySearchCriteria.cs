/*
 * Carries the filters and sort-column choices for searching link categories: three substring
 * filters on code, description and inverse description, and three object-type codes. The three
 * sort-column constants must stay declared above ALL_SORTING_SORTCOLUMN, because static field
 * initializers run in textual order; moved below it, the array would be filled with nulls. The
 * copy constructor lets the base class copy inherited fields first, then copies its own, and
 * Initialize keeps the same base-first order.
 */
using TorroVan.LowLevel;
using Newtonsoft.Json;
using System;

#pragma warning disable 1574

namespace TorroVan.Messages
{
    [Serializable]
    public class MLinkCategorySearchCriteria : MSearchCriteria
    {
        /// <summary>
        /// The possible values for the property SortColumn.
        /// </summary>
        public static readonly string SORTING_SORTCOLUMN_CODE = "CODE";
        public static readonly string SORTING_SORTCOLUMN_DESCRIPTION = "DESCRIPTION";
        public static readonly string SORTING_SORTCOLUMN_INVERSE_DESCRIPTION = "INVERSE_DESCRIPTION";
        /// <summary>
        /// The possible values for the property SortColumn as a collection.
        /// </summary>
        public static readonly string[] ALL_SORTING_SORTCOLUMN = 
            new string[] {
                SORTING_SORTCOLUMN_CODE,
      SORTING_SORTCOLUMN_DESCRIPTION,
      SORTING_SORTCOLUMN_INVERSE_DESCRIPTION
            };
        /// <summary>
        /// Instantiates the object MLinkCategorySearchCriteria with default values.
        /// </summary>
        public MLinkCategorySearchCriteria()
        {
         InitializeSpecificFields();
        }
        /// <summary>
        /// Copy constructor for the object MLinkCategorySearchCriteria.
        /// </summary>
        /// <param name="toCopy">The object from which to copy all data.</param>
        public MLinkCategorySearchCriteria(MLinkCategorySearchCriteria toCopy)
            : base(toCopy)
        {

            this.CodeContaining = toCopy.CodeContaining;
            this.DescriptionContaining = toCopy.DescriptionContaining;
            this.InverseDescriptionContaining = toCopy.InverseDescriptionContaining;
            // Activator.CreateInstance builds a new object of the code's runtime type by calling
            // that type's constructor that accepts the source, so a subclass of MCode stays that
            // subclass in the copy. The runtime type needs such a constructor, or the call throws.
            // A null code is kept null rather than cloned.
            this.AllowedFromObjectType = toCopy.AllowedFromObjectType == null ? null : (MCode)System.Activator.CreateInstance(toCopy.AllowedFromObjectType.GetType(), toCopy.AllowedFromObjectType);
            this.AllowedToObjectType = toCopy.AllowedToObjectType == null ? null : (MCode)System.Activator.CreateInstance(toCopy.AllowedToObjectType.GetType(), toCopy.AllowedToObjectType);
            this.ConcerningObjectType = toCopy.ConcerningObjectType == null ? null : (MCode)System.Activator.CreateInstance(toCopy.ConcerningObjectType.GetType(), toCopy.ConcerningObjectType);
        }
        [JsonProperty(PropertyName = "codeContaining")]
        public string CodeContaining;

        [JsonProperty(PropertyName = "descriptionContaining")]
        public string DescriptionContaining;

        [JsonProperty(PropertyName = "inverseDescriptionContaining")]
        public string InverseDescriptionContaining;

        [JsonProperty(PropertyName = "allowedFromObjectType")]
        public MCode AllowedFromObjectType;

        [JsonProperty(PropertyName = "allowedToObjectType")]
        public MCode AllowedToObjectType;

        [JsonProperty(PropertyName = "concerningObjectType")]
        public MCode ConcerningObjectType;

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        public override void Initialize()
        {
            // The base reset runs before this class's own, so inherited defaults are settled
            // first; the private InitializeSpecificFields here is empty and touches no field.
            base.Initialize();
         InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
    }
}
