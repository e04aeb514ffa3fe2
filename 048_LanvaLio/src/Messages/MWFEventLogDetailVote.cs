/*
 * An event-log detail holding a boolean answer and an anonymity flag that defaults to true.
 */
using System;
using Newtonsoft.Json;

namespace LanvaLio.Messages {

    [Serializable]
    public class MWFEventLogDetailVote : MWFEventLogDetail {
	    [JsonProperty(PropertyName = "answer")]
	    public bool Answer { get; set; }

	    [JsonProperty(PropertyName = "isanonymous")]
	    public bool Isanonymous { get; set; }

	    public MWFEventLogDetailVote() {
		    InitializeSpecificFields();
	    }

	    public MWFEventLogDetailVote(MWFEventLogDetailVote toCopy) : base(toCopy) {
		    Answer = toCopy.Answer;
		    Isanonymous = toCopy.Isanonymous;
	    }
	    public override void Initialize() {
		    base.Initialize();
		    InitializeSpecificFields();
	    }

	    /// <summary>
	    /// This runs from the parameterless constructor and from Initialize but not from the copy
	    /// constructor, so a copy keeps the source's flag. Answer is left as it is.
	    /// </summary>
	    private void InitializeSpecificFields() {
		    Isanonymous = true;
	    }    
    }
}
