/*
 * An event-log detail pointing to two forms, one under workflowForm and one under objectForm,
 * either of which may be absent in JSON. The copy constructor duplicates each form separately
 * rather than sharing it.
 */
using System;
using Newtonsoft.Json;

namespace LanvaLio.Messages {

    [Serializable]
    public class MWFEventLogDetailFillFields : MWFEventLogDetail {
	    [JsonProperty(PropertyName = "workflowForm", Required = Required.Default)]
	    public MEventLogForm WorkflowForm { get; set; }

	    [JsonProperty(PropertyName = "objectForm", Required = Required.Default)]
	    public MEventLogForm ObjectForm { get; set; }

	    public MWFEventLogDetailFillFields() {
		    InitializeSpecificFields();
	    }

	    public MWFEventLogDetailFillFields(MWFEventLogDetailFillFields toCopy) : base(toCopy) {
		    // Each form is rebuilt through the constructor of its own runtime type that takes the
		    // original, so a derived form keeps its subtype. A null form stays null.
		    WorkflowForm = toCopy.WorkflowForm != null ? (MEventLogForm)Activator.CreateInstance(toCopy.WorkflowForm.GetType(), toCopy.WorkflowForm) : null;
		    ObjectForm = toCopy.ObjectForm != null ? (MEventLogForm)Activator.CreateInstance(toCopy.ObjectForm.GetType(), toCopy.ObjectForm) : null;
	    }
	    public override void Initialize() {
		    base.Initialize();
		    InitializeSpecificFields();
	    }

	    private void InitializeSpecificFields() {
	    }    
    }
}
