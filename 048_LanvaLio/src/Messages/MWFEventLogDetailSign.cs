/*
 * An event-log detail holding signed-object references under signedObjects. It starts as an empty
 * list, which the copy constructor replaces with a fresh list.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace LanvaLio.Messages {

    [Serializable]
    public class MWFEventLogDetailSign : MWFEventLogDetail {
	    [JsonProperty(PropertyName = "signedObjects")]
        public IList<MEventLogReferenceSignedObject> SignedObjects { get; set; } = new List<MEventLogReferenceSignedObject>();

	    public MWFEventLogDetailSign() {
		    InitializeSpecificFields();
	    }
	    public MWFEventLogDetailSign(MWFEventLogDetailSign toCopy) : base(toCopy) {
		    // Copies only the list; the reference objects inside are shared with the source
		    // detail.
		    SignedObjects = new List<MEventLogReferenceSignedObject>(toCopy.SignedObjects);
	    }

	    public override void Initialize() {
		    base.Initialize();
		    InitializeSpecificFields();
	    }

	    private void InitializeSpecificFields() {
	    }    
    }
}
