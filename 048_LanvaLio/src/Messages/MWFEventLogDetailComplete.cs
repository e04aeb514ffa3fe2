/*
 * A marker subtype of MWFEventLogDetail with no extra fields. Copying and Initialize go through
 * the base class alone, because the local initialization hook does nothing.
 */
using System;
using Newtonsoft.Json;

namespace LanvaLio.Messages {

    [Serializable]
    public class MWFEventLogDetailComplete : MWFEventLogDetail {
	    public override void Initialize() {
		    base.Initialize();
		    InitializeSpecificFields();
	    }

	    public MWFEventLogDetailComplete() {
		    InitializeSpecificFields();
	    }
	    
	    public MWFEventLogDetailComplete(MWFEventLogDetailComplete toCopy) : base(toCopy) {
			
	    }
	    private void InitializeSpecificFields() {
	    }    
    }
}
