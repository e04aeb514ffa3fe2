/*
 * An event-log detail summarising a vote: the question, an anonymity flag, a count stored as
 * operatorNbr, and two code lists under yesVoteds and noVoteds. New or reinitialized objects get
 * Isanonymous set to true, while the other fields keep their values.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace LanvaLio.Messages {

    [Serializable]
    public class MWFEventLogDetailVoteSummary : MWFEventLogDetail  {
	    [JsonProperty(PropertyName = "question", Required = Required.Default)]
	    public string Question { get; set; }

	    [JsonProperty(PropertyName = "isanonymous", Required = Required.Default)]
	    public bool Isanonymous { get; set; }

	    [JsonProperty(PropertyName = "operatorNbr")]
	    public int OperatorNbr { get; set; }

	    [JsonProperty(PropertyName = "yesVoteds", Required = Required.Default)]
        public IList<MCode> YesVoteds { get; set; } = new List<MCode>();

	    [JsonProperty(PropertyName = "noVoteds", Required = Required.Default)]
        public IList<MCode> NoVoteds { get; set; } = new List<MCode>();

	    public MWFEventLogDetailVoteSummary() {
		    InitializeSpecificFields();
	    }
	    public MWFEventLogDetailVoteSummary(MWFEventLogDetailVoteSummary toCopy) : base(toCopy) {
		    Question = toCopy.Question;
		    Isanonymous = toCopy.Isanonymous;
		    OperatorNbr = toCopy.OperatorNbr;
		    // Each list is copied into a new List, but the MCode entries are shared with the
		    // source.
		    YesVoteds = new List<MCode>(toCopy.YesVoteds);
		    NoVoteds = new List<MCode>(toCopy.NoVoteds);
	    }

	    public override void Initialize() {
		    base.Initialize();
		    InitializeSpecificFields();
	    }

	    /// <summary>
	    /// Only the flag is reset here; Question, OperatorNbr and both lists survive Initialize.
	    /// </summary>
	    private void InitializeSpecificFields() {
		    Isanonymous = true;
	    }
    }
}
