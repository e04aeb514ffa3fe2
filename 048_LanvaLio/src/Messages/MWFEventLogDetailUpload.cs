/*
 * An event-log detail listing uploaded object references under uploadedObjects. It uses the same
 * reference type and copy pattern as MWFEventLogDetailCreateObject.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace LanvaLio.Messages {

    [Serializable]
    public class MWFEventLogDetailUpload : MWFEventLogDetail {
	    [JsonProperty(PropertyName = "uploadedObjects")]
        public IList<MEventLogReferenceDCObject> UploadedObjects { get; set; } = new List<MEventLogReferenceDCObject>();

	    public MWFEventLogDetailUpload() {
		    InitializeSpecificFields();
	    }

	    public MWFEventLogDetailUpload(MWFEventLogDetailUpload toCopy) : base(toCopy) {
		    // Builds a fresh list over the same elements, so the copy's list can change without
		    // touching the source.
		    UploadedObjects = new List<MEventLogReferenceDCObject>(toCopy.UploadedObjects);
	    }
	    public override void Initialize() {
		    base.Initialize();
		    InitializeSpecificFields();
	    }

	    private void InitializeSpecificFields() {
	    }    
    }
}
