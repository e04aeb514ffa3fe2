/*
 * Workflow node with no fields beyond MWFNode; its constructors and Initialize only defer to the
 * base, so only its type name, sent as sdstype, sets it apart.
 */
using Newtonsoft.Json;
using System;

namespace LanvaLio.Messages
{
    [Serializable]
    public class MWFNodeDisposeBatch : MWFNode
    {
        public MWFNodeDisposeBatch() : base()
        {
            InitializeSpecificFields();
        }

        public MWFNodeDisposeBatch(MWFNodeDisposeBatch toCopy) : base(toCopy)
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
