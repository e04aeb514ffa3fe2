/*
 * An event-log detail listing object references under the JSON key createdObjects. The list starts
 * empty, so a detail read from JSON without that key still has a list to use.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace LanvaLio.Messages {

    [Serializable]
    public class MWFEventLogDetailCreateObject : MWFEventLogDetail {
	    [JsonProperty(PropertyName = "createdObjects")]
        public IList<MEventLogReferenceDCObject> CreatedObjects { get; set; } = new List<MEventLogReferenceDCObject>();

	    public MWFEventLogDetailCreateObject() {
		    InitializeSpecificFields();
	    }
	    public MWFEventLogDetailCreateObject(MWFEventLogDetailCreateObject toCopy) : base(toCopy) {
		    // Copies the list but not its elements, so both details share the same reference
		    // objects.
		    CreatedObjects = new List<MEventLogReferenceDCObject>(toCopy.CreatedObjects);
	    }
	    public override void Initialize() {
		    base.Initialize();
		    InitializeSpecificFields();
	    }

	    private void InitializeSpecificFields() {
	    }    
    }
}
