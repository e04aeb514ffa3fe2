/*
 * A plain subtype of MWFEventLogDetail with no added properties. Its copy constructor delegates to
 * the base, and the extra step in Initialize is empty.
 */
using System;
using Newtonsoft.Json;

namespace LanvaLio.Messages {

    [Serializable]
    public class MWFEventLogDetailRetry : MWFEventLogDetail {
	    public MWFEventLogDetailRetry() {
		    InitializeSpecificFields();
	    }

	    public MWFEventLogDetailRetry(MWFEventLogDetailRetry toCopy) : base(toCopy) {
			
	    }

	    public override void Initialize() {
		    base.Initialize();
		    InitializeSpecificFields();
	    }

	    private void InitializeSpecificFields() {
		    
	    }    
    }
}
