/*
 * A subtype of MWFEventLogDetail that carries no fields beyond the base. Its empty hook makes
 * construction, copying and Initialize behave exactly as the base does.
 */
using System;
using Newtonsoft.Json;

namespace LanvaLio.Messages {

    [Serializable]
    public class MWFEventLogDetailIDRPoll : MWFEventLogDetail {
	    public MWFEventLogDetailIDRPoll() {
		    InitializeSpecificFields();
	    }

	    public MWFEventLogDetailIDRPoll(MWFEventLogDetailIDRPoll toCopy) : base(toCopy) {
			
	    }

	    public override void Initialize() {
		    base.Initialize();
		    InitializeSpecificFields();
	    }

	    private void InitializeSpecificFields() {
		    
	    }    
    }
}
