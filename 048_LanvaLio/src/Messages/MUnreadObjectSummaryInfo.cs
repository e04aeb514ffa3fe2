using LanvaLio.Enums;
using Newtonsoft.Json;
using System;

namespace LanvaLio.Messages
{
    /// <summary>
    /// Info summary of a business object to which the user has not yet read
    /// </summary>
    [Serializable]
    public class MUnreadObjectSummaryInfo : MBaseSummaryInfo
    {
        public MUnreadObjectSummaryInfo()
        {
            InitializeSpecificFields();
        }

        /// <summary>
        /// All state lives in MBaseSummaryInfo, so the copy is the base copy alone.
        /// </summary>
        public MUnreadObjectSummaryInfo(MUnreadObjectSummaryInfo toCopy) : base(toCopy)
        {
        }

        /// <summary>
        /// The base is reset; this class adds no fields of its own.
        /// </summary>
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
