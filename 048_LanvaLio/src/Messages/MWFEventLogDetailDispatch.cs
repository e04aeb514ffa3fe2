/*
 * An event-log detail holding the workflow-execution references listed under workflowExecutions.
 * The list is initialized empty, so callers can add to it without a null check.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace LanvaLio.Messages {

    [Serializable]
    public class MWFEventLogDetailDispatch : MWFEventLogDetail {
	    [JsonProperty(PropertyName = "workflowExecutions")]
        public IList<MEventLogReferenceWorkflowExecution> WorkflowExecutions { get; set; } = new List<MEventLogReferenceWorkflowExecution>();

	    public MWFEventLogDetailDispatch() {
		    InitializeSpecificFields();
	    }

	    public MWFEventLogDetailDispatch(MWFEventLogDetailDispatch toCopy) : base(toCopy) {
		    // Builds a new list over the same element objects. A null list on the source makes the
		    // List constructor throw.
		    WorkflowExecutions = new List<MEventLogReferenceWorkflowExecution>(toCopy.WorkflowExecutions);
	    }
	    public override void Initialize() {
		    base.Initialize();
		    InitializeSpecificFields();
	    }

	    private void InitializeSpecificFields() {
	    }    
    }
}
