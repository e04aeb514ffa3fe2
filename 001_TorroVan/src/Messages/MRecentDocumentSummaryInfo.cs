/*
 * Adds no fields to MBaseSummaryInfo, so construction, copying and Initialize all defer to the
 * base class, whose work runs before the empty InitializeSpecificFields.
 */
using System;
using TorroVan.LowLevel;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
    [Serializable]
    public class MRecentDocumentSummaryInfo : MBaseSummaryInfo
    {


        public MRecentDocumentSummaryInfo() : base()
        {
            InitializeSpecificFields();
        }


        public MRecentDocumentSummaryInfo(MRecentDocumentSummaryInfo toCopy) : base(toCopy)
        {
        }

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
