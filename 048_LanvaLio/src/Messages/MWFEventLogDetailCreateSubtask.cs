/*
 * An event-log detail naming one subtask reference plus a LockParent flag. The copy constructor
 * duplicates the subtask object instead of sharing it.
 */
using System;
using Newtonsoft.Json;

namespace LanvaLio.Messages {

    [Serializable]
    public class MWFEventLogDetailCreateSubtask : MWFEventLogDetail {
	    [JsonProperty(PropertyName = "subtask")]
	    public MEventLogReferenceTask Subtask { get; set; }

	    [JsonProperty(PropertyName = "lockParent", Required = Required.Default)]
	    public bool LockParent { get; set; }

	    public MWFEventLogDetailCreateSubtask() {
		    InitializeSpecificFields();
	    }

	    public MWFEventLogDetailCreateSubtask(MWFEventLogDetailCreateSubtask toCopy) : base(toCopy) {
		    // Activator calls the constructor of the subtask's runtime type that takes the
		    // original, so a derived reference keeps its type. A null subtask stays null.
		    Subtask = toCopy.Subtask != null ? (MEventLogReferenceTask)Activator.CreateInstance(toCopy.Subtask.GetType(), toCopy.Subtask) : null;
		    LockParent = toCopy.LockParent;
	    }
	    public override void Initialize() {
		    base.Initialize();
		    InitializeSpecificFields();
	    }

	    private void InitializeSpecificFields() {
	    }    
    }
}
