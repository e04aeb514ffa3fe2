/*
 * An event-log detail carrying one optional error message string, which the copy constructor
 * assigns directly. The empty field hook leaves it null until it is set.
 */
using System;
using Newtonsoft.Json;

namespace LanvaLio.Messages {

    [Serializable]
    public class MWFEventLogDetailError : MWFEventLogDetail {
	    /// <summary>
	    /// Required.Default lets this key be missing or null in JSON.
	    /// </summary>
	    [JsonProperty(PropertyName = "errorMessage", Required = Required.Default)]
	    public string ErrorMessage { get; set; }

	    public MWFEventLogDetailError() {
		    InitializeSpecificFields();
	    }

	    public MWFEventLogDetailError(MWFEventLogDetailError toCopy) : base(toCopy) {
		    ErrorMessage = toCopy.ErrorMessage;
	    }
	    public override void Initialize() {
		    base.Initialize();
		    InitializeSpecificFields();
	    }

	    private void InitializeSpecificFields() {
	    }    
    }
}
