using TorroVan.LowLevel;
using Newtonsoft.Json;
using System;

namespace TorroVan.Messages
{
    /// <summary>
    /// Class MUnreadObjectSummaryInfo
    /// </summary>
    [Serializable()]
    public class MUnreadObjectSummaryInfo : MBaseSummaryInfo
    {
        /// <summary>
        /// Creates a new instance of the class <see cref="MUnreadObjectSummaryInfo" />.
        /// </summary>
        public MUnreadObjectSummaryInfo()
        {
            // Initialize fields
            InitializeSpecificFields();
        }
        /// <summary>
        /// Creates a new instance of the class <see cref="MUnreadObjectSummaryInfo" />.
        /// </summary>
        public MUnreadObjectSummaryInfo(MUnreadObjectSummaryInfo toCopy)
            : base(toCopy)
        {
        }

        /// <summary>
        /// Initialize any internal field, also calling the parents Initialize method
        /// </summary>
        public override void Initialize()
        {
            // Initialize base class fields
            base.Initialize();
            // Initialize fields
            InitializeSpecificFields();
        }

        /// <summary>
        /// This adds no fields and no defaults, so the copy constructor leaves everything to the
        /// MBaseSummaryInfo copy constructor.
        /// </summary>
        private void InitializeSpecificFields()
        {
        }
        #region Properties
        #endregion
    }
}
