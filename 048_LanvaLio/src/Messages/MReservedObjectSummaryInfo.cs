using System;

namespace LanvaLio.Messages
{
    /// <summary>
    /// Bean that provides summarized information about a shared object of a rendition settings.
    /// </summary>
    [Serializable]
    public class MReservedObjectSummaryInfo : MBaseSummaryInfo
    {
        /// <summary>
        /// Adds no fields of its own. All data and copying come from MBaseSummaryInfo.
        /// </summary>
        public MReservedObjectSummaryInfo()
        {
            InitializeSpecificFields();
        }

        /// <summary>
        /// Only the base fields are copied, because this class declares none.
        /// </summary>
        public MReservedObjectSummaryInfo(MReservedObjectSummaryInfo toCopy) : base(toCopy)
        {
        }

        #region Overidden Implementation

        /// <summary>
        /// Resets and initializes the fields in this class.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            InitializeSpecificFields();
        }

        #endregion

        private void InitializeSpecificFields()
        {
        }
    }
}
