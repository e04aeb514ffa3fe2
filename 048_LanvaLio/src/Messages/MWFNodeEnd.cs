/*
 * Workflow node adding nothing to MWFNode; its sdstype value, taken from the class name, is what
 * distinguishes it from other node kinds.
 */
using Newtonsoft.Json;
using System;

namespace LanvaLio.Messages
{
    [Serializable]
    public class MWFNodeEnd : MWFNode
    {
        public MWFNodeEnd() : base()
        {
            InitializeSpecificFields();
        }

        public MWFNodeEnd(MWFNodeEnd toCopy) : base(toCopy)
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
