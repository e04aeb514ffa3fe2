using System;
using System.Collections.Generic;

namespace LanvaLio.Messages
{
    /// <summary>
    /// Search filter allowing to search on the object type
    /// </summary>
    [Serializable]
    public class MDCObjectSearchFilterOnObjectType
        : MDCObjectSearchFilterGroup
    {
        #region Constructors

        /// <summary>
        /// Default constructor
        /// </summary>
        public MDCObjectSearchFilterOnObjectType()
        {
            InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="toCopy">Object to copy.</param>
        public MDCObjectSearchFilterOnObjectType(MDCObjectSearchFilterOnObjectType toCopy)
            : base(toCopy)
        {
        }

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
            // The list is sized to the current filter count, the most entries that can survive
            // simplification.
            List<MDCObjectSearchFilterBase> filters = new List<MDCObjectSearchFilterBase>(Filters.Count);
            foreach (MDCObjectSearchFilterBase filter in Filters)
            {
                // Each child is simplified on its own, and a child that reduces to null is dropped
                // rather than kept as an empty entry.
                MDCObjectSearchFilterBase newFilter = filter.ComputeSimplifiedCopy();
                if(newFilter != null)
                {
                    filters.Add(newFilter);
                }
            }

            // With no child left, the whole group carries no filtering, so null tells the caller
            // to drop this filter from its parent.
            if (filters.Count == 0)
            {
                return null;
            }

            // The copy keeps only Operator and the surviving children; other base fields keep
            // their defaults from the new instance.
            return new MDCObjectSearchFilterOnObjectType()
            {
                Operator = Operator,
                Filters = filters
            };
        }

        #endregion

        #region Private methods
        /// <summary>
        /// Empty initialization method.
        /// </summary>
        private void InitializeSpecificFields()
        {
            
        }
        #endregion
    }
}
