/*
 * Holds the criteria for a unified object search, adding to MSearchCriteria a polymorphic filter,
 * three lists (display fields, popup fields and sort options) and switches for versions, deleted,
 * replaced and LTA objects. The parameterless constructor and Initialize both end in
 * InitializeSpecificFields, so a new object and a reset one carry the same defaults, applied after
 * whatever the base class sets. The copy constructor clones the filter through its runtime type
 * but copies the three lists shallowly, so the copy and its source share their MCode and sort
 * option elements. Newtonsoft.Json maps each property to the camelCase name given in its
 * JsonProperty attribute.
 */
using LanvaLio.Enums;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace LanvaLio.Messages
{
    [Serializable()]
    public class MDCObjectUnifiedSearchCriteria : MSearchCriteria
    {
        public MDCObjectUnifiedSearchCriteria()
        {
            this.InitializeSpecificFields();
        }

        public MDCObjectUnifiedSearchCriteria(MDCObjectUnifiedSearchCriteria toCopy)
            :base(toCopy)
        {
            // Activator.CreateInstance calls the copy constructor of the filter's actual subclass,
            // so a derived filter stays derived in the copy; a subclass without a public
            // constructor taking its own type makes this throw MissingMethodException.
            if (toCopy.Filter != null)
                this.Filter = (MDCObjectSearchFilterBase)Activator.CreateInstance(toCopy.Filter.GetType(), toCopy.Filter);
            else
                this.Filter = null;
            // new List<T>(source) throws ArgumentNullException when the source is null, so these
            // three lists must be non-null on the object being copied; each new list holds the
            // same element references as the old one.
            this.FieldsToDisplay = new List<MCode>(toCopy.FieldsToDisplay);
            this.PopupFields = new List<MCode>(toCopy.PopupFields);
            this.SortOptions = new List<MDCObjectSortOption>(toCopy.SortOptions);
            this.FilterVersionsAndRenditions = toCopy.FilterVersionsAndRenditions;
            this.DeletedObjects = toCopy.DeletedObjects;
            this.ReplacedObjects = toCopy.ReplacedObjects;
            this.LtaObjects = toCopy.LtaObjects;
            this.PrepareDatabaseStatement = toCopy.PrepareDatabaseStatement;
            this.ShowDefaultCriteria = toCopy.ShowDefaultCriteria;
            this.IsLocked = toCopy.IsLocked;
        }

        #region public Filter {get;set;}
        [JsonProperty(PropertyName = "filter")]
        public MDCObjectSearchFilterBase Filter { get; set; }
        #endregion

        #region public FieldsToDisplay {get;set;}
        [JsonProperty(PropertyName = "fieldsToDisplay")]
        public IList<MCode> FieldsToDisplay { get; set; } = new List<MCode>();
        #endregion

        #region public PopupFields {get;set;}
        [JsonProperty(PropertyName = "popupFields")]
        public IList<MCode> PopupFields { get; set; } = new List<MCode>();
        #endregion

        #region public SortOptions {get;set;}
        [JsonProperty(PropertyName = "sortOptions")]
        public IList<MDCObjectSortOption> SortOptions { get; set; } = new List<MDCObjectSortOption>();
        #endregion

        #region public FilterVersionsAndRenditions {get;set;}
        [JsonProperty(PropertyName = "filterVersionsAndRenditions")]
        public bool FilterVersionsAndRenditions { get; set; }
        #endregion

        #region public DeletedObjects {get;set;}
        [JsonProperty(PropertyName = "deletedObjects")]
        public EDCObjectDeletedFilter DeletedObjects { get; set; }
        #endregion

        #region public ReplacedObjects {get;set;}
        [JsonProperty(PropertyName = "replacedObjects")]
        public EDCObjectReplacedObjectsSearchMode ReplacedObjects { get; set; }
        #endregion

        #region public LtaObjects {get;set;}
        [JsonProperty(PropertyName = "ltaObjects")]
        public EDCObjectLtaObjectsSearchMode LtaObjects { get; set; }
        #endregion

        #region public PrepareDatabaseStatement {get;set;}
        [JsonProperty(PropertyName = "prepareDatabaseStatement")]
        public bool PrepareDatabaseStatement { get; set; }
        #endregion

        #region public ShowDefaultCriteria {get;set;}
        [JsonProperty(PropertyName = "showDefaultCriteria")]
        public bool ShowDefaultCriteria { get; set; }
        #endregion

        #region public IsLocked {get;set;}
        [JsonProperty(PropertyName = "isLocked")]
        public bool? IsLocked { get; set; }
        #endregion

        public override void Initialize()
        {
            base.Initialize();
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Sets scalar defaults only: Filter and the three lists are not touched, so Initialize on
        /// a used instance keeps its earlier filter, fields and sort options. IsLocked is set to
        /// false rather than left null, and the two true flags differ from the bool default, so
        /// these assignments matter for new instances too.
        /// </summary>
        private void InitializeSpecificFields()
        {
            this.FilterVersionsAndRenditions = true;
            this.DeletedObjects = EDCObjectDeletedFilter.NotLogicallyDeletedOnly;
            this.ReplacedObjects = EDCObjectReplacedObjectsSearchMode.All;
            this.LtaObjects = EDCObjectLtaObjectsSearchMode.All;
            this.PrepareDatabaseStatement = true;
            this.ShowDefaultCriteria = false;
            this.IsLocked = false;
        }
    }
}
