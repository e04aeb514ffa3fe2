using System;
using Newtonsoft.Json;

namespace LanvaLio.Messages
{
    /// <summary>
    /// Search filter allowing to filter the result based on their retention information
    /// </summary>
    [Serializable]
    public class MDCObjectSearchFilterOnRetention
        : MDCObjectSearchFilterBase
    {
        #region Constructors

        /// <summary>
        /// Default constructor
        /// </summary>
        public MDCObjectSearchFilterOnRetention()
        {
            InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="toCopy">Object to copy.</param>
        public MDCObjectSearchFilterOnRetention(MDCObjectSearchFilterOnRetention toCopy)
            : base(toCopy)
        {
            // Each MCode is cloned through its runtime type's copy constructor, so the copy shares
            // no reference with the source.
            RetentionDefinition = toCopy.RetentionDefinition != null ? Activator.CreateInstance(toCopy.RetentionDefinition.GetType(), toCopy.RetentionDefinition) as MCode : null;
            MinExpirationDate = toCopy.MinExpirationDate;
            MaxExpirationDate = toCopy.MaxExpirationDate;
            HoldMode = toCopy.HoldMode;
            ShowExpired = toCopy.ShowExpired;
        }

        #endregion

        #region Public attributes

        /// <summary>
        /// MCode
        /// </summary>
        [JsonProperty(PropertyName = "retentionDefinition")]
        public MCode RetentionDefinition { get; set; }

        /// <summary>
        /// The minimum retention expiration date (included).
        /// </summary>
        [JsonProperty(PropertyName = "minExpirationDate")]
        public DateTime? MinExpirationDate { get; set; }

        /// <summary>
        /// The maximum retention expiration date (included).
        /// </summary>
        [JsonProperty(PropertyName = "maxExpirationDate")]
        public DateTime? MaxExpirationDate { get; set; }

        /// <summary>
        /// EDCObjectSearchFilterRetentionHoldMode
        /// </summary>
        [JsonProperty(PropertyName = "holdMode")]
        public EDCObjectSearchFilterRetentionHoldMode HoldMode { get; set; }

        /// <summary>
        /// True to filter the expired objects.
        /// </summary>
        [JsonProperty(PropertyName = "showExpired")]
        public Boolean ShowExpired { get; set; }
        #endregion

        #region Public methods
        
        /// <summary>
        /// Default initialization method.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            InitializeSpecificFields();
        }
        
        /// <summary>
        /// Simplifies the current search filter. Basically if it does not contain any actual
        /// filtering, null is returned.
        /// </summary>
        public override MDCObjectSearchFilterBase ComputeSimplifiedCopy()
        {
            // This filter is never reduced to null, even when every criterion is unset.
            // ShowExpired is carried over along with the other criteria.
            return new MDCObjectSearchFilterOnRetention()
            {
                RetentionDefinition = RetentionDefinition,
                MinExpirationDate = MinExpirationDate,
                MaxExpirationDate = MaxExpirationDate,
                HoldMode = HoldMode,
                ShowExpired = ShowExpired
            };
        }

        #endregion

        #region Private methods
        /// <summary>
        /// Method to initialize specific fields.
        /// </summary>
        private void InitializeSpecificFields()
        {
            // All is the hold mode used when none is chosen, and expired objects stay hidden
            // unless ShowExpired is set.
            HoldMode = EDCObjectSearchFilterRetentionHoldMode.All;
            ShowExpired = false;
        }
        #endregion
    }
}
