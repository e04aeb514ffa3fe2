/*
 * An event-log detail with Icon and Text strings, both optional in JSON. The copy constructor just
 * assigns them, since strings cannot be changed in place. Both stay null until set, because the
 * field hook is empty.
 */
using System;
using Newtonsoft.Json;

namespace LanvaLio.Messages {

    [Serializable]
    public class MWFEventLogDetailCustom : MWFEventLogDetail {
	    [JsonProperty(PropertyName = "icon", Required = Required.Default)]
	    public string Icon { get; set; }

	    [JsonProperty(PropertyName = "text", Required = Required.Default)]
	    public string Text { get; set; }

	    public MWFEventLogDetailCustom() {
		    InitializeSpecificFields();
	    }

	    public MWFEventLogDetailCustom(MWFEventLogDetailCustom toCopy) : base(toCopy) {
		    Icon = toCopy.Icon;
		    Text = toCopy.Text;
	    }
	    public override void Initialize() {
		    base.Initialize();
		    InitializeSpecificFields();
	    }

	    private void InitializeSpecificFields() {
	    }    
    }
}
