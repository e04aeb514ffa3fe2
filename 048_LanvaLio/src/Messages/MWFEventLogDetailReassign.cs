/*
 * An event-log detail recording the code stored under newOperator. The copy constructor duplicates
 * that code object instead of sharing it.
 */
using System;
using Newtonsoft.Json;

namespace LanvaLio.Messages {

    [Serializable]
    public class MWFEventLogDetailReassign : MWFEventLogDetail {
	    [JsonProperty(PropertyName = "newOperator")]
	    public MCode NewOperator { get; set; }

	    public MWFEventLogDetailReassign() {
		    InitializeSpecificFields();
	    }

	    public MWFEventLogDetailReassign(MWFEventLogDetailReassign toCopy) : base(toCopy) {
		    // Builds a new MCode of the same runtime type from the original. A null code stays
		    // null.
		    NewOperator = toCopy.NewOperator != null ? (MCode)Activator.CreateInstance(toCopy.NewOperator.GetType(), toCopy.NewOperator) : null;
	    }
	    public override void Initialize() {
		    base.Initialize();
		    InitializeSpecificFields();
	    }

	    private void InitializeSpecificFields() {
	    }    
    }
}
