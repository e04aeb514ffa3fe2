/*
 * Describes a decision step as a serializable message: an ordered list of MActionDecisionCondition
 * entries plus strings for the result variable name, the decision type and the default decision.
 * No field here gets a default beyond the empty list. The copy constructor copies the list
 * shallowly.
 */
using System;
using TorroVan.LowLevel;
using System.Collections.Generic;
using Newtonsoft.Json;
using System.Xml.Serialization;

namespace TorroVan.Messages {
  [Serializable()]
  public class MActionDecision : MAction {

    [JsonProperty(PropertyName = "conditions")]
    public IList<MActionDecisionCondition> Conditions = new List<MActionDecisionCondition>();
    [JsonProperty(PropertyName = "resultVariableName")]
    public string ResultVariableName;
    [JsonProperty(PropertyName = "decisionType")]
    public string DecisionType;
    [JsonProperty(PropertyName = "defaultDecision")]
    public string DefaultDecision;


    // Default constructor
    public MActionDecision() : base() {
      InitializeSpecificFields();
    }

    // Copy constructor
    public MActionDecision(MActionDecision toCopy) : base(toCopy) {
      // The copy gets its own list but shares the condition objects; changing a condition's
      // EvaluationExpression through the copy also changes the source. It throws if the source
      // list is null.
      Conditions = new List<MActionDecisionCondition>(toCopy.Conditions); // Shallow copy
      ResultVariableName = toCopy.ResultVariableName;
      DecisionType = toCopy.DecisionType;
      DefaultDecision = toCopy.DefaultDecision;
    }

    /// <summary>
    /// Only base-class state is reset; Conditions and the three strings are left as they are.
    /// </summary>
    public override void Initialize() {
      base.Initialize();
      InitializeSpecificFields();
    }

    // Initialize specific fields
    private void InitializeSpecificFields() {
    }
  }
}
