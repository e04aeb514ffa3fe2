/*
 * Records what an object update changed, as a logging detail: base properties, index card changes,
 * saved query data and security changes, each optional. The copy constructor hands the base fields
 * to MLoggingDetail and clones each present detail through its runtime type's copy constructor,
 * leaving null ones null. This class adds no defaults, so Initialize only runs the base reset.
 */
using System;
using Newtonsoft.Json;

namespace LanvaLio.Messages
{
    [Serializable()]
    public class MDCObjectUpdateLogInfo : MLoggingDetail
    {
        public MDCObjectUpdateLogInfo()
        {
            this.InitializeSpecificFields();
        }

        public MDCObjectUpdateLogInfo(MDCObjectUpdateLogInfo toCopy)
            : base(toCopy)
        {
            // Activator.CreateInstance picks the constructor of the actual subclass that takes the
            // source object; if that type has no such public constructor, the copy throws
            // MissingMethodException.
            if (toCopy.BasePropertiesUpdated != null)
                this.BasePropertiesUpdated = (MDCObjectBasePropertiesLogInfo)Activator.CreateInstance(toCopy.BasePropertiesUpdated.GetType(), toCopy.BasePropertiesUpdated);
            else
                this.BasePropertiesUpdated = null;
            if (toCopy.IndexCardChanges != null)
                this.IndexCardChanges = (MIndexCardChangeInfo)Activator.CreateInstance(toCopy.IndexCardChanges.GetType(), toCopy.IndexCardChanges);
            else
                this.IndexCardChanges = null;
            if (toCopy.SavedQueryData != null)
                this.SavedQueryData = (MDCObjectUnifiedSearchCriteria)Activator.CreateInstance(toCopy.SavedQueryData.GetType(), toCopy.SavedQueryData);
            else
                this.SavedQueryData = null;
            if (toCopy.SecurityChanges != null)
                this.SecurityChanges = (MDCObjectSecurityChangeLogInfo)Activator.CreateInstance(toCopy.SecurityChanges.GetType(), toCopy.SecurityChanges);
            else
                this.SecurityChanges = null;
        }

        #region public BasePropertiesUpdated {get;set;}
        [JsonProperty(PropertyName = "basePropertiesUpdated")]
        public MDCObjectBasePropertiesLogInfo BasePropertiesUpdated { get; set; }
        #endregion

        #region public IndexCardChanges {get;set;}
        [JsonProperty(PropertyName = "indexCardChanges")]
        public MIndexCardChangeInfo IndexCardChanges { get; set; }
        #endregion

        #region public SavedQueryData {get;set;}
        [JsonProperty(PropertyName = "savedQueryData")]
        public MDCObjectUnifiedSearchCriteria SavedQueryData { get; set; }
        #endregion

        #region public SecurityChanges {get;set;}
        [JsonProperty(PropertyName = "securityChanges")]
        public MDCObjectSecurityChangeLogInfo SecurityChanges { get; set; }
        #endregion

        public override void Initialize()
        {
            base.Initialize();
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Empty, so new instances have all four details null, and Initialize does not clear
        /// details that were already set.
        /// </summary>
        private void InitializeSpecificFields()
        {
        }
    }
}
