/*
 * An event-log detail holding the document references listed under sentDocuments. The list starts
 * empty, and each copy gets a separate list object.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace LanvaLio.Messages {

    [Serializable]
    public class MWFEventLogDetailSendToDataIntegrity : MWFEventLogDetail {
	    [JsonProperty(PropertyName = "sentDocuments")]
        public IList<MEventLogReferenceSentToDataIntegrityObjects> SentDocuments { get; set; } = new List<MEventLogReferenceSentToDataIntegrityObjects>();

	    public MWFEventLogDetailSendToDataIntegrity() {
		    InitializeSpecificFields();
	    }

	    public MWFEventLogDetailSendToDataIntegrity(MWFEventLogDetailSendToDataIntegrity toCopy) : base(toCopy) {
		    // A shallow copy: adding or removing entries on the copy leaves the source list
		    // unchanged, but the entries themselves are shared objects.
		    SentDocuments = new List<MEventLogReferenceSentToDataIntegrityObjects>(toCopy.SentDocuments);
	    }
	    public override void Initialize() {
		    base.Initialize();
		    InitializeSpecificFields();
	    }

	    private void InitializeSpecificFields() {
	    }    
    }
}
