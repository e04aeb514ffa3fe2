/*
 * Workflow node that adds its own list of actions to the shared MWFNode fields; construction and
 * Initialize run the MWFNode steps first, then this class's (empty) defaults.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace LanvaLio.Messages
{
    [Serializable]
    public class MWFNodeAction : MWFNode
    {
        public MWFNodeAction() : base()
        {
            InitializeSpecificFields();
        }

        public MWFNodeAction(MWFNodeAction toCopy) : base(toCopy)
        {
            // Copies the list but not its items, so both nodes share the same MAction objects.
            Actions = new List<MAction>(toCopy.Actions);
        }

        [JsonProperty(PropertyName = "actions")]
        public IList<MAction> Actions { get; set; } = new List<MAction>();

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
