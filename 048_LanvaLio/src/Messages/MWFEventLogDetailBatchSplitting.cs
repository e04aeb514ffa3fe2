/*
 * A subtype of MWFEventLogDetail that adds no data. Its constructors and Initialize defer to the
 * base class, and the private field hook they call is empty.
 */
using System;
using Newtonsoft.Json;

namespace LanvaLio.Messages {

    [Serializable]
    public class MWFEventLogDetailBatchSplitting : MWFEventLogDetail {
	    public MWFEventLogDetailBatchSplitting() {
		    InitializeSpecificFields();
	    }

	    public MWFEventLogDetailBatchSplitting(MWFEventLogDetailBatchSplitting toCopy) : base(toCopy) {
			
	    }

	    public override void Initialize() {
		    base.Initialize();
		    InitializeSpecificFields();
	    }

	    private void InitializeSpecificFields() {
		    
	    }    
    }
}
