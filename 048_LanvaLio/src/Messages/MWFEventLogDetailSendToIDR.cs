/*
 * An event-log detail type with no extra members. The parameterless constructor, the copy
 * constructor and Initialize all reduce to the base class's behaviour.
 */
using System;
using Newtonsoft.Json;

namespace LanvaLio.Messages {

    [Serializable]
    public class MWFEventLogDetailSendToIDR : MWFEventLogDetail {
	    public MWFEventLogDetailSendToIDR() {
		    InitializeSpecificFields();
	    }

	    public MWFEventLogDetailSendToIDR(MWFEventLogDetailSendToIDR toCopy) : base(toCopy) {
			
	    }

	    public override void Initialize() {
		    base.Initialize();
		    InitializeSpecificFields();
	    }

	    private void InitializeSpecificFields() {
		    
	    }    
    }
}
