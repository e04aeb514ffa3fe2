/*
 * Carries the changes for an update of one object: an optional revision number, base properties,
 * an index card with its update mode, saved query data, and separate security, retention and
 * versions update blocks. Every nested block is optional, and when present the copy constructor
 * clones it through its runtime type's own copy constructor. Copying therefore reaches down
 * through MDCObjectUnifiedSearchCriteria and MDCObjectVersionsDataUpdate into their nested data.
 * The only default is a Partial index card update mode, applied by both the parameterless
 * constructor and Initialize.
 */
using LanvaLio.Enums;
using Newtonsoft.Json;
using System;

namespace LanvaLio.Messages
{
    [Serializable()]
    public class MDCObjectUpdateData : IMessage
    {
        public MDCObjectUpdateData()
        {
            this.InitializeSpecificFields();
        }

        public MDCObjectUpdateData(MDCObjectUpdateData toCopy)
        {
            this.RevisionNumberCheck = toCopy.RevisionNumberCheck;
            // Each reference member is cloned with Activator.CreateInstance on its actual type,
            // which keeps subclasses intact and needs each such type to expose a public
            // constructor taking an instance of itself; a null member stays null instead of being
            // created.
            if (toCopy.Properties != null)
                this.Properties = (MDCObjectBaseProperties)Activator.CreateInstance(toCopy.Properties.GetType(), toCopy.Properties);
            else
                this.Properties = null;
            this.IndexCardUpdateMode = toCopy.IndexCardUpdateMode;
            if (toCopy.IndexCard != null)
                this.IndexCard = (MIndexCard)Activator.CreateInstance(toCopy.IndexCard.GetType(), toCopy.IndexCard);
            else
                this.IndexCard = null;
            // Cloning the saved query runs MDCObjectUnifiedSearchCriteria's copy constructor,
            // which needs that query's three list properties to be non-null.
            if (toCopy.SavedQueryData != null)
                this.SavedQueryData = (MDCObjectUnifiedSearchCriteria)Activator.CreateInstance(toCopy.SavedQueryData.GetType(), toCopy.SavedQueryData);
            else
                this.SavedQueryData = null;
            if (toCopy.SecurityData != null)
                this.SecurityData = (MDCObjectSecurityDataUpdate)Activator.CreateInstance(toCopy.SecurityData.GetType(), toCopy.SecurityData);
            else
                this.SecurityData = null;
            if (toCopy.RetentionData != null)
                this.RetentionData = (MDCObjectRetentionDataUpdate)Activator.CreateInstance(toCopy.RetentionData.GetType(), toCopy.RetentionData);
            else
                this.RetentionData = null;
            if (toCopy.VersionsData != null)
                this.VersionsData = (MDCObjectVersionsDataUpdate)Activator.CreateInstance(toCopy.VersionsData.GetType(), toCopy.VersionsData);
            else
                this.VersionsData = null;
        }

        #region public RevisionNumberCheck {get;set;}
        [JsonProperty(PropertyName = "revisionNumberCheck")]
        public long? RevisionNumberCheck { get; set; }
        #endregion

        #region public Properties {get;set;}
        [JsonProperty(PropertyName = "properties")]
        public MDCObjectBaseProperties Properties { get; set; }
        #endregion

        #region public IndexCardUpdateMode {get;set;}
        [JsonProperty(PropertyName = "indexCardUpdateMode")]
        public EIndexCardUpdateMode IndexCardUpdateMode { get; set; }
        #endregion

        #region public IndexCard {get;set;}
        [JsonProperty(PropertyName = "indexCard")]
        public MIndexCard IndexCard { get; set; }
        #endregion

        #region public SavedQueryData {get;set;}
        [JsonProperty(PropertyName = "savedQueryData")]
        public MDCObjectUnifiedSearchCriteria SavedQueryData { get; set; }
        #endregion

        #region public SecurityData {get;set;}
        [JsonProperty(PropertyName = "securityData")]
        public MDCObjectSecurityDataUpdate SecurityData { get; set; }
        #endregion

        #region public RetentionData {get;set;}
        [JsonProperty(PropertyName = "retentionData")]
        public MDCObjectRetentionDataUpdate RetentionData { get; set; }
        #endregion

        #region public VersionsData {get;set;}
        [JsonProperty(PropertyName = "versionsData")]
        public MDCObjectVersionsDataUpdate VersionsData { get; set; }
        #endregion

        /// <summary>
        /// Being virtual, it can be overridden by subclasses that call it first and then add their
        /// own defaults; it resets only IndexCardUpdateMode and leaves every nested block and
        /// RevisionNumberCheck as they are.
        /// </summary>
        public virtual void Initialize()
        {
            this.InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
            this.IndexCardUpdateMode = EIndexCardUpdateMode.Partial;
        }
    }
}
