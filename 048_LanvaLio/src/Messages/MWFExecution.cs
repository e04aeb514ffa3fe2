/*
 * A full execution message extending MWFExecutionShortInfo with node tokens, arc tokens and a
 * form. The token lists start empty. The copy constructor gives the copy new lists and a new form
 * object, while the tokens themselves are shared.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace LanvaLio.Messages {

    [Serializable]
    public class MWFExecution : MWFExecutionShortInfo {
	    [JsonProperty(PropertyName = "nodeTokens", Required = Required.Default)]
        public IList<MWFNodeToken> NodeTokens { get; set; } = new List<MWFNodeToken>();

	    [JsonProperty(PropertyName = "arcTokens", Required = Required.Default)]
        public IList<MWFArcToken> ArcTokens { get; set; } = new List<MWFArcToken>();

	    [JsonProperty(PropertyName = "form")]
	    public MWFForm Form { get; set; }

	    public MWFExecution() {
		    InitializeSpecificFields();
	    }

	    public MWFExecution(MWFExecution toCopy) : base(toCopy) {
		    NodeTokens = new List<MWFNodeToken>(toCopy.NodeTokens);
		    ArcTokens = new List<MWFArcToken>(toCopy.ArcTokens);
		    // The form is rebuilt through the constructor of its runtime type that takes the
		    // original. A null form stays null.
		    Form = toCopy.Form != null ? (MWFForm)Activator.CreateInstance(toCopy.Form.GetType(), toCopy.Form) : null;
	    }
	    public override void Initialize() {
		    base.Initialize();
		    InitializeSpecificFields();
	    }

	    private void InitializeSpecificFields() {
	    }    
    }
}
