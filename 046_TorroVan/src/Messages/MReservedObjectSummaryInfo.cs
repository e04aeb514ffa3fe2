/*
 * Adds no fields to MBaseSummaryInfo; its constructors and Initialize only forward to the base
 * class.
 */
namespace TorroVan.Messages
{
    using TorroVan.LowLevel;
    using Newtonsoft.Json;
    using System;

    [Serializable()]
    public class MReservedObjectSummaryInfo : MBaseSummaryInfo
    {
        public MReservedObjectSummaryInfo()
        {
            this.InitializeSpecificFields();
        }

        public MReservedObjectSummaryInfo(MReservedObjectSummaryInfo toCopy)
            : base(toCopy)
        {
        }

        /// <summary>
        /// base.Initialize runs first so inherited fields are reset before this class's own step,
        /// which does nothing.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            this.InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
    }
}
