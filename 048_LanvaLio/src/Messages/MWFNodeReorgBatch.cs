/*
 * Marks a reorganize-batch workflow node that adds no fields of its own: both constructors and
 * Initialize defer to MWFNode, and the local initialization step is empty.
 */
using LanvaLio.Enums;
using Newtonsoft.Json;
using System;

namespace LanvaLio.Messages
{
    [Serializable()]
    public class MWFNodeReorgBatch : MWFNode
    {
        public MWFNodeReorgBatch() {
            InitializeSpecificFields();
        }


        public MWFNodeReorgBatch(MWFNodeReorgBatch toCopy)
            : base(toCopy)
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

    }	// end of MWFNodeReorgBatch	
}
