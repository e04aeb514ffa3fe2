/*
 * Adds nothing to MWFEventLogDetail. The copy constructor delegates wholly to the base, and
 * Initialize resets the base state before calling an empty local hook.
 */
using System;
using Newtonsoft.Json;

namespace LanvaLio.Messages {

    [Serializable]
    public class MWFEventLogDetailCreate : MWFEventLogDetail {
	    public override void Initialize() {
		    base.Initialize();
		    InitializeSpecificFields();
	    }

	    public MWFEventLogDetailCreate() {
		    InitializeSpecificFields();
	    }
	    public MWFEventLogDetailCreate(MWFEventLogDetailCreate toCopy) : base(toCopy) {
			
	    }

	    private void InitializeSpecificFields() {
	    }    
    }
}
