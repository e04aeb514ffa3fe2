/*
 * Adds no criteria of its own to MSearchCriteria; the copy constructor relies wholly on the base
 * copy, and Initialize runs the base defaults followed by an empty local step.
 */
using LanvaLio.Enums;
using Newtonsoft.Json;
using System;

namespace LanvaLio.Messages
{
    [Serializable()]
    public class MWFNodeSearchCriteria : MSearchCriteria
    {
        public MWFNodeSearchCriteria() {
            InitializeSpecificFields();
        }


        public MWFNodeSearchCriteria(MWFNodeSearchCriteria toCopy)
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

    }	// end of MWFNodeSearchCriteria	
}
