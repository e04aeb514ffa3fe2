/*
 * No fields are added to MWFEventLogDetail here. The private hook called from the parameterless
 * constructor and from Initialize is empty, and copying uses the base copy.
 */
using System;
using Newtonsoft.Json;

namespace LanvaLio.Messages {

    [Serializable]
    public class MWFEventLogDetailSendToXService : MWFEventLogDetail {
	    public MWFEventLogDetailSendToXService() {
		    InitializeSpecificFields();
	    }

	    public MWFEventLogDetailSendToXService(MWFEventLogDetailSendToXService toCopy) : base(toCopy) {
			
	    }

	    public override void Initialize() {
		    base.Initialize();
		    InitializeSpecificFields();
	    }

	    private void InitializeSpecificFields() {
		    
	    }    
    }
}
